/*
 * Lets the user pick one Windows service on the local machine from a grid and returns it through
 * ChosenService. The constructor binds the array from ServiceController.GetServices to the grid,
 * then reorders and trims the generated columns. OK, or a double-click on a cell, reads the
 * current row from the grid's binding context. The Help button opens HelpFileName with hh.exe.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PelneBex.ScheduleEditor
{
	public class ServiceSelectionDialog : PelneBex.WinForms.Controls.BaseForms.BaseForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid grdMain;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null unless the OK handler runs.
		/// </summary>
		private System.ServiceProcess.ServiceController _chosenService = null;
		private string _helpFileName;
	
		public ServiceSelectionDialog()
		{
			InitializeComponent();
			grdMain.AutoSizeRow(0);
			grdMain.Refresh();
			grdMain.DoubleClick += new EventHandler(grdMain_DoubleClick);

			System.ServiceProcess.ServiceController[] services;
			services = System.ServiceProcess.ServiceController.GetServices();
			grdMain.DataSource = services;
			// Must follow the binding, since the columns are looked up by property name.
			SetupGridDataColumns(grdMain.Cols);
		}

		private void SetupGridDataColumns(C1.Win.C1FlexGrid.ColumnCollection cols)
		{
			C1.Win.C1FlexGrid.Column ServiceNameCol = cols["ServiceName"];
			C1.Win.C1FlexGrid.Column DisplayNameCol = cols["DisplayName"];
			C1.Win.C1FlexGrid.Column StatusCol = cols["Status"];
			C1.Win.C1FlexGrid.Column TypeCol = cols["ServiceType"];
			// Targets start at 1, which leaves column 0 in place. Each move shifts the other
			// columns, so the order of these calls sets the final order.
			cols.Move(ServiceNameCol.Index, 1);
			cols.Move(DisplayNameCol.Index, 2);
			cols.Move(TypeCol.Index, 3);
			cols.Move(StatusCol.Index, 4);

			// Each index is read just before its removal, because every removal shifts the later
			// columns.
			cols.Remove(cols["Container"].Index);
			cols.Remove(cols["Site"].Index);
			cols.Remove(cols["MachineName"].Index);
			cols.Remove(cols["CanShutDown"].Index);
		}

		public System.ServiceProcess.ServiceController ChosenService
		{
			get
			{
				return _chosenService;
			}
		}

		public string HelpFileName
		{
			get { return _helpFileName; }
			set { _helpFileName = value; }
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

		
		private void grdMain_DoubleClick(object sender, System.EventArgs e)
		{
			SelectRow();
		}

		private void SelectRow()
		{
			// The point is taken relative to the form rather than the grid. This works because the
			// grid sits at (0,0).
			System.Drawing.Point screenClickCoordinates = this.PointToClient(System.Windows.Forms.Control.MousePosition);
			if(grdMain.HitTest(screenClickCoordinates.X, screenClickCoordinates.Y).Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell)
				btnOK_ClickEventHandler();
		}

		protected override void btnOK_ClickEventHandler() 
		{
			// The current item of the grid's binding manager is the selected row. The cast yields
			// null for anything that is not a ServiceController.
			_chosenService = grdMain.BindingContext[grdMain.DataSource, grdMain.DataMember].Current as System.ServiceProcess.ServiceController;
			base.btnOK_ClickEventHandler ();
		}

		#region Windows Form Designer generated code
		//Required method for Designer support
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ServiceSelectionDialog));
			this.grdMain = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(348, 399);
			this.btnOK.Name = "btnOK";
			this.btnCancel.Location = new System.Drawing.Point(430, 399);
			this.btnCancel.Name = "btnCancel";
			this.btnHelp.Location = new System.Drawing.Point(512, 399);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(btnHelp_Click);
			// 
			// grdMain
			// 
			this.grdMain.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.grdMain.AllowEditing = false;
			this.grdMain.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this.grdMain.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			this.grdMain.BackColor = System.Drawing.SystemColors.Window;
			this.grdMain.ColumnInfo = "0,0,0,0,0,95,Columns:";
			this.grdMain.ExtendLastCol = true;
			this.grdMain.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdMain.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdMain.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this.grdMain.Location = new System.Drawing.Point(0, 0);
			this.grdMain.Name = "grdMain";
			this.grdMain.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.grdMain.Size = new System.Drawing.Size(592, 384);
			this.grdMain.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Fixed{BackColor:Control;ForeColor:ControlText;Border:Flat,1,ControlDark,Both;}\tHighlight{BackColor:H" +
				"ighlight;ForeColor:HighlightText;}\tSearch{BackColor:Highlight;ForeColor:Highligh" +
				"tText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1,Co" +
				"ntrolDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{Back" +
				"Color:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;For" +
				"eColor:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{B" +
				"ackColor:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;F" +
				"oreColor:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
			this.grdMain.TabIndex = 3;
			// 
			// ServiceSelectionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(594, 428);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grdMain});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 460);
			this.Name = "ServiceSelectionDialog";
			this.Text = "Select a Service";
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnHelp, 0);
			this.Controls.SetChildIndex(this.grdMain, 0);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Quotes keep a help path that contains spaces as one argument.
			PelneBex.Core.ProcessAsUser.Launch("hh.exe \"" + _helpFileName + "\"");
		}
	}
}
