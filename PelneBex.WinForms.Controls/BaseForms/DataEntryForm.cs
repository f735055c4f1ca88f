using System.ComponentModel;
using System.Windows.Forms;

namespace PelneBex.WinForms.Controls.BaseForms
{
	/// <summary>
	/// Summary description for DataEntryForm.
	/// </summary>
	public class DataEntryForm : PelneBex.WinForms.Controls.BaseForms.BaseForm
	{
		/// <summary>
		/// Need this for the Designer
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set by Add, Modify or Delete before ShowDialog. The OK and Cancel handlers branch on it.
		/// Until one of them runs, the field holds Add, the enum's 0 value.
		/// </summary>
		protected PelneBex.WinForms.Controls.BaseForms.DataEntryForm.DialogAction _action;
		protected string _CaptionName;
		protected System.Windows.Forms.ErrorProvider CriticalErrorProvider;
		protected System.Windows.Forms.ToolTip ToolTipProvider;
		protected bool _DataChanged;

		#region DataEntryForm Constructor
		////////////////////////////////////////////////////////////////////////////
		public DataEntryForm()
		{
			InitializeComponent();
		}
		#endregion

		#region CaptionName Property
		////////////////////////////////////////////////////////////////////////////
		public string CaptionName
		{
			get
			{
				return _CaptionName;
			}
			set
			{
				_CaptionName = value;
			}
		}
		#endregion

		#region Add Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Invoked when the user asks to add a new item.
		/// </summary>
		public virtual void Add()
		{
			// Add loads nothing. The controls are unlocked because an earlier Delete on the same
			// instance leaves them read-only.
			_action = DialogAction.Add;
			this.Text = "Add " + _CaptionName;
			this.ToggleReadOnly(false);
			this.ShowDialog();
		}
		#endregion

		#region Modify Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Invoked when the user asks to modify an existing item.<br>
		/// This might also be used in cases where the user simply wants to view the
		/// details of an existing item.</br>
		/// </summary>
		public virtual void Modify()
		{
			_action = DialogAction.Modify;
			this.Text = "Modify " + _CaptionName;
			// Unlocked before loading, as an earlier Delete on the same instance leaves the
			// controls read-only. ShowDialog blocks until the dialog closes, so the controls must
			// be filled before it is called.
			this.ToggleReadOnly(false);
			LoadData();
			this.ShowDialog();
		}
		#endregion

		#region Delete Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Invoked when the user asks to Delete an existing item.
		/// </summary>
		public virtual void Delete()
		{
			_action = DialogAction.Delete;
			// With CaptionName "Customer" the title reads "Confirm Customer Delete".
			this.Text = "Confirm " + _CaptionName + " Delete";
			LoadData();
			// Locked after loading so the record can be reviewed but not edited. OK then only
			// confirms.
			ToggleReadOnly(true);
			this.ShowDialog();
		}
		#endregion

		#region SaveData Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Saves the data from this window into the database.
		/// </summary>
		protected virtual void SaveData()
		{
        }
		#endregion

		#region LoadData Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Loads data into this window's controls.
		/// </summary>
		protected virtual void LoadData()
		{
        }
		#endregion

		#region ToggleReadOnly Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Toggles the read-only status of all controls on this window.<br>
		/// Intended to be overriden in context-specific child classes.</br>
		/// </summary>
		protected virtual void ToggleReadOnly(bool readOnly)
		{
        }
		#endregion

		#region btnOK Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Invoked when the OK button is pressed.
		/// </summary>
		protected override void btnOK_ClickEventHandler()
		{
			// A delete confirmation skips validation and SaveData. Nothing is written here.
			if(_action==DialogAction.Delete)
			{
				this.DialogResult = DialogResult.OK;
			}
			else if(this.ValidateControls())
			{
				SaveData();
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				// None keeps the modal dialog open, so the user can correct the input.
				this.DialogResult = DialogResult.None;
			}
		}
		#endregion

		#region btnCancel Method
		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Invoked when the Cancel button is pressed.
		/// </summary>
		protected override void btnCancel_ClickEventHandler()
		{
			// Order: a delete confirmation just cancels, and unchanged data cancels without
			// asking. Changed data prompts. Answering No discards. Answering Yes validates and
			// saves, and a failed validation returns None.
			if(_action==DialogAction.Delete)
			{
				this.DialogResult = DialogResult.Cancel;
			}
            else if (DataChanged())
				if (VerifyCancel())
					this.DialogResult = DialogResult.Cancel;
				else// data has changed and user still wants to keep the changes.
					if (this.ValidateControls())
				{
					// Saving on the cancel path ends the dialog as OK. Callers see the same result
					// as pressing OK.
					SaveData();
					this.DialogResult = DialogResult.OK;
				}
				else
					this.DialogResult = DialogResult.None;
			else
				this.DialogResult = DialogResult.Cancel;
		}
		#endregion

        #region ValidateControls Method
        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Used to invoke validation on in-line controls.<br>
        /// Intended to be overriden in context-specific child classes.</br>
        /// </summary>
        /// <returns>True if column data is valid, false otherwise.</returns>
        protected virtual bool ValidateControls()
        {
            // The default accepts everything. Overrides return false to hold the dialog open.
            return true;
        }
        #endregion

        #region VerifyCancel Method
        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Asks the user whether the changes should be saved before cancelling out of the form.
        /// </summary>
		/// <returns>True if the user chose not to save the changes, false otherwise.</returns>
		protected virtual bool VerifyCancel()
		{
				// The prompt asks whether to save, so No means discard and returns true.
				return	(MessageBox.Show("Do you want to save the changes you made?",
							"Changes Exist",
							MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No);
		}
		#endregion

        #region DataChanged Method
        /// <summary>
        /// Determines if the designated data has been changed.
        /// </summary>
        /// <returns>True if the data has been changed. False otherwise</returns>
        protected virtual bool DataChanged()
        {
            // The default reports no changes, so Cancel closes without prompting unless this is
            // overridden.
            return false;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CriticalErrorProvider = new System.Windows.Forms.ErrorProvider();
            this.ToolTipProvider = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(248, 284);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(330, 284);
            this.btnCancel.Name = "btnCancel";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(412, 284);
            this.btnHelp.Name = "btnHelp";
            // 
            // CriticalErrorProvider
            // 
            this.CriticalErrorProvider.ContainerControl = this;
            // 
            // DataEntryForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(492, 323);
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.Name = "DataEntryForm";
            this.Text = "DataEntryForm";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region DialogAction
        /// <summary>
        /// Int-backed: Add is 0, Modify is 1 and Delete is 2.
        /// </summary>
        public enum DialogAction : int
        {
            Add,
            Modify,
            Delete
        }
        #endregion
	}
}
