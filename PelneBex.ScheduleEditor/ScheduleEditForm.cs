/*
 * Edits one schedule row in a fixed-size dialog. LoadData copies the row's fields into the
 * controls, DataChanged compares the controls with the row, ValidateControls checks the required
 * values, and SaveData writes the controls back. The process type and frequency drop-downs decide
 * which controls are editable. This happens through ToggleReadOnlyProcessType and
 * ToggleReadOnlyFrequency, which run from ToggleReadOnly and from the drop-downs' change handlers.
 * The browse button fills the process name from either a service picker or a file dialog.
 * LoadData, SaveData and DataChanged all dereference _row, so ScheduleRow has to be set before any
 * of them runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using PelneBex.Configuration;
using PelneBex.WinForms.Controls.BaseForms;
using PelneBex.DataLayer;
using PelneBex.Core;

namespace PelneBex.ScheduleEditor
{
	/// <summary>
	/// Data entry dialog for a single scheduled event; the base form calls the overridden load,
	/// save, compare, validate and read-only hooks.
	/// </summary>
	public class ScheduleEditForm : PelneBex.WinForms.Controls.BaseForms.DataEntryForm
	{
		private System.Windows.Forms.CheckBox chkTuesday;
		private System.Windows.Forms.CheckBox chkWednesday;
		private System.Windows.Forms.CheckBox chkThursday;
		private System.Windows.Forms.CheckBox chkFriday;
		private System.Windows.Forms.CheckBox chkSaturday;
		private System.Windows.Forms.CheckBox chkSunday;
		private System.Windows.Forms.CheckBox chkMonday;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboFrequency;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboProcessType;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboProcessAction;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboExecuteHour;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboExecuteMinutes;

		/// <summary>
		/// The row being edited; it is read by LoadData and DataChanged and written only by
		/// SaveData.
		/// </summary>
		private ScheduleDataSet.ScheduleRow _row;

		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private C1.Win.C1Input.C1TextBox txtProcessDescription;
		private C1.Win.C1Input.C1TextBox txtProcessName;
		private C1.Win.C1Input.C1TextBox txtDescription;
		private System.Windows.Forms.CheckBox chkWait;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox grpFrequency;
		private System.Windows.Forms.GroupBox grpWeekly;
		private System.Windows.Forms.GroupBox grpMonthly;
		private System.Windows.Forms.RadioButton optFirstDayofMonth;
		private System.Windows.Forms.RadioButton optLastDayOfMonth;
		private System.Windows.Forms.Button btnBrowseProcess;
		private C1.Win.C1Input.C1TextBox txtProcessPath;
		private System.Windows.Forms.Label label3;
		private C1.Win.C1Input.C1TextBox txtProcessOptions;
		private System.Windows.Forms.CheckBox chkRemoveFromWindowsTaskScheduler;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel pnlProcessName;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboWaitHour;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboWaitMinutes;
		/// <summary>
		/// Integer lists that back the hour and minute drop-downs; the constructor fills them
		/// before SetDataBindings binds them.
		/// </summary>
		private int[] _hourArray;
		private int[] _minuteArray;
		private int[] _waitHourArray;
		private System.Windows.Forms.GroupBox grpWait;
		private int[] _waitMinuteArray;
		private System.Windows.Forms.Label label12;
		private PelneBex.WinForms.Controls.DropDownList.DropDownList cboProcessCategory;
		private string[] _processCategories;
		/// <summary>
		/// Loaded once in the constructor; it supplies the help file paths for the help button and
		/// the service picker.
		/// </summary>
		private ConfigurationData _ConfigurationData;

		/// <summary>
		/// Only Daily and Weekly are offered, so the Monthly branch in ToggleReadOnlyFrequency is
		/// reached only when the text arrives from a loaded row.
		/// </summary>
		private string[] _frequencyArray = new string[] {"Daily", "Weekly"};
		private string[] _processTypeArray = new string[] {"Service", "Console", "GUI"};
		/// <summary>
		/// Services get start/stop style actions and programs get execute/kill;
		/// ToggleReadOnlyProcessType swaps between these two lists.
		/// </summary>
		private string[] _serviceProcessActionArray = new string[] {"Start","Stop","Pause","Continue"};
		private string[] _appProcessActionArray = new string[] {"Execute","Kill"};
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ScheduleEditForm()
		{
			InitializeComponent();
			_ConfigurationData = ConfigurationAdapter.Load();
			// Handlers are attached only after InitializeComponent because the controls do not
			// exist before it runs.
			cboFrequency.SelectedIndexChanged += new System.EventHandler(this.cboFrequency_SelectedIndexChanged);
			cboProcessType.SelectedIndexChanged += new System.EventHandler(this.cboProcessType_SelectedIndexChanged);
			btnBrowseProcess.Click += new System.EventHandler(this.btnBrowseProcess_Click);
			chkWait.CheckedChanged +=new EventHandler(chkWait_CheckedChanged);
			// Hours run from 0 to 23 and minutes from 0 to 59, which match the military time range
			// shown in the tooltips.
			_hourArray = new int[24];
			for (int i = 0; i <= 23; i++)
				_hourArray[i] = i;
			
			_minuteArray = new int[60];
			for (int k = 0; k <= 59; k++)
				_minuteArray[k] = k;

			// Wait minutes run from 0 to 59, so a whole number of hours can be picked.
			_waitMinuteArray = new int[60];
			for (int l = 0; l <= 59; l++)
				_waitMinuteArray[l] = l;

			// Wait hours run from 0 to 11, so the longest wait that can be picked is 11 hours 59
			// minutes.
			_waitHourArray = new int[12];
			for (int m = 0; m <= 11; m++)
				_waitHourArray[m] = m;
			_processCategories = new string[] {"Anti-Spyware","Anti-Virus","Disk Maintenance","General"};
			// Must come after the arrays are built, because it binds them to the drop-downs.
			SetDataBindings();
			SetToolTips();


		}	
		
		
		public ScheduleDataSet.ScheduleRow ScheduleRow
		{
			get{ return _row;}
			set{ _row = value;}
		}
		
		/// <summary>
		/// Applies the read-only state to this form's own controls, which the base call does not
		/// know about, and then refreshes the type- and frequency-dependent state.
		/// </summary>
		protected override void ToggleReadOnly( bool readOnly )
		{
			base.ToggleReadOnly(readOnly);
			cboExecuteHour.ReadOnly = readOnly;
			cboExecuteHour.TabStop = !readOnly;

			cboExecuteMinutes.ReadOnly = readOnly;
			cboExecuteMinutes.TabStop = !readOnly;

			cboFrequency.ReadOnly = readOnly;
			cboFrequency.TabStop = !readOnly;

			cboProcessType.ReadOnly = readOnly;
			cboProcessType.TabStop = !readOnly;

			cboProcessAction.ReadOnly = readOnly;
			cboProcessAction.TabStop = !readOnly;
			
			txtProcessDescription.ReadOnly = readOnly;
			txtProcessDescription.TabStop = !readOnly;

			txtProcessName.ReadOnly = readOnly;
			txtProcessName.TabStop = !readOnly;

			txtProcessPath.ReadOnly = readOnly;
			txtProcessPath.TabStop = !readOnly;

			txtProcessOptions.ReadOnly = readOnly;
			txtProcessOptions.TabStop = !readOnly;

			txtDescription.ReadOnly = readOnly;
			txtDescription.TabStop = !readOnly;

			chkWait.Enabled = !readOnly;
			chkWait.TabStop = !readOnly;

			chkRemoveFromWindowsTaskScheduler.Enabled = !readOnly;
			chkRemoveFromWindowsTaskScheduler.TabStop = !readOnly;
				
			btnBrowseProcess.Enabled = !readOnly;
			btnBrowseProcess.TabStop = !readOnly;
			
			// In Delete mode the process type toggle is skipped, because it would clear the name
			// and other fields of the record shown for confirmation.
			if (base._action == PelneBex.WinForms.Controls.BaseForms.DataEntryForm.DialogAction.Delete)
			{
				ToolTipProvider.SetToolTip(this.btnOK,"Confirm and Delete.");	
				ToolTipProvider.SetToolTip(this.btnCancel,"Cancel Delete.");	
			}
			else
				ToggleReadOnlyProcessType();
			
			// Runs in every mode, so the weekday group stays disabled whenever the form is
			// read-only.
			ToggleReadOnlyFrequency(readOnly);
		}
		/// <summary>
		/// The wait drop-downs are not bound here; chkWait_CheckedChanged binds them only while
		/// waiting is enabled.
		/// </summary>
		private void SetDataBindings()
		{
			cboFrequency.DropDownDataSource = _frequencyArray;
			cboProcessType.DropDownDataSource = _processTypeArray;
			cboProcessAction.DropDownDataSource = _serviceProcessActionArray;
			cboExecuteHour.DropDownDataSource = _hourArray;
			cboExecuteMinutes.DropDownDataSource = _minuteArray;
			cboProcessCategory.DropDownDataSource = _processCategories;
			
		}
		private void SetToolTips()
		{
			ToolTipProvider.SetToolTip(cboExecuteHour,"Hour the event should occur in military time (0-23).");
			ToolTipProvider.SetToolTip(cboExecuteMinutes,"Minute the event should occur during the chosen hour (0-59).");
			ToolTipProvider.SetToolTip(cboFrequency,"Frequency the event should occur.");
			ToolTipProvider.SetToolTip(cboProcessType,"Type of the process to be executed for the event.");
			ToolTipProvider.SetToolTip(cboProcessAction,"Action to be taken on the process for the event.");	
			ToolTipProvider.SetToolTip(cboProcessCategory,"Category of the process to be executed for the event.");	
			ToolTipProvider.SetToolTip(txtProcessDescription,"Description of the process if it is a service.");
			ToolTipProvider.SetToolTip(txtProcessName,"Name of the process to be executed for the event");
			ToolTipProvider.SetToolTip(txtProcessPath,"Full path to the Console or GUI application.");
			ToolTipProvider.SetToolTip(txtProcessOptions,"Command line switches for the Console or GUI application.");
			ToolTipProvider.SetToolTip(chkMonday,"Day(s) of the week this event is scheduled");
			// Every weekday box reuses Monday's tooltip text, so changing Monday's text changes
			// all seven.
			ToolTipProvider.SetToolTip(chkTuesday,ToolTipProvider.GetToolTip(chkMonday));
			ToolTipProvider.SetToolTip(chkWednesday,ToolTipProvider.GetToolTip(chkMonday));
			ToolTipProvider.SetToolTip(chkThursday,ToolTipProvider.GetToolTip(chkMonday));
			ToolTipProvider.SetToolTip(chkFriday,ToolTipProvider.GetToolTip(chkMonday));
			ToolTipProvider.SetToolTip(chkSaturday,ToolTipProvider.GetToolTip(chkMonday));
			ToolTipProvider.SetToolTip(chkSunday,ToolTipProvider.GetToolTip(chkMonday));
			ToolTipProvider.SetToolTip(txtDescription,"Notes about this scheduled event.");
			ToolTipProvider.SetToolTip(chkWait,this.chkWait.Text);
			ToolTipProvider.SetToolTip(this.cboWaitHour,"Number of hours to wait for this event to finish before processing subsequent events.");
			ToolTipProvider.SetToolTip(this.cboWaitMinutes,"Number of minutes to wait for this event to finish before processing subsequent events.");
			ToolTipProvider.SetToolTip(this.chkRemoveFromWindowsTaskScheduler,this.chkRemoveFromWindowsTaskScheduler.Text);
		}
		protected override void LoadData()
		{
			// Drop-down values are set through Text as strings, e.g. an hour of 7 selects "7".
			cboExecuteHour.Text = Convert.ToString(_row.ExecuteHour);
			cboExecuteMinutes.Text = Convert.ToString(_row.ExecuteMinutes);
			cboFrequency.Text = _row.Frequency;
			cboProcessType.Text = _row.ProcessType;
			cboProcessAction.Text = _row.ProcessAction;
			cboProcessCategory.Text = _row.ProcessCategory;
			txtProcessDescription.Text = _row.ProcessDescription;
			txtProcessName.Text = _row.ProcessName;
			txtProcessPath.Text = _row.ProcessPath;
			txtProcessOptions.Text = _row.ProcessOptions;
			chkMonday.Checked = _row.Monday;
			chkTuesday.Checked = _row.Tuesday;
			chkWednesday.Checked = _row.Wednesday;
			chkThursday.Checked = _row.Thursday;
			chkFriday.Checked = _row.Friday;
			chkSaturday.Checked = _row.Saturday;
			chkSunday.Checked = _row.Sunday;
			txtDescription.Text = _row.Description;
			// Checking the box fires chkWait_CheckedChanged, which binds the wait lists, so the
			// wait values can only be set after this line.
			chkWait.Checked = _row.Wait;
			if (chkWait.Checked)
			{
				cboWaitHour.Text = Convert.ToString(_row.WaitHours);
				cboWaitMinutes.Text = Convert.ToString(_row.WaitMinutes);
			}
			chkRemoveFromWindowsTaskScheduler.Checked = _row.RemoveFromWindowsTaskScheduler;
			// The base implementation runs after the controls are filled.
			base.LoadData();
		}
		protected override void SaveData()
		{
			// Convert.ToInt32 expects numeric text here, which the bound hour and minute lists
			// supply.
			_row.ExecuteHour = Convert.ToInt32(cboExecuteHour.Text);
			_row.ExecuteMinutes = Convert.ToInt32(cboExecuteMinutes.Text);
			_row.Frequency = cboFrequency.Text;
			_row.ProcessType = cboProcessType.Text;
			_row.ProcessAction = cboProcessAction.Text;
			_row.ProcessCategory = cboProcessCategory.Text;
			_row.ProcessDescription = txtProcessDescription.Text;
			_row.ProcessName = txtProcessName.Text;
			_row.ProcessPath = txtProcessPath.Text;
			_row.ProcessOptions = txtProcessOptions.Text;
			_row.Monday = chkMonday.Checked;
			_row.Tuesday = chkTuesday.Checked;
			_row.Wednesday = chkWednesday.Checked;
			_row.Thursday = chkThursday.Checked;
			_row.Friday = chkFriday.Checked;
			_row.Saturday = chkSaturday.Checked;
			_row.Sunday = chkSunday.Checked;
			_row.Description = txtDescription.Text;
			_row.RemoveFromWindowsTaskScheduler = chkRemoveFromWindowsTaskScheduler.Checked;
			_row.Wait = chkWait.Checked;
			// A wait drop-down is emptied when waiting is unchecked, so empty text is saved as 0
			// rather than parsed.
			_row.WaitHours = cboWaitHour.Text == string.Empty?0:Convert.ToInt32(cboWaitHour.Text);
			_row.WaitMinutes = cboWaitMinutes.Text == string.Empty?0:Convert.ToInt32(cboWaitMinutes.Text);

		}
		protected override bool ValidateControls()
		{
			// Each check runs even after an earlier one fails, so every error shows at once; a
			// passing check clears its own earlier error.
			bool ret = true;
			
			//Process name must be specified.
			if (txtProcessName.Text == string.Empty)
			{
				// The error is attached to the panel that holds the name box and the browse
				// button, not to the text box itself.
				CriticalErrorProvider.SetError(pnlProcessName,"The process name must be specified.");
				ret = false;
			}
			else
				CriticalErrorProvider.SetError(pnlProcessName,null);

			
			//If the process type is not Service and the process path is not specified, then this must fail and be specified to the user.
			if (cboProcessType.Text != "Service")

			{
				// Path and name are kept apart and joined later, so the path must end with a
				// separator, e.g. "C:\Tools\" passes and "C:\Tools" fails.
				if (txtProcessPath.Text == string.Empty)
				{
					CriticalErrorProvider.SetError(txtProcessPath,"If process type is not a service, then the path to the Console or GUI application must be specified.");
					ret = false;
				}
				else if (!txtProcessPath.Text.EndsWith("\\"))
				{
					CriticalErrorProvider.SetError(txtProcessPath,"If the process type is not a service, then the path to the Console or GUI application must end with a backslash [ \\ ].");
					ret = false;
				}
				else
					CriticalErrorProvider.SetError(txtProcessPath,null);

			}
			
			// Only Weekly is checked, because Daily has all seven days ticked by
			// ToggleReadOnlyFrequency.
			if (cboFrequency.Text == "Weekly")
				if (!chkMonday.Checked &&
					!chkTuesday.Checked && 
					!chkWednesday.Checked && 
					!chkThursday.Checked && 
					!chkFriday.Checked && 
					!chkSaturday.Checked && 
					!chkSunday.Checked)
				{
					CriticalErrorProvider.SetError(cboFrequency,"Weekly schedule has been chosen, but no days of the week have been specified.");
					ret = false;
				}
				else
					CriticalErrorProvider.SetError(cboFrequency,null);
			
			return ret;
		}

		/// <summary>
		/// Returns true at the first field that differs from the row and false only if every field
		/// matches.
		/// </summary>
		protected override bool DataChanged()
		{
			if (Convert.ToInt32(cboExecuteHour.Text) != _row.ExecuteHour)
				return true;
			if (Convert.ToInt32(cboExecuteMinutes.Text) != _row.ExecuteMinutes)
				return true;
			if (cboFrequency.Text != _row.Frequency)
				return true;
			if (cboProcessType.Text != _row.ProcessType)
				return true;
			if (cboProcessCategory.Text != _row.ProcessCategory)
				return true;			
			if (cboProcessAction.Text != _row.ProcessAction)
				return true;
			if (txtProcessDescription.Text != _row.ProcessDescription)
				return true;
			if (txtProcessName.Text != _row.ProcessName)
				return true;
			if (txtProcessPath.Text != _row.ProcessPath)
				return true;
			if (txtProcessOptions.Text != _row.ProcessOptions)
				return true;
			if (chkMonday.Checked != _row.Monday)
				return true;
			if (chkTuesday.Checked != _row.Tuesday)
				return true;
			if (chkWednesday.Checked != _row.Wednesday)
				return true;
			if (chkThursday.Checked != _row.Thursday)
				return true;
			if (chkFriday.Checked != _row.Friday)
				return true;
			if (chkSaturday.Checked != _row.Saturday)
				return true;
			if (chkSunday.Checked != _row.Sunday)
				return true;
			if (txtDescription.Text != _row.Description)
				return true;
			if (chkWait.Checked != _row.Wait)
				return true;
			// Prefixing "0" makes empty text parse as 0, matching what SaveData stores, e.g. ""
			// becomes "0" and 0, while "5" becomes "05" and 5.
			if (Convert.ToInt32("0"+cboWaitHour.Text) != _row.WaitHours)
				return true;
			if (Convert.ToInt32("0"+cboWaitMinutes.Text) != _row.WaitMinutes)
				return true;			
			if (chkRemoveFromWindowsTaskScheduler.Checked != _row.RemoveFromWindowsTaskScheduler)
				return true;			
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit dispose, never from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScheduleEditForm));
			this.chkTuesday = new System.Windows.Forms.CheckBox();
			this.chkWednesday = new System.Windows.Forms.CheckBox();
			this.chkThursday = new System.Windows.Forms.CheckBox();
			this.chkFriday = new System.Windows.Forms.CheckBox();
			this.chkSaturday = new System.Windows.Forms.CheckBox();
			this.chkSunday = new System.Windows.Forms.CheckBox();
			this.chkMonday = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboFrequency = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.cboProcessType = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.cboProcessAction = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.cboExecuteHour = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.cboExecuteMinutes = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtProcessName = new C1.Win.C1Input.C1TextBox();
			this.txtProcessDescription = new C1.Win.C1Input.C1TextBox();
			this.txtProcessPath = new C1.Win.C1Input.C1TextBox();
			this.txtDescription = new C1.Win.C1Input.C1TextBox();
			this.chkWait = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grpFrequency = new System.Windows.Forms.GroupBox();
			this.grpWeekly = new System.Windows.Forms.GroupBox();
			this.grpMonthly = new System.Windows.Forms.GroupBox();
			this.optLastDayOfMonth = new System.Windows.Forms.RadioButton();
			this.optFirstDayofMonth = new System.Windows.Forms.RadioButton();
			this.btnBrowseProcess = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtProcessOptions = new C1.Win.C1Input.C1TextBox();
			this.chkRemoveFromWindowsTaskScheduler = new System.Windows.Forms.CheckBox();
			this.grpWait = new System.Windows.Forms.GroupBox();
			this.cboWaitHour = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cboWaitMinutes = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.pnlProcessName = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.cboProcessCategory = new PelneBex.WinForms.Controls.DropDownList.DropDownList();
			((System.ComponentModel.ISupportInitialize)(this.txtProcessName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProcessDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProcessPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.grpFrequency.SuspendLayout();
			this.grpWeekly.SuspendLayout();
			this.grpMonthly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtProcessOptions)).BeginInit();
			this.grpWait.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pnlProcessName.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(527, 515);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 21;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(609, 515);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 22;
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(691, 515);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.TabIndex = 23;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// chkTuesday
			// 
			this.chkTuesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkTuesday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkTuesday.Location = new System.Drawing.Point(8, 46);
			this.chkTuesday.Name = "chkTuesday";
			this.chkTuesday.Size = new System.Drawing.Size(100, 16);
			this.chkTuesday.TabIndex = 13;
			this.chkTuesday.Text = "Tuesday";
			// 
			// chkWednesday
			// 
			this.chkWednesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkWednesday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkWednesday.Location = new System.Drawing.Point(8, 68);
			this.chkWednesday.Name = "chkWednesday";
			this.chkWednesday.Size = new System.Drawing.Size(100, 16);
			this.chkWednesday.TabIndex = 14;
			this.chkWednesday.Text = "Wednesday";
			// 
			// chkThursday
			// 
			this.chkThursday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkThursday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkThursday.Location = new System.Drawing.Point(8, 90);
			this.chkThursday.Name = "chkThursday";
			this.chkThursday.Size = new System.Drawing.Size(100, 16);
			this.chkThursday.TabIndex = 15;
			this.chkThursday.Text = "Thursday";
			// 
			// chkFriday
			// 
			this.chkFriday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkFriday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkFriday.Location = new System.Drawing.Point(8, 111);
			this.chkFriday.Name = "chkFriday";
			this.chkFriday.Size = new System.Drawing.Size(100, 16);
			this.chkFriday.TabIndex = 16;
			this.chkFriday.Text = "Friday";
			// 
			// chkSaturday
			// 
			this.chkSaturday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSaturday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkSaturday.Location = new System.Drawing.Point(126, 24);
			this.chkSaturday.Name = "chkSaturday";
			this.chkSaturday.Size = new System.Drawing.Size(90, 16);
			this.chkSaturday.TabIndex = 17;
			this.chkSaturday.Text = "Saturday";
			// 
			// chkSunday
			// 
			this.chkSunday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSunday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkSunday.Location = new System.Drawing.Point(126, 46);
			this.chkSunday.Name = "chkSunday";
			this.chkSunday.Size = new System.Drawing.Size(90, 16);
			this.chkSunday.TabIndex = 18;
			this.chkSunday.Text = "Sunday";
			// 
			// chkMonday
			// 
			this.chkMonday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkMonday.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkMonday.Location = new System.Drawing.Point(8, 24);
			this.chkMonday.Name = "chkMonday";
			this.chkMonday.Size = new System.Drawing.Size(100, 16);
			this.chkMonday.TabIndex = 12;
			this.chkMonday.Text = "Monday";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(67, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 14);
			this.label1.TabIndex = 13;
			this.label1.Text = "Hour";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(174, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 14);
			this.label2.TabIndex = 14;
			this.label2.Text = "Min.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboFrequency
			// 
			this.cboFrequency.DropDownDataSource = null;
			this.cboFrequency.DropDownDisplayMember = "";
			this.cboFrequency.DropDownSelectedValue = null;
			this.cboFrequency.DropDownValueMember = "";
			this.cboFrequency.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboFrequency.Location = new System.Drawing.Point(9, 22);
			this.cboFrequency.Name = "cboFrequency";
			this.cboFrequency.ReadOnly = false;
			this.cboFrequency.SelectedIndex = -1;
			this.cboFrequency.SelectedItem = null;
			this.cboFrequency.Size = new System.Drawing.Size(138, 21);
			this.cboFrequency.TabIndex = 11;
			// 
			// cboProcessType
			// 
			this.cboProcessType.DropDownDataSource = null;
			this.cboProcessType.DropDownDisplayMember = "";
			this.cboProcessType.DropDownSelectedValue = null;
			this.cboProcessType.DropDownValueMember = "";
			this.cboProcessType.Location = new System.Drawing.Point(124, 4);
			this.cboProcessType.Name = "cboProcessType";
			this.cboProcessType.ReadOnly = false;
			this.cboProcessType.SelectedIndex = -1;
			this.cboProcessType.SelectedItem = null;
			this.cboProcessType.Size = new System.Drawing.Size(140, 21);
			this.cboProcessType.TabIndex = 0;
			// 
			// cboProcessAction
			// 
			this.cboProcessAction.DropDownDataSource = null;
			this.cboProcessAction.DropDownDisplayMember = "";
			this.cboProcessAction.DropDownSelectedValue = null;
			this.cboProcessAction.DropDownValueMember = "";
			this.cboProcessAction.Location = new System.Drawing.Point(124, 34);
			this.cboProcessAction.Name = "cboProcessAction";
			this.cboProcessAction.ReadOnly = false;
			this.cboProcessAction.SelectedIndex = -1;
			this.cboProcessAction.SelectedItem = null;
			this.cboProcessAction.Size = new System.Drawing.Size(140, 21);
			this.cboProcessAction.TabIndex = 1;
			// 
			// cboExecuteHour
			// 
			this.cboExecuteHour.DropDownDataSource = null;
			this.cboExecuteHour.DropDownDisplayMember = "";
			this.cboExecuteHour.DropDownSelectedValue = null;
			this.cboExecuteHour.DropDownValueMember = "";
			this.cboExecuteHour.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboExecuteHour.Location = new System.Drawing.Point(8, 22);
			this.cboExecuteHour.Name = "cboExecuteHour";
			this.cboExecuteHour.ReadOnly = false;
			this.cboExecuteHour.SelectedIndex = -1;
			this.cboExecuteHour.SelectedItem = null;
			this.cboExecuteHour.Size = new System.Drawing.Size(58, 21);
			this.cboExecuteHour.TabIndex = 9;
			// 
			// cboExecuteMinutes
			// 
			this.cboExecuteMinutes.DropDownDataSource = null;
			this.cboExecuteMinutes.DropDownDisplayMember = "";
			this.cboExecuteMinutes.DropDownSelectedValue = null;
			this.cboExecuteMinutes.DropDownValueMember = "";
			this.cboExecuteMinutes.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboExecuteMinutes.Location = new System.Drawing.Point(114, 22);
			this.cboExecuteMinutes.Name = "cboExecuteMinutes";
			this.cboExecuteMinutes.ReadOnly = false;
			this.cboExecuteMinutes.SelectedIndex = -1;
			this.cboExecuteMinutes.SelectedItem = null;
			this.cboExecuteMinutes.Size = new System.Drawing.Size(58, 21);
			this.cboExecuteMinutes.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(66, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 21;
			this.label4.Text = "Type:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(56, 36);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 16);
			this.label5.TabIndex = 22;
			this.label5.Text = "Action:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtProcessName
			// 
			this.txtProcessName.Location = new System.Drawing.Point(0, 0);
			this.txtProcessName.Name = "txtProcessName";
			this.txtProcessName.Size = new System.Drawing.Size(338, 21);
			this.txtProcessName.TabIndex = 2;
			this.txtProcessName.Tag = null;
			this.txtProcessName.TextDetached = true;
			// 
			// txtProcessDescription
			// 
			this.txtProcessDescription.Location = new System.Drawing.Point(124, 188);
			this.txtProcessDescription.Multiline = true;
			this.txtProcessDescription.Name = "txtProcessDescription";
			this.txtProcessDescription.Size = new System.Drawing.Size(364, 68);
			this.txtProcessDescription.TabIndex = 7;
			this.txtProcessDescription.Tag = null;
			this.txtProcessDescription.TextDetached = true;
			// 
			// txtProcessPath
			// 
			this.txtProcessPath.Location = new System.Drawing.Point(124, 126);
			this.txtProcessPath.Name = "txtProcessPath";
			this.txtProcessPath.Size = new System.Drawing.Size(364, 21);
			this.txtProcessPath.TabIndex = 4;
			this.txtProcessPath.Tag = null;
			this.txtProcessPath.TextDetached = true;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(124, 265);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(364, 110);
			this.txtDescription.TabIndex = 8;
			this.txtDescription.Tag = null;
			this.txtDescription.TextDetached = true;
			// 
			// chkWait
			// 
			this.chkWait.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkWait.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkWait.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkWait.Location = new System.Drawing.Point(3, 18);
			this.chkWait.Name = "chkWait";
			this.chkWait.Size = new System.Drawing.Size(216, 44);
			this.chkWait.TabIndex = 19;
			this.chkWait.Text = "Wait for this Scheduled Event to finish before executing the next event.";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label6.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(62, 265);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 20);
			this.label6.TabIndex = 28;
			this.label6.Text = "Note:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(12, 127);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(106, 20);
			this.label7.TabIndex = 29;
			this.label7.Text = "Process Path:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label8
			// 
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label8.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(18, 98);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 30;
			this.label8.Text = "Process Name:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label9.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(36, 188);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 28);
			this.label9.TabIndex = 31;
			this.label9.Text = "Service  Description:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboExecuteHour);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cboExecuteMinutes);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(526, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(238, 52);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Time (Military HH:MM)";
			// 
			// grpFrequency
			// 
			this.grpFrequency.Controls.Add(this.cboFrequency);
			this.grpFrequency.Controls.Add(this.grpWeekly);
			this.grpFrequency.Controls.Add(this.grpMonthly);
			this.grpFrequency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpFrequency.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpFrequency.Location = new System.Drawing.Point(526, 62);
			this.grpFrequency.Name = "grpFrequency";
			this.grpFrequency.Size = new System.Drawing.Size(238, 198);
			this.grpFrequency.TabIndex = 11;
			this.grpFrequency.TabStop = false;
			this.grpFrequency.Text = "Frequency";
			// 
			// grpWeekly
			// 
			this.grpWeekly.Controls.Add(this.chkSaturday);
			this.grpWeekly.Controls.Add(this.chkTuesday);
			this.grpWeekly.Controls.Add(this.chkMonday);
			this.grpWeekly.Controls.Add(this.chkWednesday);
			this.grpWeekly.Controls.Add(this.chkThursday);
			this.grpWeekly.Controls.Add(this.chkSunday);
			this.grpWeekly.Controls.Add(this.chkFriday);
			this.grpWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpWeekly.Location = new System.Drawing.Point(9, 52);
			this.grpWeekly.Name = "grpWeekly";
			this.grpWeekly.Size = new System.Drawing.Size(221, 140);
			this.grpWeekly.TabIndex = 12;
			this.grpWeekly.TabStop = false;
			this.grpWeekly.Text = "Weekly";
			// 
			// grpMonthly
			// 
			this.grpMonthly.Controls.Add(this.optLastDayOfMonth);
			this.grpMonthly.Controls.Add(this.optFirstDayofMonth);
			this.grpMonthly.Enabled = false;
			this.grpMonthly.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpMonthly.Location = new System.Drawing.Point(9, 52);
			this.grpMonthly.Name = "grpMonthly";
			this.grpMonthly.Size = new System.Drawing.Size(221, 140);
			this.grpMonthly.TabIndex = 36;
			this.grpMonthly.TabStop = false;
			this.grpMonthly.Text = "Monthly";
			this.grpMonthly.Visible = false;
			// 
			// optLastDayOfMonth
			// 
			this.optLastDayOfMonth.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.optLastDayOfMonth.Location = new System.Drawing.Point(12, 106);
			this.optLastDayOfMonth.Name = "optLastDayOfMonth";
			this.optLastDayOfMonth.Size = new System.Drawing.Size(138, 24);
			this.optLastDayOfMonth.TabIndex = 1;
			this.optLastDayOfMonth.Text = "Last Day of Month";
			// 
			// optFirstDayofMonth
			// 
			this.optFirstDayofMonth.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.optFirstDayofMonth.Location = new System.Drawing.Point(10, 24);
			this.optFirstDayofMonth.Name = "optFirstDayofMonth";
			this.optFirstDayofMonth.Size = new System.Drawing.Size(158, 24);
			this.optFirstDayofMonth.TabIndex = 0;
			this.optFirstDayofMonth.Text = "Specific Day of Month";
			// 
			// btnBrowseProcess
			// 
			this.btnBrowseProcess.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowseProcess.Location = new System.Drawing.Point(339, 0);
			this.btnBrowseProcess.Name = "btnBrowseProcess";
			this.btnBrowseProcess.Size = new System.Drawing.Size(26, 21);
			this.btnBrowseProcess.TabIndex = 3;
			this.btnBrowseProcess.Text = "...";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(4, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 16);
			this.label3.TabIndex = 37;
			this.label3.Text = "Process Options:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtProcessOptions
			// 
			this.txtProcessOptions.Location = new System.Drawing.Point(124, 157);
			this.txtProcessOptions.Name = "txtProcessOptions";
			this.txtProcessOptions.Size = new System.Drawing.Size(364, 21);
			this.txtProcessOptions.TabIndex = 6;
			this.txtProcessOptions.Tag = null;
			this.txtProcessOptions.TextDetached = true;
			// 
			// chkRemoveFromWindowsTaskScheduler
			// 
			this.chkRemoveFromWindowsTaskScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkRemoveFromWindowsTaskScheduler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkRemoveFromWindowsTaskScheduler.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkRemoveFromWindowsTaskScheduler.Location = new System.Drawing.Point(3, 18);
			this.chkRemoveFromWindowsTaskScheduler.Name = "chkRemoveFromWindowsTaskScheduler";
			this.chkRemoveFromWindowsTaskScheduler.Size = new System.Drawing.Size(216, 79);
			this.chkRemoveFromWindowsTaskScheduler.TabIndex = 20;
			this.chkRemoveFromWindowsTaskScheduler.Text = "Every time this Scheduled Event Executes, check to see if it is also in Windows Ta" +
				"sk Scheduler and remove it from Windows Task Scheduler if found there.";
			// 
			// grpWait
			// 
			this.grpWait.Controls.Add(this.cboWaitHour);
			this.grpWait.Controls.Add(this.label10);
			this.grpWait.Controls.Add(this.label11);
			this.grpWait.Controls.Add(this.cboWaitMinutes);
			this.grpWait.Controls.Add(this.chkWait);
			this.grpWait.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpWait.Location = new System.Drawing.Point(8, 388);
			this.grpWait.Name = "grpWait";
			this.grpWait.Size = new System.Drawing.Size(222, 100);
			this.grpWait.TabIndex = 19;
			this.grpWait.TabStop = false;
			// 
			// cboWaitHour
			// 
			this.cboWaitHour.DropDownDataSource = null;
			this.cboWaitHour.DropDownDisplayMember = "";
			this.cboWaitHour.DropDownSelectedValue = null;
			this.cboWaitHour.DropDownValueMember = "";
			this.cboWaitHour.Enabled = false;
			this.cboWaitHour.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboWaitHour.Location = new System.Drawing.Point(7, 68);
			this.cboWaitHour.Name = "cboWaitHour";
			this.cboWaitHour.ReadOnly = false;
			this.cboWaitHour.SelectedIndex = -1;
			this.cboWaitHour.SelectedItem = null;
			this.cboWaitHour.Size = new System.Drawing.Size(58, 21);
			this.cboWaitHour.TabIndex = 20;
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label10.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(68, 72);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(41, 14);
			this.label10.TabIndex = 22;
			this.label10.Text = "Hours";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label11.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(183, 72);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(32, 14);
			this.label11.TabIndex = 23;
			this.label11.Text = "Min.";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboWaitMinutes
			// 
			this.cboWaitMinutes.DropDownDataSource = null;
			this.cboWaitMinutes.DropDownDisplayMember = "";
			this.cboWaitMinutes.DropDownSelectedValue = null;
			this.cboWaitMinutes.DropDownValueMember = "";
			this.cboWaitMinutes.Enabled = false;
			this.cboWaitMinutes.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboWaitMinutes.Location = new System.Drawing.Point(123, 68);
			this.cboWaitMinutes.Name = "cboWaitMinutes";
			this.cboWaitMinutes.ReadOnly = false;
			this.cboWaitMinutes.SelectedIndex = -1;
			this.cboWaitMinutes.SelectedItem = null;
			this.cboWaitMinutes.Size = new System.Drawing.Size(58, 21);
			this.cboWaitMinutes.TabIndex = 21;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkRemoveFromWindowsTaskScheduler);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox3.Location = new System.Drawing.Point(254, 388);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(222, 100);
			this.groupBox3.TabIndex = 20;
			this.groupBox3.TabStop = false;
			// 
			// pnlProcessName
			// 
			this.pnlProcessName.Controls.Add(this.btnBrowseProcess);
			this.pnlProcessName.Controls.Add(this.txtProcessName);
			this.pnlProcessName.Location = new System.Drawing.Point(124, 95);
			this.pnlProcessName.Name = "pnlProcessName";
			this.pnlProcessName.Size = new System.Drawing.Size(364, 24);
			this.pnlProcessName.TabIndex = 2;
			// 
			// label12
			// 
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label12.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(30, 66);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(86, 16);
			this.label12.TabIndex = 39;
			this.label12.Text = "Category:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cboProcessCategory
			// 
			this.cboProcessCategory.DropDownDataSource = null;
			this.cboProcessCategory.DropDownDisplayMember = "";
			this.cboProcessCategory.DropDownSelectedValue = null;
			this.cboProcessCategory.DropDownValueMember = "";
			this.cboProcessCategory.Location = new System.Drawing.Point(124, 64);
			this.cboProcessCategory.Name = "cboProcessCategory";
			this.cboProcessCategory.ReadOnly = false;
			this.cboProcessCategory.SelectedIndex = -1;
			this.cboProcessCategory.SelectedItem = null;
			this.cboProcessCategory.Size = new System.Drawing.Size(188, 21);
			this.cboProcessCategory.TabIndex = 38;
			// 
			// ScheduleEditForm
			// 
			this.AcceptButton = null;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(769, 543);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.cboProcessCategory);
			this.Controls.Add(this.pnlProcessName);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.grpWait);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtProcessOptions);
			this.Controls.Add(this.grpFrequency);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtProcessPath);
			this.Controls.Add(this.txtProcessDescription);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cboProcessAction);
			this.Controls.Add(this.cboProcessType);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(775, 575);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(775, 575);
			this.Name = "ScheduleEditForm";
			this.Text = "ScheduleEditForm";
			this.Load += new System.EventHandler(this.ScheduleEditForm_Load);
			this.Controls.SetChildIndex(this.cboProcessType, 0);
			this.Controls.SetChildIndex(this.cboProcessAction, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.txtProcessDescription, 0);
			this.Controls.SetChildIndex(this.txtProcessPath, 0);
			this.Controls.SetChildIndex(this.txtDescription, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.label7, 0);
			this.Controls.SetChildIndex(this.label8, 0);
			this.Controls.SetChildIndex(this.label9, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.grpFrequency, 0);
			this.Controls.SetChildIndex(this.txtProcessOptions, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.grpWait, 0);
			this.Controls.SetChildIndex(this.groupBox3, 0);
			this.Controls.SetChildIndex(this.pnlProcessName, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnHelp, 0);
			this.Controls.SetChildIndex(this.cboProcessCategory, 0);
			this.Controls.SetChildIndex(this.label12, 0);
			((System.ComponentModel.ISupportInitialize)(this.txtProcessName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProcessDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProcessPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.grpFrequency.ResumeLayout(false);
			this.grpWeekly.ResumeLayout(false);
			this.grpMonthly.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtProcessOptions)).EndInit();
			this.grpWait.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.pnlProcessName.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts by clearing the process name, so any change of type, or any call from
		/// ToggleReadOnly, drops the name that was entered.
		/// </summary>
		private void ToggleReadOnlyProcessType()
		{
			txtProcessName.Text = string.Empty;
			
			switch(cboProcessType.Text)
			{
				case "Service":
					// Service: only the description stays editable; the path and options are
					// emptied and locked, and waiting is switched off.
					cboProcessAction.DropDownDataSource = _serviceProcessActionArray;
					txtProcessDescription.ReadOnly = false;
					txtProcessDescription.TabStop = true;
					txtProcessPath.Text = string.Empty;
					txtProcessPath.ReadOnly = true;
					txtProcessPath.TabStop = false;
					txtProcessOptions.Text = string.Empty;
					txtProcessOptions.ReadOnly = true;
					txtProcessOptions.TabStop = false;
					// make sure that the wait flag is set to unchecked
					chkWait.Checked = false;
					// Setting Checked to false first fires chkWait_CheckedChanged, which empties
					// and disables the wait drop-downs before the group is disabled.
					chkWait.Enabled = false;
					grpWait.Enabled = false;
					break;
				case "Console":
				case "GUI":
					// Console and GUI share one branch: they use program actions, clear the
					// service description and allow a path, options and waiting.
					cboProcessAction.DropDownDataSource = _appProcessActionArray;
					txtProcessDescription.Text = string.Empty;
					txtProcessDescription.ReadOnly = true;
					txtProcessDescription.TabStop = false;
					txtProcessPath.ReadOnly = false;
					txtProcessPath.TabStop = true;
					txtProcessOptions.ReadOnly = false;
					txtProcessOptions.TabStop = true;
					// The wait box is reset to unchecked on every type change, so a wait saved
					// earlier has to be re-entered.
					chkWait.Checked = false;
					chkWait.Enabled = true;
					grpWait.Enabled = true;
					break;
			}

		}

		/// <summary>
		/// The readOnly flag only decides whether the visible group is enabled; text matching no
		/// case leaves the groups as they are.
		/// </summary>
		private void ToggleReadOnlyFrequency(bool  readOnly)
		{
			switch(cboFrequency.Text)
			{
				case "Daily":
					// Daily ticks every weekday and disables the group, so a saved daily row
					// always has all seven days set to true.
					chkMonday.Checked = true;
					chkTuesday.Checked = true;
					chkWednesday.Checked = true;
					chkThursday.Checked = true;
					chkFriday.Checked = true;
					chkSaturday.Checked = true;
					chkSunday.Checked = true;
					grpWeekly.Enabled = false;
					grpWeekly.Visible = true;
					grpMonthly.Enabled = !readOnly;
					grpMonthly.Visible = false;
					break;
				case "Weekly":
					// Weekly keeps whatever days are already ticked, e.g. all seven after
					// switching from Daily.
					grpWeekly.Enabled = ! readOnly;
					grpWeekly.Visible = true;
					grpMonthly.Enabled = false;
					grpMonthly.Visible = false;
					break;
				case "Monthly":
					grpMonthly.Enabled = !readOnly;
					grpMonthly.Visible = true;
					grpWeekly.Enabled = false;
					grpWeekly.Visible = false;
					break;
			}

		}


		private void cboProcessType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ToggleReadOnlyProcessType();		
		}

		private void cboFrequency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Passes false, so the group shown after a user change is editable.
			ToggleReadOnlyFrequency(false);
		}

		private void btnBrowseProcess_Click(object sender, System.EventArgs e)
		{
			// this button works differently depending on if the process is a service or not
			if (cboProcessType.Text == "Service")
			{
				// Null means the picker was cancelled, and the fields are then left as they were.
				ServiceController serviceController = ChooseService();
				if (serviceController != null)
				{
					txtProcessName.Text = serviceController.ServiceName;
					txtProcessDescription.Text = serviceController.DisplayName;
				}
			}
			else
			{
				// The existing path and name are joined so that the dialog's result can be
				// compared with them. On cancel the same text comes back and nothing changes.
				string strFileName = ChooseExecutableFileName(txtProcessPath.Text + txtProcessName.Text);
				// path was chosen
				if (strFileName != txtProcessPath.Text + txtProcessName.Text)
				{
					// GetDirectoryName drops the trailing separator, so one is added to meet the
					// rule in ValidateControls, e.g. "C:\Tools\run.exe" gives "C:\Tools\" and
					// "run.exe".
					txtProcessPath.Text = Path.GetDirectoryName(strFileName) + "\\";
					txtProcessName.Text = Path.GetFileName(strFileName);
					// Options are cleared because they belonged to the program that was just
					// replaced.
					txtProcessOptions.Text = string.Empty;

				}
			}
		}

		private ServiceController ChooseService()
		{
			// The using block disposes the dialog on both return paths.
			using (ServiceSelectionDialog dialog = new ServiceSelectionDialog())
			{
				dialog.HelpFileName = _ConfigurationData.GetFullHelpFileNameForBrowser();
				// The result is read from the dialog's DialogResult after it closes, and
				// ChosenService is returned only when the user confirmed.
				dialog.ShowDialog(this);
				if (dialog.DialogResult == DialogResult.OK)
					return dialog.ChosenService;
				else
					return null;
			}

		}

		private string ChooseExecutableFileName(string previousFileName)
		{
			// Returns the previous name unchanged on cancel or on any exception from the dialog,
			// which the caller treats as no selection.
			string strReturn = previousFileName;
			OpenFileDialog fileOpenDialog = new OpenFileDialog();
			fileOpenDialog.InitialDirectory = "";
			fileOpenDialog.Filter = "Executable files (*.exe;*.com;*.bat;*.vbs)|*.exe;*.com;*.bat;*.vbs|All files (*.*)|*.*";
			fileOpenDialog.FilterIndex = 1;
			fileOpenDialog.RestoreDirectory = true;
			fileOpenDialog.CheckPathExists = true;
			fileOpenDialog.CheckFileExists = true;
			fileOpenDialog.Multiselect = false;
			fileOpenDialog.ValidateNames = true;
			fileOpenDialog.Title = "Select an Executable to Schedule";
			fileOpenDialog.ShowReadOnly = false;
			try
			{
				// FileName is full path plus file, which the caller splits into the path and name
				// boxes.
				if (fileOpenDialog.ShowDialog() == DialogResult.OK)
					strReturn = fileOpenDialog.FileName;
			}
			catch(System.Exception)
			{}
			fileOpenDialog.Dispose();
			return strReturn;
		}

		private void ScheduleEditForm_Load(object sender, System.EventArgs e)
		{

		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// The help file path is quoted so that a path containing spaces reaches hh.exe as one
			// argument.
			ProcessAsUser.Launch("hh.exe \"" + _ConfigurationData.GetFullHelpFileName() + "\"");

		}

		private void chkWait_CheckedChanged(object sender, System.EventArgs e)
		{
			// The lists are bound only while waiting is on, so the wait drop-downs offer no values
			// when it is off.
			if (chkWait.Checked)
			{
				cboWaitHour.DropDownDataSource = _waitHourArray;
				cboWaitMinutes.DropDownDataSource = _waitMinuteArray;
				cboWaitHour.Enabled = true;
				cboWaitMinutes.Enabled = true;
			}
			else
			{
				cboWaitHour.DropDownDataSource = null;
				cboWaitMinutes.DropDownDataSource = null;
				// Emptied text is read as 0 by SaveData and DataChanged.
				cboWaitHour.Text = string.Empty;
				cboWaitMinutes.Text = string.Empty;
				cboWaitHour.Enabled = false;
				cboWaitMinutes.Enabled = false;
			}
		}

	}
}
