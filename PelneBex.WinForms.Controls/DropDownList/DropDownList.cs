/*
 * User control that stacks a drop-down-only ComboBox and a C1TextBox, both filling the same area,
 * so that only one of them is ever visible. ReadOnly swaps between them. The data source goes to
 * both controls, and the display member becomes the text box's bound field. When no field is
 * bound, the combo's text is copied into the text box as it changes. Selection properties and the
 * two selection events pass straight through to the combo box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Input;

namespace PelneBex.WinForms.Controls.DropDownList
{
	/// <summary>
	/// Summary description for DropDownList.
	/// </summary>
	public class DropDownList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox cboDropDown;
		private C1.Win.C1Input.C1TextBox txtReadOnly;
		/// <summary>
		/// Starts false, matching the designer state: combo shown, text box hidden.
		/// </summary>
		private bool _ReadOnly = false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DropDownList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.cboDropDown.SelectedValueChanged += new System.EventHandler(this.cboDropDown_SelectedValueChanged);
			this.cboDropDown.SelectedIndexChanged += new System.EventHandler(this.cboDropDown_SelectedIndexChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cboDropDown = new System.Windows.Forms.ComboBox();
			this.txtReadOnly = new C1.Win.C1Input.C1TextBox();
			((System.ComponentModel.ISupportInitialize)(this.txtReadOnly)).BeginInit();
			this.SuspendLayout();
			//
			// cboDropDown
			//
			this.cboDropDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDropDown.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.cboDropDown.Location = new System.Drawing.Point(0, 0);
			this.cboDropDown.Name = "cboDropDown";
			this.cboDropDown.Size = new System.Drawing.Size(124, 22);
			this.cboDropDown.TabIndex = 0;
			this.cboDropDown.TextChanged += new System.EventHandler(this.cboDropDown_TextChanged);
			//
			// txtReadOnly
			//
			this.txtReadOnly.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtReadOnly.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.txtReadOnly.ForeColor = System.Drawing.Color.Black;
			this.txtReadOnly.Location = new System.Drawing.Point(0, 0);
			this.txtReadOnly.Name = "txtReadOnly";
			this.txtReadOnly.Size = new System.Drawing.Size(124, 21);
			this.txtReadOnly.TabIndex = 1;
			this.txtReadOnly.Tag = null;
			this.txtReadOnly.Visible = false;
			//
			// DropDownList
			//
			this.Controls.Add(this.cboDropDown);
			this.Controls.Add(this.txtReadOnly);
			this.Name = "DropDownList";
			this.Size = new System.Drawing.Size(124, 28);
			((System.ComponentModel.ISupportInitialize)(this.txtReadOnly)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region ReadOnly Property
		////////////////////////////////////////////////////////////////////////////
		public bool ReadOnly
		{
			get
			{
				return _ReadOnly;
			}
			set
			{
				_ReadOnly = value;
				// Hiding one control and showing the other lets the same spot switch between an
				// editable list and a plain read-only field.
				cboDropDown.Visible = !_ReadOnly;
				txtReadOnly.Visible = _ReadOnly;
				txtReadOnly.ReadOnly = value;
			}
		}
		#endregion

		#region Text Property
		////////////////////////////////////////////////////////////////////////////
		public override string Text
		{
			get
			{
				// Always the combo's text, even while the read-only text box is the one shown.
				return cboDropDown.Text;
			}
			set
			{
				cboDropDown.Text = value;
			}
		}
		#endregion

		#region DropDownDataSource Property
		////////////////////////////////////////////////////////////////////////////
		public object DropDownDataSource
		{
			get
			{
				return cboDropDown.DataSource;
			}
			set
			{
				// Both controls get the same source so that the read-only text box can show the
				// bound field.
				cboDropDown.DataSource = value;
				txtReadOnly.DataSource = value;
			}
		}
		#endregion

		#region DropDownDisplayMember Property
		////////////////////////////////////////////////////////////////////////////
		public string DropDownDisplayMember
		{
			get
			{
				return cboDropDown.DisplayMember;
			}
			set
			{
				cboDropDown.DisplayMember = value;
				// Reattaches the text box's Text to its DataField, undoing the detached literal
				// text that cboDropDown_TextChanged may have set.
				txtReadOnly.TextDetached = false;
				txtReadOnly.DataField = value;
			}
		}
		#endregion

		#region DropDownValueMember Property
		////////////////////////////////////////////////////////////////////////////
		public string DropDownValueMember
		{
			get
			{
				return cboDropDown.ValueMember;
			}
			set
			{
				// Only the combo uses the value member; the text box shows the display member.
				cboDropDown.ValueMember = value;
			}
		}
		#endregion

		#region DropDownSelectedValue Property
		////////////////////////////////////////////////////////////////////////////
		public object DropDownSelectedValue
		{
			get
			{
				return cboDropDown.SelectedValue;
			}
			set
			{
				// Matched against the column named by DropDownValueMember.
				cboDropDown.SelectedValue = value;
			}
		}
		#endregion

		#region SelectedValueChanged Event
		////////////////////////////////////////////////////////////////////////////
		public event System.EventHandler SelectedValueChanged
		{
			add
			{
				// Subscribers attach directly to the inner combo, so the sender they receive is
				// the ComboBox, not this control.
				this.cboDropDown.SelectedValueChanged += value;
			}
			remove
			{
				this.cboDropDown.SelectedValueChanged -= value;
			}
		}
		#endregion

		private void cboDropDown_SelectedValueChanged(object sender, System.EventArgs e)
		{
		}
		#region SelectedItem Property
		////////////////////////////////////////////////////////////////////////////
		public object SelectedItem
		{
			get
			{
				return cboDropDown.SelectedItem;
			}
			set
			{
				cboDropDown.SelectedItem = value;
			}
		}
		#endregion

		#region SelectedIndex Property
		////////////////////////////////////////////////////////////////////////////
		public int SelectedIndex
		{
			get
			{
				return cboDropDown.SelectedIndex;
			}
			set
			{
				// Setting -1 clears the combo's selection.
				cboDropDown.SelectedIndex = value;
			}
		}
		#endregion

		#region SelectedIndexChanged Event
		////////////////////////////////////////////////////////////////////////////
		public event System.EventHandler SelectedIndexChanged
		{
			add
			{
				// As with SelectedValueChanged, the sender seen by handlers is the inner ComboBox.
				this.cboDropDown.SelectedIndexChanged += value;
			}
			remove
			{
				this.cboDropDown.SelectedIndexChanged -= value;
			}
		}
		#endregion

		private void cboDropDown_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void cboDropDown_TextChanged(object sender, System.EventArgs e)
		{
			// DataField is set only through DropDownDisplayMember. Until then, the text box
			// mirrors the combo as literal text; for example, picking "Red" puts "Red" in the text
			// box. Once a display member is set, this handler leaves the text box alone.
			if (txtReadOnly.DataField == string.Empty)
			{
				// No data field assigned, so use string literal.
				txtReadOnly.TextDetached = true;
				txtReadOnly.Text = cboDropDown.Text;
			}
		}

	}
}
