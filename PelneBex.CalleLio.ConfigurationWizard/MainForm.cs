/*
 * Configures the CalleLio service through a setup wizard and then starts the service. Main loads
 * the shared configuration, shows MainForm only for a new install or when loading fails, and
 * afterwards tries to start the CalleLio Windows service. MainForm walks nine pages whose order
 * must match TabPageIndex. Activating against a web service fills three ToolCollections, and each
 * selection page gates Next on configured minimum and maximum counts. The chosen tools that are
 * not yet installed are then downloaded synchronously on the UI thread. State flows through
 * _ConfigurationData, which is saved after each change, and through _chosenTools, which ties the
 * confirm, download, finished and Finish steps together.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security.Principal;

using PelneBex.Configuration;
using PelneBex.Core;
using PelneBex.PelneBexException;
using PelneBex.DataLayer;
using PelneBex.WinForms.Controls;
using PelneBex.CalleLio.ConfigurationWizard.CalleLioAutoUpdateService;
using PelneBex.CalleLio.ConfigurationWizard.CalleLioStatus;

namespace PelneBex.CalleLio.ConfigurationWizard {
    public class MainForm : System.Windows.Forms.Form {

        #region enum TabPageIndex ...

        /// <summary>
        /// Page indexes used to interpret ctlWizard.SelectedIndex and to guard the selection
        /// handlers. The values must stay in the same order as the pages passed to
        /// WizardPages.AddRange in InitializeComponent. Inserting or reordering a page there
        /// without renumbering here makes every switch case act on the wrong page.
        /// </summary>
        private enum TabPageIndex {
            Welcome = 0,
            Register = 1,
            MaintenanceStartTime = 2,
            AntiVirus = 3,
            AntiSpyware = 4,
            Firewall = 5,
            ConfirmDownloads = 6,
            Downloads = 7,
            Finished = 8
        }
        #endregion

        #region Designer variables
        private Crownwood.Magic.Controls.WizardPage pageAntiVirus;
        private Crownwood.Magic.Controls.WizardPage pageWelcome;
        private Crownwood.Magic.Controls.WizardPage pageAntiSpyware;
        private System.ComponentModel.IContainer components;
        private Crownwood.Magic.Controls.WizardPage pageDownload;
        private System.Windows.Forms.ProgressBar progressTotal;
        private System.Windows.Forms.ProgressBar progressCurrentTool;
        private System.Windows.Forms.Panel pnlDownload;
        private System.Windows.Forms.Label lblCurrentToolProgress;
        /// <summary>
        /// Configuration shared by the whole wizard, loaded once in the constructor. Every handler
        /// that changes a setting writes it back with ConfigurationAdapter.Save straight away, so
        /// the file on disk tracks each step rather than being written once at Finish.
        /// </summary>
        private ConfigurationData _ConfigurationData;
        private System.Windows.Forms.Button btnCancelDownload;
        private System.Windows.Forms.Label lblTotalProgress;
        private System.Windows.Forms.GroupBox grpCurrentDownload;
        private System.Windows.Forms.GroupBox grpTotalProgress;
        private Crownwood.Magic.Controls.WizardPage pageConfirmDownloads;
        private System.Windows.Forms.Panel pnlConfirmDownloads;
        private System.Windows.Forms.TextBox txtConfirmDownloads;
        private Crownwood.Magic.Controls.WizardPage pageMaintenanceStartTime;
        private System.Windows.Forms.Label lblMaintStartInstructions;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private PelneBex.WinForms.Controls.SelectHourMinControl ctlTime;
        private System.Windows.Forms.Panel pnlMaintStartTimeRight;
        private System.Windows.Forms.Panel pnlMaintStartTimeLeft;
        private Crownwood.Magic.Controls.WizardControl ctlWizard;
        private System.Windows.Forms.PictureBox picWelcomeLogo;
        private System.Windows.Forms.PictureBox picDailyMaint;
        private System.Windows.Forms.PictureBox picConfirmDownloads;
        private System.Windows.Forms.PictureBox picDownload;
        private System.Windows.Forms.PictureBox picRegister;
        private System.Windows.Forms.PictureBox picFinished;
        private System.Windows.Forms.RichTextBox rtxtWelcomeInstructions;
        private Crownwood.Magic.Controls.WizardPage pageFinished;
        private Crownwood.Magic.Controls.WizardPage pageRegister;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.LinkLabel btnBrowseToRegistration;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlFinished;
        private System.Windows.Forms.TextBox txtReadyToInstall;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtDownloadFailed;
        private System.Windows.Forms.Label lblCurrentToolFileName;
        private System.Windows.Forms.Label lblCurrentToolName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.StatusBar statusActivate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFriendlyComputerName;
        private Crownwood.Magic.Controls.WizardPage pageFirewall;
        private PelneBex.WinForms.Controls.ToolSelectionGrid grdAntiVirus;
        private System.Windows.Forms.Panel pnlAntiVirus;
        private System.Windows.Forms.PictureBox picAntiVirus;
        private PelneBex.WinForms.Controls.ToolSelectionGrid grdAntiSpyware;
        private System.Windows.Forms.Panel pnlAntiSpyware;
        private System.Windows.Forms.PictureBox picAntiSpyware;
        private PelneBex.WinForms.Controls.ToolSelectionGrid grdFirewall;
        private System.Windows.Forms.Panel pnlFirewall;
        private System.Windows.Forms.PictureBox picFirewall;
        private System.Windows.Forms.Label lblXPFirewallInstructions;
        private System.Windows.Forms.CheckBox chkUseXPFirewall;
        #endregion

        #region public sub Main()
        /// <summary>
        /// Entry point; Windows Forms needs the single-threaded apartment. The first block decides
        /// whether the wizard is needed, the second shows it, and the third starts the service. The
        /// service start is therefore reached whether the wizard was skipped, finished, cancelled
        /// or failed with a logged exception.
        /// </summary>
        [STAThread]
        static void Main() {

            ConfigurationData data;
            bool loadConfigurationWizard;

            try {

                //Load Configuration Data
                data = ConfigurationAdapter.Load();
                // Only a configuration still marked as a new install brings up the wizard.
                // btnActivate_Click clears NewInstall after a successful activation, so later runs
                // go straight to starting the service.
                loadConfigurationWizard = data.NewInstall;

                //Set the CalleLio program installation directory
                data.RootInstallPath = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.ProgramFiles);
                // The install root is reset to the Program Files folder and saved on every run,
                // before any wizard page or schedule uses the configuration.
                ConfigurationAdapter.Save(data);

                //If this isn't a New Install then populate the Schedule File from the ConfigXml file.
                if (loadConfigurationWizard == false) {
                    // Existing installs rebuild the schedule file from the saved settings at each
                    // start. New installs get it later, when the wizard moves from the maintenance
                    // start time page to the anti-virus page.
                    ScheduleFactory.CreateScheduleFileFromTemplate(data);
                }

                data = null;

            } catch (Exception) {

                // Any failure while loading, saving or building the schedule is treated like a new
                // install, so the user gets the wizard instead of a silent stop.
                loadConfigurationWizard = true;

            }

            if (loadConfigurationWizard == true) {

                //Show the Configuration Wizard to assist the user and stop on exit
                try {

                    // Application.Run blocks until the form closes. An exception escaping the
                    // wizard is logged and swallowed so that the service start below still runs.
                    Application.Run(new MainForm());

                } catch (Exception ex) {

                    EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);

                }

            }

            //Start the CalleLio-Service
            ServiceController service = null;
            
            try {
                // WaitForStatus waits up to 30 seconds for the Running state and throws if it is
                // not reached in time. That timeout, a missing service or a start refused by the
                // service controller all land in the catch below and are only logged.
                service = new ServiceController();
                service.ServiceName = "CalleLio";
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                service.Close();
            } catch ( Exception ex ) {
                EventLogger.LogEvent( ErrorFormatter.FormatException(ex, "CalleLio failed to start!"), EventLogEntryType.Error );
                //service may already be started by other process. an error is ok.
            }

            //close app
            Application.Exit();

        }
        #endregion

        #region private integer numberOfFilesToInstall
        /// <summary>
        /// Count of chosen tools whose setup file was found in the to-install folder. Only
        /// PopulateReadyToInstallList resets and recounts it, so it stays 0 until the Finished page
        /// has been shown. ctlWizard_CancelClick reads it to decide whether to warn about downloads
        /// left uninstalled.
        /// </summary>
        private int _numberOfFilesToInstall = 0;
        #endregion

        #region private bool _Activated
        /// <summary>
        /// Set from the web service result in btnActivate_Click. ctlWizard_CancelClick uses it to
        /// tell a first install that never activated apart from one that only lacks tools.
        /// </summary>
        private bool _Activated = false;
        #endregion

        #region private ToolCollection _chosenTools = null;
        /// <summary>
        /// ToolCollection of the Third-Party tools the uesr has requested to download
        /// </summary>
        private ToolCollection _chosenTools = null;
        #endregion

        #region private bool _cancelPressed = false
        /// <summary>
        /// Boolean used to keep track of whether or not the user wants to cancel the current download
        /// </summary>
        private bool _cancelPressed = false;
        #endregion

        #region private HttpDownloader _Downloader = null;
        /// <summary>
        /// HttpDownloader object to handle downloading the individual third-party tools.
        /// </summary>
        private HttpDownloader _Downloader = null;
        #endregion

        #region Constructor ...

        /// <summary>
        /// Builds the controls, loads the configuration, and seeds the firewall checkbox and the
        /// time picker from it before any wizard event is wired. The tool collections are not
        /// loaded here; they are fetched after activation.
        /// </summary>
        public MainForm() {

            InitializeComponent();

            //load config data
            this._ConfigurationData = ConfigurationAdapter.Load();

            //Configure the XP Firewall options form
            if ( Utility.GetWindowsVersion() == WindowsVersion.XP ) {

                // A registry value of 1 counts as the XP firewall being on. Any other value,
                // including whatever the helper returns for a missing key, leaves the box
                // unchecked.
                int regValue = Utility.GetRegistryKeyIntValue( this._ConfigurationData.WinXPFirewallRegKey );

                // Checked is set here, before CheckedChanged is subscribed at the end of the
                // constructor. This initial value therefore neither writes the registry back nor
                // touches _supportedFirewallTools, which is still null at this point.
                if ( regValue == 1 ) {

                    this.chkUseXPFirewall.Checked = true;

                } else {

                    this.chkUseXPFirewall.Checked = false;

                }

                this.chkUseXPFirewall.Enabled = true;
                // The third-party firewall grid is usable only while the XP firewall is not
                // chosen; chkUseXPFirewall_CheckedChanged keeps this in step after each toggle.
                this.grdFirewall.Enabled = !chkUseXPFirewall.Checked;

                this.pageFirewall.SubTitle = "CalleLio requires either the Windows XP Firewall to be enabled, "
                    + "or one of the following Firewalls to be installed.";
                
            } else {

                // On any other Windows version the built-in option cannot be picked, so the
                // firewall page needs a third-party tool.
                this.chkUseXPFirewall.Enabled = false;
                this.chkUseXPFirewall.Checked = false;

                this.pageFirewall.SubTitle = "CalleLio requires one of the following Firewalls to be installed.";

            }

            // The detected choice is persisted immediately, so the saved setting matches the
            // checkbox even if the user cancels before reaching the firewall page.
            _ConfigurationData.UseXPFirewall = this.chkUseXPFirewall.Checked;
            ConfigurationAdapter.Save(this._ConfigurationData);
		
            //Images
            this.picAntiSpyware.Image = this.picAntiVirus.Image;
            // picAntiSpyware, picFirewall and picConfirmDownloads get no image in
            // InitializeComponent, so they share the anti-virus picture. picRegister and
            // picFinished have their designer images replaced by the download picture.
            this.picFirewall.Image = this.picAntiVirus.Image;
            this.picConfirmDownloads.Image = this.picAntiVirus.Image;
            this.picRegister.Image = this.picDownload.Image;
            this.picFinished.Image = this.picDownload.Image;

            //Set time tickers
            this.ctlTime.Hour = this._ConfigurationData.MaintenanceStartHour;
            // The picker starts at the saved maintenance time. The values are read back and saved
            // only when the anti-virus page is entered.
            this.ctlTime.Minute = this._ConfigurationData.MaintenanceStartMinute;

            // Stop user completing until they have at least visited Page2
            this.ctlWizard.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

            // Register event notifications
            this.ctlWizard.SelectionChanged += new EventHandler(this.ctlWizard_SelectionChanged);
            this.ctlWizard.FinishClick += new EventHandler(this.ctlWizard_FinishClick);
            this.ctlWizard.NextClick += new CancelEventHandler(this.ctlWizard_NextClick);
            this.ctlWizard.BackClick += new CancelEventHandler(this.ctlWizard_BackClick);
            this.ctlWizard.HelpClick += new EventHandler(this.ctlWizard_HelpClick);
            this.ctlWizard.CancelClick += new EventHandler(this.ctlWizard_CancelClick);
            this.ctlWizard.AboutClick += new EventHandler(ctlWizard_AboutClick);

            //Event notification for 'Use XP Firewall' being checked or unchecked.
            this.chkUseXPFirewall.CheckedChanged += new EventHandler(chkUseXPFirewall_CheckedChanged);

        }
        #endregion

        #region ctlWizard_SelectionChanged event ...

        /// <summary>
        /// Runs the entry logic for whichever page just became current. Each case sets the title
        /// and button states, and several pages move data along the way. Entering the anti-virus
        /// page saves the maintenance time, and entering the confirm page builds _chosenTools.
        /// Entering the download page runs the whole download loop, and entering the finished page
        /// checks what arrived on disk.
        /// </summary>
        private void ctlWizard_SelectionChanged(object sender, EventArgs e) {

            // SelectedIndex is cast straight to TabPageIndex, so this switch is only correct while
            // the enum mirrors the page order in InitializeComponent.
            switch ( (TabPageIndex)ctlWizard.SelectedIndex ) {

                case TabPageIndex.Welcome:

                    ctlWizard.Title = "Welcome to CalleLio";
                    // Back is disabled on the first page because there is nothing before it.
                    ctlWizard.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                    break;

                case TabPageIndex.Register:

                    // Back stays disabled here, and Next is turned off until btnActivate_Click
                    // succeeds. The remaining pages therefore cannot be reached without an
                    // activated account and loaded tool collections.
                    ctlWizard.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                    ctlWizard.Title = "Register and Activate CalleLio";
                    pageRegister.SubTitle = "In order to activate CalleLio, you'll go visit the CalleLio website.";

                    //Disable the 'Next' button until the account has been activated.
                    ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                    break;

                case TabPageIndex.MaintenanceStartTime:

                    ctlWizard.Title = "Daily Maintenance Start Time";
                    // Back is disabled so the user cannot return to the registration page once
                    // activation has succeeded.
                    ctlWizard.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                    break;

                case TabPageIndex.AntiVirus:

                    // The subtitle is replaced only when exactly one anti-virus tool is selected
                    // and it is already installed; otherwise the designer's generic subtitle
                    // remains.
                    if ( this._supportedAntiVirusTools.SelectedCount == 1
                        && this._supportedAntiVirusTools.SelectedTool.IsInstalled ) {

                        StringBuilder message = new StringBuilder("CalleLio requires one and only one Anti-Virus tool to be installed. ");
                        message.Append("You already meet this criteria. Click 'Next' to move on to Anti-Spyware tools.");
                        pageAntiVirus.SubTitle = message.ToString();

                    }

                    // Back is enabled from here on; the maintenance page disables it again when it
                    // is re-entered.
                    this.ctlWizard.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

                    //Save the Maintenance Start Time Selections
                    this._ConfigurationData.MaintenanceStartHour = this.ctlTime.Hour;
                    this._ConfigurationData.MaintenanceStartMinute = this.ctlTime.Minute;
                    // This runs on every entry to this page, whether arriving by Next or by Back
                    // from the anti-spyware page. The schedule file is therefore regenerated from
                    // the current picker value each time.
                    ConfigurationAdapter.Save(this._ConfigurationData);
                    ScheduleFactory.CreateScheduleFileFromTemplate( this._ConfigurationData );

                    //Handle remaining properties for the page
                    this.ctlWizard.Title = "Select Anti-Virus Tool";
                    // Next is turned off first and then recomputed by the handler call below, so
                    // the page never opens with a Next state left over from another page.
                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

                    //Event notification for tool [de]selections
                    this._supportedAntiVirusTools.IsSelectedChanged +=
                        new EventHandler(_supportedAntiVirusTools_IsSelectedChanged);

                    // The handler is subscribed on every entry, so after several visits one toggle
                    // invokes it several times. It only recomputes the Next state from the current
                    // count, so the result is the same. Calling it directly here applies the rule
                    // to selections made before this visit.
                    _supportedAntiVirusTools_IsSelectedChanged(this, EventArgs.Empty);

                    break;

                case TabPageIndex.AntiSpyware:

                    this.ctlWizard.Title = "Select Anti-Spyware Tools";
                    // Uses the same disable-then-recompute pattern as the anti-virus page, with
                    // the anti-spyware minimum and maximum.
                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

                    //Event notification for tool [de]selections
                    this._supportedAntiSpywareTools.IsSelectedChanged +=
                        new EventHandler(_supportedAntiSpywareTools_IsSelectedChanged);

                    _supportedAntiSpywareTools_IsSelectedChanged(this, EventArgs.Empty);

                    break;

                case TabPageIndex.Firewall:

                    this.ctlWizard.Title = "Select Firewall";

                    // When exactly one firewall tool is selected and it is already installed, the
                    // built-in XP option is switched off and locked. If the box was checked,
                    // unchecking it fires chkUseXPFirewall_CheckedChanged. That handler saves
                    // UseXPFirewall as false, writes 0 to the registry key and re-enables the
                    // grid.
                    if ( this._supportedFirewallTools.SelectedCount == 1
                        && this._supportedFirewallTools.SelectedTool.IsInstalled ) {
                        //Moving forward... Just auto check the installed firewall
                        this.chkUseXPFirewall.Enabled = false;
                        this.chkUseXPFirewall.Checked = false;

                    }

                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

                    //Event notification for tool [de]selections
                    this._supportedFirewallTools.IsSelectedChanged +=
                        new EventHandler(_supportedFirewallTools_IsSelectedChanged);

                    // With the XP firewall checked, the handler enables Next without looking at
                    // the grid; otherwise it applies the firewall minimum and maximum.
                    _supportedFirewallTools_IsSelectedChanged(this, EventArgs.Empty);

                    break;

                // The chosen-tools list is rebuilt only when arriving by Next. Arriving by Back
                // from the download page keeps the list built on the previous forward pass.
                case TabPageIndex.ConfirmDownloads:

                    //If the user clicked 'Next' to go from the Firewall page to here, capture the choices
                    if ( this.ctlWizard.LastButtonClicked == Crownwood.Magic.Controls.WizardControl.WizardButton.Next ) {

                        // With the built-in XP firewall in use, firewall tools are left out of the
                        // list even if some are still marked selected.
                        if ( this.chkUseXPFirewall.Checked == false ) {

                            // GetChosenTools keeps only selected tools that are not installed, in
                            // anti-virus, anti-spyware, firewall order. That order is the download
                            // order used by BeginDownloads.
                            this._chosenTools = GetChosenTools(
                                this._supportedAntiVirusTools,
                                this._supportedAntiSpywareTools,
                                this._supportedFirewallTools);

                        } else {

                            this._chosenTools = GetChosenTools(
                                this._supportedAntiVirusTools,
                                this._supportedAntiSpywareTools);

                        }

                    }

                    //Populate and show the confirm downloads list
                    this.ctlWizard.Title = "Confirm Downloads";

                    // With nothing to download, the page is passed over in the direction the user
                    // was moving. Going forward, the download page then also finds an empty list
                    // and skips on, landing on the finished page.
                    if ( this._chosenTools.Count > 0 ) {

                        PopulateConfirmDownloadList();

                    }else {    

                        this.SkipTabPage();

                    }

                    break;

                case TabPageIndex.Downloads:

                    this.ctlWizard.Title = "Download Selected Tools";

                    //User is backing up from the Finished Page to download more tools.
                    if ( this.ctlWizard.LastButtonClicked == Crownwood.Magic.Controls.WizardControl.WizardButton.Back ) {

                        // Coming back from the finished page, Finish is turned off again and this
                        // page is skipped backwards to the confirm page. Pressing Back therefore
                        // never reruns the downloads; the user retries by pressing Next from the
                        // confirm page.
                        this.ctlWizard.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                        this.SkipTabPage();

                    } else if ( this._chosenTools.Count == 0 ) {

                        // Nothing was chosen, so the wizard passes through to the next page
                        // without showing the download screen.
                        this.SkipTabPage();

                    } else {

                        //Go download each of the chosen tools
                        BeginDownloads();

                    }

                    break;

                case TabPageIndex.Finished:

                    this.ctlWizard.Title = "Configuration Selections Complete.";
                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                    // Finish becomes available only on this page; the download page turns it off
                    // again if the user backs out of here.
                    this.ctlWizard.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                    // Rebuilds the ready and failed lists from the files actually on disk and
                    // resets _numberOfFilesToInstall, which the Cancel handler later reads.
                    PopulateReadyToInstallList();
                    break;

            }

        }
        #endregion

        /// <summary>
        /// Moves past the current page by repeating whichever navigation button brought the user
        /// here: Next goes forward, Back goes backward. If the last button was neither, nothing
        /// happens and the page is shown. Each page change raises SelectionChanged again, so skips
        /// can chain across several empty pages.
        /// </summary>
        private void SkipTabPage() {
            
            if ( this.ctlWizard.LastButtonClicked == Crownwood.Magic.Controls.WizardControl.WizardButton.Next) {

                this.ctlWizard.OnButtonNext(this, EventArgs.Empty);

            }

            if ( this.ctlWizard.LastButtonClicked == Crownwood.Magic.Controls.WizardControl.WizardButton.Back) {

                this.ctlWizard.OnButtonBack(this, EventArgs.Empty);

            }
        }

        #region public sub PopulateConfirmDownloadList()
        /// <summary>
        /// use the data in the chosen tools property to populate the tree view
        /// of user selected tools
        /// </summary>
        public void PopulateConfirmDownloadList() {

            StringBuilder sb = new StringBuilder();
            string toolToDisplay;

            //Populate the Textbox
            foreach ( Tool tool in this._chosenTools ) {

                // Each tool becomes one line; for example, a tool named ToolA in the anti-virus
                // category is shown as 'ToolA (Anti-Virus)'.
                toolToDisplay = string.Format("{0} {1}", tool.ToolName, GetToolCategoryString(tool));
                sb.Append(toolToDisplay);
                sb.Append( System.Environment.NewLine );

            }

            //Assign to textbox
            this.txtConfirmDownloads.Text = sb.ToString();

        }
        #endregion
        #region private string GetToolCategoryString( Tool tool ) {
        /// <summary>
        /// Maps a tool category to the bracketed label used in the download lists. Any category
        /// other than the three handled returns an empty string, which leaves a trailing space
        /// after the tool name.
        /// </summary>
        private string GetToolCategoryString( Tool tool ) {

            string output = string.Empty;

            switch ( tool.Category ) {

                case ToolCategory.AntiVirus:
                    output = "(Anti-Virus)";
                    break;

                case ToolCategory.AntiSpyware:
                    output = "(Anti-Spyware)";
                    break;

                case ToolCategory.Firewall:
                    output = "(Firewall)";
                    break;

            }

            return output;

        }
        #endregion

        #region public sub PopulateReadyToInstallList()
        /// <summary>
        /// Compares each chosen tool's SetupFileName with the names of files in the to-install
        /// folder and splits the tools into downloaded and failed lists. Files in the folder that
        /// belong to no chosen tool are ignored. For example, three chosen tools with two matching
        /// files give two ready lines, one failed line and a count of 2.
        /// </summary>
        public void PopulateReadyToInstallList() {

            int downloadsFailed = 0;
            // The counter is reset on every call, so leaving the finished page and returning
            // recounts instead of adding up.
            this._numberOfFilesToInstall = 0;
            
            DirectoryInfo readyToInstallDirectory = new DirectoryInfo(this._ConfigurationData.GetFullThirdPartyToInstallPath());
            // GetFiles returns only the files directly in the folder, not those in subfolders.
            FileInfo[] readyToInstallFiles = readyToInstallDirectory.GetFiles();
            StringBuilder sbReadyToInstall = new StringBuilder();
            StringBuilder sbDownloadFailed = new StringBuilder();
            bool downloaded;
            string toolToDisplay;

            foreach ( Tool tool in this._chosenTools ) {

                downloaded = false;

                toolToDisplay = string.Format(" {0} {1}", tool.ToolName, GetToolCategoryString(tool));

                //For each downloaded file, find it's corresponding tool and add it to the 'Ready to Install' list.
                foreach ( FileInfo fi in readyToInstallFiles ) {

                    // The match is an exact, case-sensitive comparison of file names. The first
                    // matching file ends the inner loop, so a tool is counted at most once.
                    if ( tool.SetupFileName == fi.Name ) {

                        this._numberOfFilesToInstall++;
                        downloaded = true;
                        sbReadyToInstall.Append(toolToDisplay);
                        sbReadyToInstall.Append(Environment.NewLine);
                        break;

                    }

                }

                //Populate the download failed label
                if (downloaded == false) {

                    downloadsFailed++;
                    sbDownloadFailed.Append(toolToDisplay);
                    sbDownloadFailed.Append(Environment.NewLine);

                }

            }

            // With no matches, the ready list shows a fixed 'None' text; the failed list does the
            // same when every chosen tool matched.
            if ( this._numberOfFilesToInstall > 0 ) {

                this.txtReadyToInstall.Text = sbReadyToInstall.ToString();

            } else {

                this.txtReadyToInstall.Text = "None (No files downloaded to install)";

            }

            if (downloadsFailed > 0) {

                this.txtDownloadFailed.Text = sbDownloadFailed.ToString();

            } else {

                this.txtDownloadFailed.Text = "None (All downloads were successful)";

            }

        }
        #endregion

		#region private ToolCollection _supportedAntiVirusTools
	    /// <summary>
	    /// Supported anti-virus tools, assigned and bound to grdAntiVirus in btnActivate_Click. It
	    /// stays null until the Activate button passes validation. The anti-virus page is reachable
	    /// only after a successful activation, so the page handlers can rely on it being set.
	    /// </summary>
	    private ToolCollection _supportedAntiVirusTools;
		#endregion

        #region private ToolCollection _supportedAntiSpywareTools
		/// <summary>
		/// Supported anti-spyware tools, assigned and bound to grdAntiSpyware together with the
		/// other two collections in btnActivate_Click.
		/// </summary>
		private ToolCollection _supportedAntiSpywareTools;
		#endregion

        #region private ToolCollection _supportedFirewallTools;
        /// <summary>
        /// Supported firewall tools, bound to grdFirewall. Besides the firewall page handlers,
        /// chkUseXPFirewall_CheckedChanged clears the selections in this collection when the
        /// built-in firewall is chosen.
        /// </summary>
        private ToolCollection _supportedFirewallTools;
		#endregion

		#region Download Manager Methods ...

        #region private ToolCollection GetChosenTools(ToolCollection antiVirusTools, ToolCollection antiSpywareTools)
        /// <summary>
        /// Collects tools that are selected but not yet installed, first from the anti-virus list
        /// and then from the anti-spyware list. Installed tools never appear, even if selected. The
        /// result is a new collection holding the same Tool objects.
        /// </summary>
        private ToolCollection GetChosenTools(ToolCollection antiVirusTools, ToolCollection antiSpywareTools) {

            ToolCollection retColl = new ToolCollection();

            //Locate the selected, uninstalled Anti-Virus tools
            foreach ( Tool t in antiVirusTools ) {

                if ( t.IsSelected == true && t.IsInstalled == false ) {

                    retColl.Add(t);

                }

            }

            //Locate the selected, uninstalled Anti-Spyware tools
            foreach ( Tool t in antiSpywareTools ) {

                if ( t.IsSelected == true && t.IsInstalled == false ) {

                    retColl.Add(t);

                }

            }

            return retColl;

        }
        #endregion
        #region private ToolCollection GetChosenTools(ToolCollection antiVirusTools, ToolCollection antiSpywareTools, ToolCollection firewallTools)
        /// <summary>
        /// Works like the two-list overload, with selected, uninstalled firewall tools appended
        /// last. It is used when the built-in XP firewall is not chosen.
        /// </summary>
        private ToolCollection GetChosenTools(ToolCollection antiVirusTools, ToolCollection antiSpywareTools,
            ToolCollection firewallTools) {

            //Locate the selected, uninstalled tools in the Anti-Virus or Anti-Spyware lists.
            ToolCollection retColl = GetChosenTools(antiVirusTools, antiSpywareTools);

            //Locate the selected, uninstalled tools in the Firewall tools list.
            foreach ( Tool t in firewallTools ) {

                if (t.IsSelected == true && t.IsInstalled == false) {

                    retColl.Add(t);

                }

            }

            return retColl;

        }
        #endregion
        #region private void BeginDownloads()
        /// <summary>
        /// Downloads every tool in _chosenTools one after another on the UI thread. Controls stay
        /// responsive only through the DoEvents call here and in Downloader_ProgressChanged. A tool
        /// is skipped when Utility.CompareLocalAndRemoteFiles reports the local copy matches;
        /// otherwise a new HttpDownloader fetches it into the to-install folder. Per-tool errors
        /// are handled inside the loop so one failure does not stop the rest, and a retried tool is
        /// repeated by decrementing the loop index.
        /// </summary>
        private void BeginDownloads() {

            string dLink = string.Empty;

            //Initialize Download Bars
            progressTotal.Value = 0;
            this.progressCurrentTool.Value = 0;
            this.pageDownload.Refresh();
            // Paints the reset bars before the blocking loop starts.
            System.Windows.Forms.Application.DoEvents();

            try {

                //Check on the number of '_chosenTools', The outer if() should prevent this,
                //but just to be safe.
                if ( _chosenTools.Count > 0 ) {

                    // The total bar counts tools, not bytes: with four tools, each finished tool
                    // adds one of four steps.
                    progressTotal.Maximum = _chosenTools.Count;
                    UpdateTotalProgressLabel(0, _chosenTools.Count);

                    //Filter Loop through _chosenTools to display the Downloading Tool Name
                    //and Download the file, then display stats
                    WebProxy proxy = WebProxy.GetDefaultProxy();
                    // Starts false so the first attempts use HttpDownloader's own connection
                    // settings. It turns true after the first ProxyRequiredWebException and stays
                    // true for the remaining tools.
                    bool requiredManualProxy = false;

                    for ( int i = 0; i < _chosenTools.Count; i++ ) {

                        try {

                            Tool tool = this._chosenTools[i];

                            dLink = tool.DownloadLink;

                            //Disable the footer panel while downloading
                            this.ctlWizard.FooterPanel.Enabled = false;

                            this.lblCurrentToolName.Text = tool.ToolName;
                            this.lblCurrentToolName.Refresh();

                            this.lblCurrentToolFileName.Text = string.Format("Filename: {0}", tool.SetupFileName);

                            string saveFilename =
                                this._ConfigurationData.GetFullThirdPartyToInstallPath() + tool.SetupFileName;

                            // The target path is the to-install folder path joined directly to the
                            // setup file name, so that folder path must already end with a
                            // separator. A true result from the comparison skips the download.
                            if ( Utility.CompareLocalAndRemoteFiles(saveFilename, tool.DownloadLink)) {

                                lblCurrentToolFileName.Text = string.Format("Skipping {0} (Already Downloaded)", tool.SetupFileName);
                                lblCurrentToolFileName.Refresh();
                                // The short pause keeps the skip message readable before the next
                                // tool replaces it.
                                System.Threading.Thread.Sleep(Utility.CalculateMilliseconds(3));

                            } else {

                                //Setup Download destination
                                if ( requiredManualProxy == true ) {

                                    // Once a proxy has been entered, every later download passes
                                    // it explicitly.
                                    this._Downloader = new HttpDownloader(tool.DownloadLink, saveFilename, proxy);

                                } else {

                                    this._Downloader = new HttpDownloader(tool.DownloadLink, saveFilename);

                                }

                                //Begin Downloading
                                this._Downloader.ProgressChanged +=
                                    new IDownloader.DownloadProgressEventHandler(Downloader_ProgressChanged);

                                // Download blocks until the file is done, fails or is cancelled,
                                // and progress arrives meanwhile through
                                // Downloader_ProgressChanged. If it throws, the unsubscribe below
                                // is skipped. The next tool gets a new HttpDownloader, so that
                                // leftover subscription is not reused.
                                this._Downloader.Download();

                                // A new delegate for the same method and target compares equal to
                                // the one added, so this removes the subscription.
                                this._Downloader.ProgressChanged -=
                                    new IDownloader.DownloadProgressEventHandler(Downloader_ProgressChanged);

                            }

                        } catch ( ProxyRequiredWebException ) {

                            // From now on, downloads use the proxy built below.
                            requiredManualProxy = true;

                            //Get a Username, password and proxy address
                            using ( ProxySettingsForm proxySettingsForm = new ProxySettingsForm() ) {

                                //Check for any values already stored in the default proxy for display
                                if ( proxy.Address != null ) {

                                    // The current proxy's authority, for example 'host:8080', is
                                    // split into address 'host' and port '8080' to prefill the
                                    // dialog. An authority without a port fills only the address.
                                    string[] proxyComponents = proxy.Address.Authority.Split(':');

                                    if ( proxyComponents.Length >= 1 ) {

                                        proxySettingsForm.Address = proxyComponents[0];

                                    }

                                    if ( proxyComponents.Length >= 2 ) {

                                        proxySettingsForm.Port = proxyComponents[1];

                                    }

                                }

                                proxySettingsForm.ShowDialog();

                                // Any result other than Cancel builds a proxy from the entered
                                // address and port with the entered credentials, and steps the
                                // index back so the same tool is retried. On Cancel the tool is
                                // left undownloaded and the loop moves on.
                                if ( proxySettingsForm.DialogResult != DialogResult.Cancel ) {
                                    proxy = new WebProxy(proxySettingsForm.Address + ":" + proxySettingsForm.Port);
                                    proxy.Credentials = new NetworkCredential(proxySettingsForm.UserName, proxySettingsForm.Password);
                                    // For example, a proxy failure at i = 2 sets i to 1, the
                                    // finally block sets the total bar to 2, and the loop
                                    // increment brings i back to 2 for the retry.
                                    i--;
                                }

                            }

                        } catch ( WebException wEx ) {

                            bool loopAgain = false;

                            // HandleWebException shows a message for the recognised cases and
                            // reports whether to retry; only a request timeout asks for a retry.
                            HandleWebException(wEx, out loopAgain);
                            if ( loopAgain == true ) {

                                i--;

                            } else {

                                // Without a retry, the error is logged with the failing link and
                                // the user is offered an error report. The tool stays undownloaded
                                // and appears in the failed list on the finished page.
                                EventLogger.LogEvent(ErrorFormatter.FormatException(wEx, dLink), EventLogEntryType.Error);
                                ErrorReporter.QuerySendReport(ErrorFormatter.FormatException(wEx, dLink), this._ConfigurationData.UserName, this.Icon);

                            }

                        } catch ( Exception ex ) {

                            EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);

                        } finally {

                            //These items get executed whether an exception is thrown or not.
                            progressCurrentTool.Value = 0;
                            // Runs for every attempt, including ones that will be retried. The
                            // total bar is set to i + 1 rather than incremented, so a retry
                            // decremented above does not push the bar past the number of tools
                            // processed.
                            progressTotal.Value = i + 1;
                            UpdateTotalProgressLabel(progressTotal.Value, _chosenTools.Count);
                            // The footer with the wizard buttons is disabled for each attempt and
                            // re-enabled here, so navigation is blocked only while a tool is in
                            // progress.
                            this.ctlWizard.FooterPanel.Enabled = true;

                        }

                    }

                    //Reset the cursors
                    this.progressCurrentTool.Cursor = Cursors.Default;
                    this.progressTotal.Cursor = Cursors.Default;

                    //Update UI
                    lblCurrentToolFileName.Text = string.Empty;
                    lblCurrentToolName.Text = string.Empty;
                    lblCurrentToolProgress.Text = string.Empty;
                    lblTotalProgress.Text = "Download Processing Complete.";
                    pageDownload.SubTitle = "Click 'Next' to verify downloaded files.";

                    progressCurrentTool.Value = 0;
                    // The in-page Cancel button is disabled once the loop ends.
                    this.btnCancelDownload.Enabled = false;

                }

            } catch ( Exception ex ) {

                EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);

            }
      
        }
        #endregion --> private void BeginDownloads()
        #region private void HandleWebException()
        /// <summary>
        /// Turns a WebException into a user message and a retry flag. With an HTTP response, 408
        /// Request Timeout sets retry after an OK message, 404 and 401 only warn, and any other
        /// status is silent. Without a response, a message ending in the name-resolution text gets
        /// a warning. Every path except the timeout returns false.
        /// </summary>
        private void HandleWebException( WebException wEx, out bool retry ) {

            HttpWebResponse response = wEx.Response as HttpWebResponse;
            bool userRequestsRetry = false;

            if ( response != null ) {

                switch ( response.StatusCode ) {

                    case HttpStatusCode.RequestTimeout:

                        MessageBox.Show(
                        this,
                        "The download request timed out. Click OK to try again.",
                        "Download Timed Out",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                        // Retrying after a timeout is not optional: OK is the only button, and
                        // BeginDownloads repeats the same tool each time this flag comes back
                        // true.
                        userRequestsRetry = true;

                        break;

                    case HttpStatusCode.NotFound:

                        MessageBox.Show(
                        this,
                        "The requested file was not found at the specified link.",
                        "Download Failed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                        break;

                    case HttpStatusCode.Unauthorized:

                        MessageBox.Show(
                       this,
                       "The remote server will not allow access to the requested file",
                       "Download Permission Denied",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);

                        break;


                }

            } else if ( wEx.Message.EndsWith("The remote name could not be resolved.") ) {

                // The name-resolution failure is recognised only by the end of the exception
                // message text, so it depends on that exact wording.
                MessageBox.Show(
                        this,
                        "The server specified in the download link does not exist.",
                        "Download Failed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

            }

            retry = userRequestsRetry;

        }
        #endregion

        #region private void UpdateTotalProgressLabel(int value, int total)
        /// <summary>
        /// Writes text such as '2 of 5 files processed.'
        /// </summary>
        private void UpdateTotalProgressLabel(int value, int total) {

            this.lblTotalProgress.Text = string.Format("{0} of {1} files processed.", value, total);

        }
        #endregion
        #region private void btnCancelDownload_Click(object sender, EventArgs e)
        /// <summary>
        /// User pressed cancel button to handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelDownload_Click(object sender, EventArgs e) {

            CancelCurrentDownload();

        }
        #endregion

        #region Downloader.ProgressChanged(IDownloader sender, DownloadProgressEventArgs e)
        /// <summary>
        /// Eventhandler to respond to the Downloader.DownloadEvent event to update the progress bars
        /// on the Downloads page.
        /// </summary>
        /// <param name="sender">IDownloader object</param>
        /// <param name="e">DownloadProgressEventArgs stores percent finished, bytes downloaded, total file size and any thrown errors on last download attempt.</param>
        private void Downloader_ProgressChanged( IDownloader sender, DownloadProgressEventArgs e ) {

                // The bar is rescaled to the file size on every event, so its Value is in bytes.
                this.progressCurrentTool.Maximum = e.BytesMaximum;
                this.progressCurrentTool.Value = e.BytesProgress;
                // The percentage is computed in whole hundreds of bytes before the cast to double.
                // With 5,050 of 10,000 bytes, 5050 / 100 * 100 gives 5000 and 10000 / 100 gives
                // 100, so the result is 5000 / 100 = 50. Because the division is integral,
                // Math.Floor has nothing left to round.
                double progress = Math.Floor((double)((e.BytesProgress / 100 * 100) / (e.BytesMaximum / 100)));

            // The size is shown in kilobytes with group separators; for example, 10,240,000 bytes
            // shows as '10,000kb'.
            this.lblCurrentToolProgress.Text = string.Format("{0}% of {1}kb", progress.ToString(), (progressCurrentTool.Maximum / 1024).ToString("#,#"));
            // Pumps pending messages so the labels repaint and a Cancel click can be handled while
            // Download is still blocking the UI thread.
            Application.DoEvents();

        }
        #endregion
            
            #region private void _Downloader_DownloadCompleted(object sender, EventArgs e)
            private void _Downloader_DownloadCompleted(object sender, EventArgs e) {

                this.lblCurrentToolFileName.Text = string.Format("Saving downloaded file.");

            }
            #endregion
        #region private void CancelCurrentDownload() {
        private void CancelCurrentDownload() {

            // _Downloader is null until the first download starts; afterwards it keeps pointing at
            // the most recent downloader.
            if ( this._Downloader != null ) {

                this._Downloader.Cancel();

            }

        }
        #endregion
		#endregion

        #region            EventHandler Methods ...

        #region private void _supportedAntiVirusTools_IsSelectedChanged(object sender, EventArgs e)
        /// <summary>
        /// Enables Next when the number of selected anti-virus tools lies within the configured
        /// inclusive range. For example, with minimum 1 and maximum 1, zero or two selections
        /// disable Next and exactly one enables it.
        /// </summary>
        private void _supportedAntiVirusTools_IsSelectedChanged(object sender, EventArgs e) {
            //User toggled a the checkbox selection of one of the anti-virus tools

            //Only do this if we're on the tab
            if ( this.ctlWizard.SelectedIndex == (int)TabPageIndex.AntiVirus ) {

                // The page guard keeps the handler from changing the Next button when it runs
                // while another page is current.
                int minAllowed = this._ConfigurationData.MinimumAntiVirusTools;
                int maxAllowed = this._ConfigurationData.MaximumAntiVirusTools;

                int selectedCount = this._supportedAntiVirusTools.SelectedCount;

                if ( selectedCount >= minAllowed && selectedCount <= maxAllowed ) {

                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

                } else {

                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

                }

            }

        }
        #endregion
        #region private void _supportedAntiSpywareTools_IsSelectedChanged(object sender, EventArgs 

        /// <summary>
        /// Applies the same inclusive range check as the anti-virus handler, using the anti-spyware
        /// minimum and maximum. For example, with a minimum of 2, one selection keeps Next
        /// disabled.
        /// </summary>
        private void _supportedAntiSpywareTools_IsSelectedChanged(object sender, EventArgs e) {

            //Only do this if we're on the tab
            if ( this.ctlWizard.SelectedIndex == (int)TabPageIndex.AntiSpyware ) {

                int minAllowed = this._ConfigurationData.MinimumAntiSpywareTools;
                int maxAllowed = this._ConfigurationData.MaximumAntiSpywareTools;

                int selectedCount = this._supportedAntiSpywareTools.SelectedCount;

                if ( selectedCount >= minAllowed && selectedCount <= maxAllowed ) {

                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

                } else {

                    this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

                }

            }

        }
        #endregion

        #region private void _supportedFirewallTools_IsSelectedChanged(object sender, EventArgs e)
        /// <summary>
        /// Decides the Next state for the firewall page. The XP checkbox takes priority and enables
        /// Next with no page check, which is why chkUseXPFirewall_CheckedChanged can call this
        /// directly. Only when the box is unchecked must the selected count fall within the
        /// configured firewall range.
        /// </summary>
        private void _supportedFirewallTools_IsSelectedChanged(object sender, EventArgs e) {

            //If the user has already selected to use the XP firewall, they've satisfied the requirement
            if (this.chkUseXPFirewall.Checked == true ) {

                this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

            } else {

                //Only do this if we're on the tab
                if ( this.ctlWizard.SelectedIndex == (int)TabPageIndex.Firewall ) {

                    int minAllowed = this._ConfigurationData.MinimumFirewallTools;
                    int maxAllowed = this._ConfigurationData.MaximumFirewallTools;

                    int selectedCount = this._supportedFirewallTools.SelectedCount;

                    if ( selectedCount >= minAllowed && selectedCount <= maxAllowed ) {

                        this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

                    } else {

                        this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

                    }

                }

            }

        }
        #endregion
        #region private void ctlWizard_AboutClick(object sender, EventArgs e)
        /// <summary>
        /// Shows the about box modally; the using block disposes it when the dialog closes.
        /// </summary>
        private void ctlWizard_AboutClick(object sender, EventArgs e) {

            using ( AboutBox ab = new AboutBox(this._ConfigurationData) ) {
                ab.ShowDialog();
            }

        }
        #endregion
        #region MainForm.ctlWizard_BackClick(object sender, CancelEventArgs e)
        /// <summary>
        /// Re-enables Next on every Back press, since the selection and registration pages may have
        /// left it disabled. Pages that gate Next recompute it in SelectionChanged when entered.
        /// </summary>
        private void ctlWizard_BackClick(object sender, CancelEventArgs e) {
            this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
        }
        #endregion
        #region private void ctlWizard_CancelClick(object sender, EventArgs e)
        /// <summary>
        /// Decides how strongly to warn before closing. An unactivated install gets a Yes/No
        /// warning that defaults to No, and an activated one with downloaded but uninstalled tools
        /// asks for confirmation. Otherwise the installed counts are checked against the configured
        /// minimums, and the form closes without a prompt only when all are met. Answering No to
        /// any prompt leaves the wizard open.
        /// </summary>
        private void ctlWizard_CancelClick(object sender, EventArgs e) {
            
            try {

                //If the configuration Wizard is being show without the user having Activated, they are
                //installing for the first time.
                if ( this._Activated == false ) {

                    string message = "CalleLio has not been Activated and Configured.";

                    StringBuilder sb = new StringBuilder();
                    sb.Append("If you cancel now, CalleLio will not be activated and will not be configured properly.");
                    sb.Append(" You will need to go to the Add/Remove programs option and remove it manually before attempting a re-install.");
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    sb.Append("Are you sure you wish to exit now without completing the installation properly?");
                    
                    // Button2 makes No the default, so pressing Enter keeps the wizard open.
                    DialogResult actionToTake = MessageBox.Show(
                        this,
                        sb.ToString(),
                        message,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);

                    if ( actionToTake == DialogResult.Yes ) {

                        this.Close();

                    }

                } else {

                    //See if the user has any un-installed downloaded tools
                    if ( this._numberOfFilesToInstall > 0 ) {

                        // _numberOfFilesToInstall is nonzero only after the finished page has
                        // listed matched files, so this prompt can appear only from that point on.
                        string confirmExit = string.Format(
                            "You have {0} tools waiting to be installed. If you Cancel, "
                            + "CalleLio will not automatically install these tools. Click 'No' "
                            + "to return to the Configuration Wizard then click 'Finish' to have CalleLio "
                            + "help you install these tools.",
                            this._numberOfFilesToInstall);

                        DialogResult confirmExitResult = MessageBox.Show(
                            confirmExit,
                            "Cancel Without Installing Downloaded Tools?",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);

                        if ( confirmExitResult == DialogResult.Yes ) {

                            this.Close();

                        }

                    } else {

                        //If there are no downloads waiting to be installed, see if the
                        //user has still not met the minimum tool requirements.
                        bool incompleteAntiVirus = this._supportedAntiVirusTools.InstalledCount
                            < this._ConfigurationData.MinimumAntiVirusTools;

                        bool incompleteAntiSpyware = this._supportedAntiSpywareTools.InstalledCount
                            < this._ConfigurationData.MinimumAntiSpywareTools;

                        // Installed counts, not selections, are compared with the minimums, and
                        // with the XP firewall chosen the firewall requirement counts as met. For
                        // example, a minimum of 2 anti-spyware tools with 1 installed marks only
                        // that category as incomplete.
                        bool incompleteFirewall = false;

                        if ( chkUseXPFirewall.Checked == false ) {

                            incompleteFirewall = this._supportedFirewallTools.InstalledCount
                                < this._ConfigurationData.MinimumFirewallTools;
                        }

                        // Each incomplete category adds its own message built by the
                        // configuration, followed by the shared explanation and a Yes/No question
                        // that defaults to No.
                        if ( incompleteAntiVirus || incompleteAntiSpyware || incompleteFirewall ) {

                            StringBuilder sb = new StringBuilder();
                            if ( incompleteAntiVirus ) {

                                sb.Append(this._ConfigurationData.GetAntiVirusMinMaxMessage(
                                    this._supportedAntiVirusTools.InstalledCount));

                                sb.Append(Environment.NewLine);
                                sb.Append(Environment.NewLine);

                            }

                            if ( incompleteAntiSpyware ) {

                                sb.Append(this._ConfigurationData.GetAntiSpywareMinMaxMessage(
                                    this._supportedAntiSpywareTools.InstalledCount));

                                sb.Append(Environment.NewLine);
                                sb.Append(Environment.NewLine);

                            }

                            if ( incompleteFirewall ) {

                                sb.Append(this._ConfigurationData.GetFirewallMinMaxMessage(
                                    this._supportedFirewallTools.InstalledCount));

                                sb.Append(Environment.NewLine);
                                sb.Append(Environment.NewLine);

                            }

                            sb.Append("If you exit the Configuration Wizard without the required number of supported tools installed, ");
                            sb.Append("CalleLio will not be able to properly maintain the health of your PC.");

                            sb.Append(Environment.NewLine);
                            sb.Append(Environment.NewLine);

                            sb.Append("You can always download supported tools on your own and install them later, but ");
                            sb.Append("finishing this Wizard will allow it to attempt to automatically install any ");
                            sb.Append("tools you choose to have it download for you.");

                            sb.Append(Environment.NewLine);
                            sb.Append(Environment.NewLine);

                            sb.Append("Are you sure you wish to exit now without meeting the minimum requirements for safe preventative maintenance?");

                            string messageBoxTitle = "Inadequate Number of Supported Third-Party Tools Installed";

                            DialogResult dr = MessageBox.Show(
                                this,
                                sb.ToString(),
                                messageBoxTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2);

                            if ( dr == DialogResult.Yes ) {

                                this.Close();

                            }

                        } else {

                            // All minimums are met, so the wizard closes without asking.
                            this.Close();

                        }

                    }

                }

            } catch ( Exception ex ) {

                EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);
                // Any error while deciding is logged and the form closes anyway, so a failing
                // check cannot keep the user in the wizard.
                this.Close();

            }

        }
        #endregion
        #region private void ctlWizard_FinishClick(object sender, EventArgs e)
        /// <summary>
        /// Runs a follow-up program and closes the form. If any file in the to-install folder
        /// matches the setup file name of a chosen tool, ignoring case, the auto installer is
        /// started. Otherwise the setup-complete program is started with the 'silent' argument.
        /// Both start through the shell without an error dialog, and any failure is logged with the
        /// attempted path.
        /// </summary>
        private void ctlWizard_FinishClick(object sender, EventArgs e) {

            //Check the '3rdPartyToInstll' folder for any downloaded.
            //If there are some, start the AutoInstaller.
            //Otherwise, launch the SetupComplete utility.
            using ( Process p = new Process() ) {

                string completePath = string.Empty;
                string setupCompletePath = string.Empty;

                try {

                    bool installFilesExist = false;

                    // setupCompletePath holds the to-install folder here, and Directory.GetFiles
                    // returns full paths of the files directly in it.
                    setupCompletePath = this._ConfigurationData.GetFullThirdPartyToInstallPath();
                    string[] installFiles = Directory.GetFiles(setupCompletePath);
                
                    if ( installFiles.Length > 0 ) {

                        foreach ( string foundFile in installFiles ) {

                            foreach ( Tool tool in _chosenTools ) {

                                // Both sides are prefixed with the same folder and lower-cased,
                                // which makes this a case-insensitive comparison of file names.
                                // For example, 'SETUP.EXE' on disk matches a SetupFileName of
                                // 'setup.exe'.
                                string lookingForFile = (setupCompletePath + tool.SetupFileName).ToLower();

                                if ( lookingForFile == (setupCompletePath + Path.GetFileName(foundFile)).ToLower() ) {

                                    installFilesExist = true;
                                    break;

                                }

                            }

                            // The first match is enough; both loops stop as soon as one chosen
                            // tool's file is found.
                            if ( installFilesExist ) {

                                break;

                            }

                        }

                    }

                    if ( installFilesExist == true ) {

                        //Install the applications
                        completePath = this._ConfigurationData.GetFullAutoInstallerProgramName();
                        p.StartInfo.FileName = completePath;
                        p.StartInfo.UseShellExecute = true;
                        p.StartInfo.ErrorDialog = false;
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                        // With UseShellExecute, the program runs as its own process; disposing the
                        // Process object at the end of the using block does not stop it.
                        p.Start();

                    } else {

                        //No Installers to download, launch the standard SetupComplete.
                        completePath = this._ConfigurationData.GetFullSetupCompleteProgramName();
                        p.StartInfo.FileName = completePath;
                        p.StartInfo.Arguments = "silent"; //silence needed because no previous windows exist like in Auto Installer.
                        p.StartInfo.UseShellExecute = true;
                        p.StartInfo.ErrorDialog = false;
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                        p.Start();

                    }

                } catch ( Exception ex ) {

                    // completePath is still empty if the failure happened before a program path
                    // was chosen, such as when the folder cannot be listed.
                    string message = string.Format("Path: {0}", completePath);
                    EventLogger.LogEvent(ErrorFormatter.FormatException(ex, message), EventLogEntryType.Error);

                }

            }

            // The form closes after the using block, whether or not a program was started.
            this.Close();

        }
        #endregion
        #region MainForm.ctlWizard_NextClick (object sender, CancelEventArgs e)
        private void ctlWizard_NextClick(object sender, CancelEventArgs e) {
        }
        #endregion
        #region private void ctlWizard_HelpClick(object sender, EventArgs e)
        /// <summary>
        /// Opens the help file named in the configuration at its table of contents.
        /// </summary>
        private void ctlWizard_HelpClick(object sender, EventArgs e) {

            string helpFilename = this._ConfigurationData.GetFullHelpFileName();

            System.Windows.Forms.Help.ShowHelp(this,
                helpFilename,
                HelpNavigator.TableOfContents);

        }
        #endregion
        #region private void BrowseToRegistration()
        /// <summary>
        /// Hands the configured registration URL to the shell, which opens it with the default
        /// handler for that address. A failure is logged with the address and otherwise ignored.
        /// </summary>
        private void BrowseToRegistration() {

            using ( Process p = new Process() ) {

                string browseToPath = string.Empty;

                try {

                    browseToPath = this._ConfigurationData.RegistrationURL;
                    p.StartInfo.FileName = browseToPath;
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.ErrorDialog = false;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                    p.Start();

                } catch ( Exception ex ) {

                    string message = string.Format("Path: {0}", browseToPath);
                    EventLogger.LogEvent(ErrorFormatter.FormatException(ex, message), EventLogEntryType.Error);

                }

            }

        }
        #endregion
        #region MainForm.btnBrowseToRegistration_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        private void btnBrowseToRegistration_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            BrowseToRegistration();
        }
        #endregion
        #region MainForm.btnActivate_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Checks the three entries in order (user name, password, computer name), stops at the
        /// first one that is blank after trimming, and focuses it. With all three present, it
        /// activates through the web service, refreshes SupportedTools.xml, shows any status
        /// message and reloads the three tool collections. The refresh and the reload run whether
        /// or not activation succeeded.
        /// </summary>
        private void btnActivate_Click(object sender, System.EventArgs e) {

            try {

                string missingEntryMessage = "This is the {0} you selected when you registered at CalleLio.example";
                string missingEntryMessageTitle = "Please provide your CalleLio {0}.";

                if ( this.txtUserName.Text.Trim() == string.Empty ) {

                    MessageBox.Show(
                        string.Format( missingEntryMessage, "username"),
                        string.Format( missingEntryMessageTitle, "username"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    this.txtUserName.Focus();

                } else if ( this.txtPassword.Text.Trim() == string.Empty ) {

                    MessageBox.Show(
                        string.Format(missingEntryMessage, "password"),
                        string.Format(missingEntryMessageTitle, "password"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    this.txtPassword.Focus();

                } else if ( this.txtFriendlyComputerName.Text.Trim() == string.Empty ) {

                    MessageBox.Show(
                        "You must provide a descriptive name for this computer. "
                        + "Please choose something that will help you clearly remember exactly which computer "
                        + "in your home you are registering now. ",
                        "Please provide a descriptive name for this computer.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    this.txtFriendlyComputerName.Focus();

                } else {

                    // Refresh repaints the status bar right away, because the web service calls
                    // below block the UI thread.
                    this.statusActivate.Text = "Connecting to PelneBex";
                    this.statusActivate.Refresh();

                    int activationStatusCode = 0;

                    //Create the new user account profile on PCI Webservice
                    this._Activated = ActivateAccount( out activationStatusCode );

                    // The supported tools file is refreshed before the tool collections are
                    // fetched at the end of this method.
                    this.statusActivate.Text = "Updating Supported Tools";
                    this.statusActivate.Refresh();

                    //Update the SuporteTools.xml on startup of this wizard.
                    UpdateSupportedToolsXml();

                    //Handle upon completion
                    if ( this._Activated ) {

                        //Notify the user
                        this.btnActivate.Enabled = false;
                        this.pageRegister.SubTitle = "Your Account has been successfully activated, click 'Next' to continue.";
                        this.statusActivate.Text = this.pageRegister.SubTitle;
                        this.pageRegister.Refresh();

                        //Update the configuration setup
                        this._ConfigurationData.UserName = this.txtUserName.Text;
                        // Clearing NewInstall is what makes Main skip the wizard on later runs; it
                        // is saved together with the user name.
                        this._ConfigurationData.NewInstall = false;
                        ConfigurationAdapter.Save(this._ConfigurationData);

                        //Enable Page Navigation
                        this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

                    } else {

                        //Notify that final values need to be adjusted
                        this.statusActivate.Text = "Activation failed.";

                    }

                    // Any nonzero status code is translated to a message and shown, whether or not
                    // activation succeeded.
                    if ( activationStatusCode != 0 ) {

                        ActivationStatusCode code = (ActivationStatusCode)activationStatusCode;
                        string message = ActivationStatusMessage.ConvertCodeToMessage(code);

                        MessageBox.Show(
                            this,
                            message,
                            "Activation Result",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                    }

                    //Update the ToolCollections
                    Tools.FindInstalledTools(_ConfigurationData);

                    // The collections are fetched after FindInstalledTools has run with the same
                    // configuration. Each press that passes validation creates new collections and
                    // rebinds the grids, replacing any earlier ones.
                    this._supportedAntiVirusTools = Tools.FetchSupportedTools(
                        ToolCategory.AntiVirus, this._ConfigurationData);

                    this.grdAntiVirus.DataSource = this._supportedAntiVirusTools;

                    this._supportedAntiSpywareTools = Tools.FetchSupportedTools(
                        ToolCategory.AntiSpyware, this._ConfigurationData);

                    this.grdAntiSpyware.DataSource = this._supportedAntiSpywareTools;

                    this._supportedFirewallTools = Tools.FetchSupportedTools(
                        ToolCategory.Firewall, this._ConfigurationData);

                    this.grdFirewall.DataSource = this._supportedFirewallTools;

                }

            } catch ( Exception ex ) {

                EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);

            }

        }
        #endregion
        #region private void UpdateSupportedToolsXml()
        /// <summary>
        /// Replaces SupportedTools.xml with a newer copy from the update service when one is
        /// available. The current file is first copied to a .bak file, then deleted, and the
        /// downloaded XML is saved in its place; if saving fails, the backup is copied back. A null
        /// node from the service leaves the current file untouched. Every error is logged, and none
        /// reaches the caller.
        /// </summary>
        private void UpdateSupportedToolsXml() {

            string errorMsg = "Error updating SupportedTools.xml from webservice.";

            try {

                //Find if there is a new SupportedTools.xml available
                using ( AutoUpdater pciAUpdate = new AutoUpdater() ) {

                    if ( pciAUpdate.IsNewSupportedToolsAvailable(
                        Tools.GetSupportedToolsRevisionDate(this._ConfigurationData))) {

                        string supportedToolsFileName = this._ConfigurationData.GetFullSupportedToolsFileName();
                        // Every '.xml' in the full path is replaced, so C:\Data\SupportedTools.xml
                        // becomes C:\Data\SupportedTools.bak.
                        string backupToolsFileName = supportedToolsFileName.Replace(".xml", ".bak");

                        //Backup the current SupportedTools.xml for safety
                        if ( File.Exists(backupToolsFileName) ) {
                            // An old backup is removed first. If the delete or the overwriting
                            // copy fails, the exception goes to the outer catch before the current
                            // file is touched.
                            File.Delete(backupToolsFileName);
                        }
                        File.Copy(
                            supportedToolsFileName,
                            backupToolsFileName,
                            true);

                        // The new file is written only when the backup copy exists, so the restore
                        // in the inner catch has a source to copy from.
                        if ( File.Exists(backupToolsFileName) ) {

                            XmlNode node = pciAUpdate.GetNewSupportedToolsXML();

                            if ( node != null ) {

                                //If everything is in place, delete the current SupportedTools.xml
                                File.Delete(supportedToolsFileName);

                                try {

								    //Save the node content to a SupportedTools.xml file
                                    XmlDocument doc = new XmlDocument();
                                    // Loading the node's outer XML into a fresh document lets Save
                                    // write it as a standalone file at the original path.
                                    doc.LoadXml(node.OuterXml);
                                    doc.Save(supportedToolsFileName);

                                } catch ( Exception innerEx ) {

                                    //Restore the backup SupportedTools.xml
                                    File.Copy(
                                        backupToolsFileName,
                                        supportedToolsFileName,
                                        true);

                                    EventLogger.LogEvent(ErrorFormatter.FormatException(innerEx, errorMsg), EventLogEntryType.Error);

                                }

                            }

                        }

                    }

                }

            } catch ( Exception ex ) {

                EventLogger.LogEvent(ErrorFormatter.FormatException(ex, errorMsg), EventLogEntryType.Error);

            }

        }
        #endregion

        #region private bool ActivateAccount(out int statusReturnCode)
        /// <summary>
        /// Registers this computer with the CalleLio status web service and reports whether setup
        /// was accepted. The raw status code goes back through statusReturnCode on both paths: the
        /// service's value on a completed call, or ActivationStatusCode.None after any exception.
        /// The result is true only for InitialSetupOK, and the service proxy is disposed when the
        /// using block ends.
        /// </summary>
        private bool ActivateAccount( out int statusReturnCode ) {

            using ( CalleLioStatus.CalleLio ws = new CalleLioStatus.CalleLio() ) {

                bool returnValue = false;

                try {

                    //Get MAC Address of current computer.
                    string mac = Utility.GetMACAddress();

                    //Get Version of CalleLio Application
                    string strFullVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();

                    int activationStatusCode = ws.InitialSetupEx(
                        this.txtUserName.Text.Trim(),
                        this.txtPassword.Text.Trim(),
                        mac,
                        string.Empty, //empty string is paypal's email address
                        this.txtFriendlyComputerName.Text.Trim(),
                        strFullVersion );

                    statusReturnCode = activationStatusCode;

                    ActivationStatusCode code = (ActivationStatusCode)activationStatusCode;

                    if ( code == ActivationStatusCode.InitialSetupOK) {

                        returnValue = true;

                    }

                } catch ( Exception ex ) {

                    EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);
                    statusReturnCode = (int)ActivationStatusCode.None;

                }

                return returnValue;

            }

        }
        #endregion

        #region private void chkUseXPFirewall_CheckedChanged(object sender, EventArgs e)
        /// <summary>
        /// Keeps the configuration, the registry value and the firewall grid in step with the
        /// checkbox. Checking it saves UseXPFirewall as true, clears every firewall selection,
        /// disables the grid and writes 1. Unchecking it saves false, re-enables the grid and
        /// writes 0. Both branches then let the firewall handler recompute Next.
        /// </summary>
        private void chkUseXPFirewall_CheckedChanged(object sender, EventArgs e) {

            if ( this.chkUseXPFirewall.Checked == true ) {

                this._ConfigurationData.UseXPFirewall = true;
                ConfigurationAdapter.Save(this._ConfigurationData);
                this.ctlWizard.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;

				// Clearing the selections means the disabled grid shows nothing picked, and the
				// firewall count starts from zero if the box is unchecked again.
				foreach ( Tool t in _supportedFirewallTools ) {
					if ( t.IsSelected == true ) {
						t.IsSelected = false;
					}
				}
                this.grdFirewall.Refresh();
                this.grdFirewall.Enabled = false;

                // The registry is written on every toggle, so the choice takes effect there
                // immediately rather than at Finish.
                Utility.SetRegistryKeyIntValue(this._ConfigurationData.WinXPFirewallRegKey, 1);

                //Handle notifications for when the Next button should be 'fledged'
                _supportedFirewallTools_IsSelectedChanged( this, EventArgs.Empty );

            } else {

                this._ConfigurationData.UseXPFirewall = false;
                ConfigurationAdapter.Save(this._ConfigurationData);
                this.grdFirewall.Enabled = true;

                // Unchecking hands the decision back to the firewall range check, which runs only
                // while the firewall page is current.
                Utility.SetRegistryKeyIntValue(this._ConfigurationData.WinXPFirewallRegKey, 0);

                //Handle notifications for when the Next button should be 'fledged'
                _supportedFirewallTools_IsSelectedChanged(this, EventArgs.Empty);

            }

        }
        #endregion

        #endregion

        #region private void InitializeComponent() ...
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer's component container is disposed only on an explicit Dispose;
            // finalizer calls skip it and go straight to the base class.
            if( disposing )
            {
                if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.ctlWizard = new Crownwood.Magic.Controls.WizardControl();
            this.pageWelcome = new Crownwood.Magic.Controls.WizardPage();
            this.rtxtWelcomeInstructions = new System.Windows.Forms.RichTextBox();
            this.picWelcomeLogo = new System.Windows.Forms.PictureBox();
            this.pageRegister = new Crownwood.Magic.Controls.WizardPage();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFriendlyComputerName = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.statusActivate = new System.Windows.Forms.StatusBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBrowseToRegistration = new System.Windows.Forms.LinkLabel();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.picRegister = new System.Windows.Forms.PictureBox();
            this.pageMaintenanceStartTime = new Crownwood.Magic.Controls.WizardPage();
            this.pnlMaintStartTimeRight = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ctlTime = new PelneBex.WinForms.Controls.SelectHourMinControl();
            this.lblMaintStartInstructions = new System.Windows.Forms.Label();
            this.pnlMaintStartTimeLeft = new System.Windows.Forms.Panel();
            this.picDailyMaint = new System.Windows.Forms.PictureBox();
            this.pageAntiVirus = new Crownwood.Magic.Controls.WizardPage();
            this.grdAntiVirus = new PelneBex.WinForms.Controls.ToolSelectionGrid();
            this.pnlAntiVirus = new System.Windows.Forms.Panel();
            this.picAntiVirus = new System.Windows.Forms.PictureBox();
            this.pageAntiSpyware = new Crownwood.Magic.Controls.WizardPage();
            this.grdAntiSpyware = new PelneBex.WinForms.Controls.ToolSelectionGrid();
            this.pnlAntiSpyware = new System.Windows.Forms.Panel();
            this.picAntiSpyware = new System.Windows.Forms.PictureBox();
            this.pageFirewall = new Crownwood.Magic.Controls.WizardPage();
            this.lblXPFirewallInstructions = new System.Windows.Forms.Label();
            this.chkUseXPFirewall = new System.Windows.Forms.CheckBox();
            this.grdFirewall = new PelneBex.WinForms.Controls.ToolSelectionGrid();
            this.pnlFirewall = new System.Windows.Forms.Panel();
            this.picFirewall = new System.Windows.Forms.PictureBox();
            this.pageConfirmDownloads = new Crownwood.Magic.Controls.WizardPage();
            this.pnlConfirmDownloads = new System.Windows.Forms.Panel();
            this.picConfirmDownloads = new System.Windows.Forms.PictureBox();
            this.txtConfirmDownloads = new System.Windows.Forms.TextBox();
            this.pageDownload = new Crownwood.Magic.Controls.WizardPage();
            this.label13 = new System.Windows.Forms.Label();
            this.grpTotalProgress = new System.Windows.Forms.GroupBox();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.progressTotal = new System.Windows.Forms.ProgressBar();
            this.grpCurrentDownload = new System.Windows.Forms.GroupBox();
            this.lblCurrentToolName = new System.Windows.Forms.Label();
            this.lblCurrentToolProgress = new System.Windows.Forms.Label();
            this.progressCurrentTool = new System.Windows.Forms.ProgressBar();
            this.lblCurrentToolFileName = new System.Windows.Forms.Label();
            this.btnCancelDownload = new System.Windows.Forms.Button();
            this.pnlDownload = new System.Windows.Forms.Panel();
            this.picDownload = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pageFinished = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDownloadFailed = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtReadyToInstall = new System.Windows.Forms.TextBox();
            this.pnlFinished = new System.Windows.Forms.Panel();
            this.picFinished = new System.Windows.Forms.PictureBox();
            this.pageWelcome.SuspendLayout();
            this.pageRegister.SuspendLayout();
            this.pageMaintenanceStartTime.SuspendLayout();
            this.pnlMaintStartTimeRight.SuspendLayout();
            this.pnlMaintStartTimeLeft.SuspendLayout();
            this.pageAntiVirus.SuspendLayout();
            this.pnlAntiVirus.SuspendLayout();
            this.pageAntiSpyware.SuspendLayout();
            this.pnlAntiSpyware.SuspendLayout();
            this.pageFirewall.SuspendLayout();
            this.pnlFirewall.SuspendLayout();
            this.pageConfirmDownloads.SuspendLayout();
            this.pnlConfirmDownloads.SuspendLayout();
            this.pageDownload.SuspendLayout();
            this.grpTotalProgress.SuspendLayout();
            this.grpCurrentDownload.SuspendLayout();
            this.pnlDownload.SuspendLayout();
            this.pageFinished.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlFinished.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlWizard
            // 
            this.ctlWizard.BackColor = System.Drawing.SystemColors.Control;
            this.ctlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlWizard.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctlWizard.Location = new System.Drawing.Point(0, 0);
            this.ctlWizard.Name = "ctlWizard";
            this.ctlWizard.Picture = null;
            this.ctlWizard.SelectedIndex = 7;
            this.ctlWizard.Size = new System.Drawing.Size(632, 454);
            this.ctlWizard.SubTitleColor = System.Drawing.Color.Black;
            this.ctlWizard.SubTitleFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctlWizard.TabIndex = 0;
            this.ctlWizard.Title = "Welcome to CalleLio";
            this.ctlWizard.TitleFont = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctlWizard.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.pageWelcome,
            this.pageRegister,
            this.pageMaintenanceStartTime,
            this.pageAntiVirus,
            this.pageAntiSpyware,
            this.pageFirewall,
            this.pageConfirmDownloads,
            this.pageDownload,
            this.pageFinished});
            // 
            // pageWelcome
            // 
            this.pageWelcome.BackColor = System.Drawing.Color.White;
            this.pageWelcome.CaptionTitle = "(Page Title)";
            this.pageWelcome.Controls.Add(this.rtxtWelcomeInstructions);
            this.pageWelcome.Controls.Add(this.picWelcomeLogo);
            this.pageWelcome.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pageWelcome.FullPage = false;
            this.pageWelcome.Location = new System.Drawing.Point(0, 0);
            this.pageWelcome.Name = "pageWelcome";
            this.pageWelcome.Selected = false;
            this.pageWelcome.Size = new System.Drawing.Size(632, 325);
            this.pageWelcome.SubTitle = "The Wizard will now walk you through a series of steps to configure CalleLio for" +
                " the maximum health of your PC.";
            this.pageWelcome.TabIndex = 4;
            // 
            // rtxtWelcomeInstructions
            // 
            this.rtxtWelcomeInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtWelcomeInstructions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtxtWelcomeInstructions.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rtxtWelcomeInstructions.Location = new System.Drawing.Point(0, 175);
            this.rtxtWelcomeInstructions.Name = "rtxtWelcomeInstructions";
            this.rtxtWelcomeInstructions.ReadOnly = true;
            this.rtxtWelcomeInstructions.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtxtWelcomeInstructions.Size = new System.Drawing.Size(632, 150);
            this.rtxtWelcomeInstructions.TabIndex = 3;
            this.rtxtWelcomeInstructions.TabStop = false;
            this.rtxtWelcomeInstructions.Text = " You\'ll be asked to complete the following steps:\n\n - Register CalleLio (If you " +
                "haven\'t already done so).\n - Activate CalleLio with the information from you" +
                "r registration.\n - Select a daily maintenance start time that\'s convenient for " +
                "you.\n - Select an Anti-Virus tool to download and install if you don\'t already " +
                "have one.\n - Select at least two Anti-Spyware tools to download and install if y" +
                "ou don\'t already have two.\n - Select a Firewall option.\n - Let the Configuratio" +
                "n Wizard download and install any new selections you made.\n - Let CalleLio ch" +
                "eck for any updated features.";
            // 
            // picWelcomeLogo
            // 
            this.picWelcomeLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.picWelcomeLogo.Image = ((System.Drawing.Image)(resources.GetObject("picWelcomeLogo.Image")));
            this.picWelcomeLogo.Location = new System.Drawing.Point(0, 0);
            this.picWelcomeLogo.Name = "picWelcomeLogo";
            this.picWelcomeLogo.Size = new System.Drawing.Size(632, 132);
            this.picWelcomeLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picWelcomeLogo.TabIndex = 0;
            this.picWelcomeLogo.TabStop = false;
            // 
            // pageRegister
            // 
            this.pageRegister.CaptionTitle = "(Page Title)";
            this.pageRegister.Controls.Add(this.label5);
            this.pageRegister.Controls.Add(this.txtFriendlyComputerName);
            this.pageRegister.Controls.Add(this.btnActivate);
            this.pageRegister.Controls.Add(this.label10);
            this.pageRegister.Controls.Add(this.statusActivate);
            this.pageRegister.Controls.Add(this.label9);
            this.pageRegister.Controls.Add(this.label8);
            this.pageRegister.Controls.Add(this.label7);
            this.pageRegister.Controls.Add(this.txtPassword);
            this.pageRegister.Controls.Add(this.label4);
            this.pageRegister.Controls.Add(this.label6);
            this.pageRegister.Controls.Add(this.btnBrowseToRegistration);
            this.pageRegister.Controls.Add(this.txtUserName);
            this.pageRegister.Controls.Add(this.picRegister);
            this.pageRegister.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pageRegister.FullPage = false;
            this.pageRegister.Location = new System.Drawing.Point(0, 0);
            this.pageRegister.Name = "pageRegister";
            this.pageRegister.Selected = false;
            this.pageRegister.Size = new System.Drawing.Size(632, 325);
            this.pageRegister.SubTitle = "Register and Activate CalleLio";
            this.pageRegister.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(184, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(187, 17);
            this.label5.TabIndex = 20;
            this.label5.Text = "Descriptive Computer Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFriendlyComputerName
            // 
            this.txtFriendlyComputerName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtFriendlyComputerName.Location = new System.Drawing.Point(376, 214);
            this.txtFriendlyComputerName.MaxLength = 45;
            this.txtFriendlyComputerName.Name = "txtFriendlyComputerName";
            this.txtFriendlyComputerName.Size = new System.Drawing.Size(232, 21);
            this.txtFriendlyComputerName.TabIndex = 2;
            this.txtFriendlyComputerName.Text = "";
            this.txtFriendlyComputerName.WordWrap = false;
            // 
            // btnActivate
            // 
            this.btnActivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnActivate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnActivate.Location = new System.Drawing.Point(219, 275);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.TabIndex = 3;
            this.btnActivate.Text = "Activate";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label10.Location = new System.Drawing.Point(152, 157);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(468, 52);
            this.label10.TabIndex = 18;
            this.label10.Text = "4. Enter a descriptive name for your computer. If you register CalleLio for mul" +
                "tiple computers, this will be a name to help you distinguish between computers i" +
                "n your account information. Examples:  Sam\'s Laptop, Mom\'s Desktop, Kim\'s Tablet" +
                ", etc.";
            // 
            // statusActivate
            // 
            this.statusActivate.Location = new System.Drawing.Point(0, 305);
            this.statusActivate.Name = "statusActivate";
            this.statusActivate.Size = new System.Drawing.Size(632, 20);
            this.statusActivate.SizingGrip = false;
            this.statusActivate.TabIndex = 17;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label9.Location = new System.Drawing.Point(152, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(456, 49);
            this.label9.TabIndex = 16;
            this.label9.Text = "2. You will receive an e-mail confirming the establishment of your account and r" +
                "eminding you of the username and password you selected when you registered.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label8.Location = new System.Drawing.Point(376, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Password";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label7.Location = new System.Drawing.Point(152, 103);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "Username";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(376, 122);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(184, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.Text = "";
            this.txtPassword.WordWrap = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(152, 258);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(468, 28);
            this.label4.TabIndex = 8;
            this.label4.Text = "5. Press the Activate button to activate your CalleLio account on this computer" +
                ".";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(152, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(468, 28);
            this.label6.TabIndex = 6;
            this.label6.Text = "3. Enter your UserName below. This is the name you successfully registered with a" +
                "t CalleLio.example.";
            // 
            // btnBrowseToRegistration
            // 
            this.btnBrowseToRegistration.AutoSize = true;
            this.btnBrowseToRegistration.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnBrowseToRegistration.LinkArea = new System.Windows.Forms.LinkArea(58, 22);
            this.btnBrowseToRegistration.Location = new System.Drawing.Point(152, 3);
            this.btnBrowseToRegistration.Name = "btnBrowseToRegistration";
            this.btnBrowseToRegistration.Size = new System.Drawing.Size(459, 17);
            this.btnBrowseToRegistration.TabIndex = 0;
            this.btnBrowseToRegistration.TabStop = true;
            this.btnBrowseToRegistration.Text = "1. If you have not already done so, go register online at www.CalleLio.example";
            this.btnBrowseToRegistration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnBrowseToRegistration_LinkClicked);
            // 
            // txtUserName
            // 
            this.txtUserName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtUserName.Location = new System.Drawing.Point(152, 122);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(184, 21);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.Text = "";
            this.txtUserName.WordWrap = false;
            // 
            // picRegister
            // 
            this.picRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picRegister.Image = ((System.Drawing.Image)(resources.GetObject("picRegister.Image")));
            this.picRegister.Location = new System.Drawing.Point(0, 0);
            this.picRegister.Name = "picRegister";
            this.picRegister.Size = new System.Drawing.Size(632, 325);
            this.picRegister.TabIndex = 1;
            this.picRegister.TabStop = false;
            // 
            // pageMaintenanceStartTime
            // 
            this.pageMaintenanceStartTime.CaptionTitle = "(Page Title)";
            this.pageMaintenanceStartTime.Controls.Add(this.pnlMaintStartTimeRight);
            this.pageMaintenanceStartTime.Controls.Add(this.pnlMaintStartTimeLeft);
            this.pageMaintenanceStartTime.FullPage = false;
            this.pageMaintenanceStartTime.Location = new System.Drawing.Point(0, 0);
            this.pageMaintenanceStartTime.Name = "pageMaintenanceStartTime";
            this.pageMaintenanceStartTime.Selected = false;
            this.pageMaintenanceStartTime.Size = new System.Drawing.Size(632, 325);
            this.pageMaintenanceStartTime.SubTitle = "Select Daily Maintenance Start Time";
            this.pageMaintenanceStartTime.TabIndex = 8;
            // 
            // pnlMaintStartTimeRight
            // 
            this.pnlMaintStartTimeRight.Controls.Add(this.label1);
            this.pnlMaintStartTimeRight.Controls.Add(this.label2);
            this.pnlMaintStartTimeRight.Controls.Add(this.ctlTime);
            this.pnlMaintStartTimeRight.Controls.Add(this.lblMaintStartInstructions);
            this.pnlMaintStartTimeRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMaintStartTimeRight.Location = new System.Drawing.Point(136, 0);
            this.pnlMaintStartTimeRight.Name = "pnlMaintStartTimeRight";
            this.pnlMaintStartTimeRight.Size = new System.Drawing.Size(496, 325);
            this.pnlMaintStartTimeRight.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(486, 40);
            this.label1.TabIndex = 5;
            this.label1.Text = "Choose a convenient time when you will NOT be using your computer, Midnight (00:0" +
                "0), for example if you are regularly asleep by then. ";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(2, 278);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(486, 40);
            this.label2.TabIndex = 6;
            this.label2.Text = "You can change the Maintenance Start Time at any time in the CalleLio Control P" +
                "anel.";
            // 
            // ctlTime
            // 
            this.ctlTime.Caption = "";
            this.ctlTime.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctlTime.Hour = 0;
            this.ctlTime.Location = new System.Drawing.Point(140, 116);
            this.ctlTime.Minute = 0;
            this.ctlTime.Name = "ctlTime";
            this.ctlTime.Size = new System.Drawing.Size(236, 120);
            this.ctlTime.TabIndex = 7;
            // 
            // lblMaintStartInstructions
            // 
            this.lblMaintStartInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaintStartInstructions.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMaintStartInstructions.Location = new System.Drawing.Point(2, 0);
            this.lblMaintStartInstructions.Name = "lblMaintStartInstructions";
            this.lblMaintStartInstructions.Size = new System.Drawing.Size(486, 68);
            this.lblMaintStartInstructions.TabIndex = 4;
            this.lblMaintStartInstructions.Text = "Each night, CalleLio will orchestrate your Anti-Virus, Anti-Spyware, and gener" +
                "al preventative maintenance programs to keep your system in optimal health. The " +
                "Maintenance Start Time tells CalleLio when to begin this maintenance schedule" +
                " each day.";
            // 
            // pnlMaintStartTimeLeft
            // 
            this.pnlMaintStartTimeLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMaintStartTimeLeft.Controls.Add(this.picDailyMaint);
            this.pnlMaintStartTimeLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMaintStartTimeLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlMaintStartTimeLeft.Name = "pnlMaintStartTimeLeft";
            this.pnlMaintStartTimeLeft.Size = new System.Drawing.Size(140, 325);
            this.pnlMaintStartTimeLeft.TabIndex = 3;
            // 
            // picDailyMaint
            // 
            this.picDailyMaint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDailyMaint.Image = ((System.Drawing.Image)(resources.GetObject("picDailyMaint.Image")));
            this.picDailyMaint.Location = new System.Drawing.Point(0, 0);
            this.picDailyMaint.Name = "picDailyMaint";
            this.picDailyMaint.Size = new System.Drawing.Size(140, 325);
            this.picDailyMaint.TabIndex = 0;
            this.picDailyMaint.TabStop = false;
            // 
            // pageAntiVirus
            // 
            this.pageAntiVirus.BackColor = System.Drawing.Color.White;
            this.pageAntiVirus.CaptionTitle = "Select Anti-Virus Tool";
            this.pageAntiVirus.Controls.Add(this.grdAntiVirus);
            this.pageAntiVirus.Controls.Add(this.pnlAntiVirus);
            this.pageAntiVirus.FullPage = false;
            this.pageAntiVirus.Location = new System.Drawing.Point(0, 0);
            this.pageAntiVirus.Name = "pageAntiVirus";
            this.pageAntiVirus.Selected = false;
            this.pageAntiVirus.Size = new System.Drawing.Size(632, 325);
            this.pageAntiVirus.SubTitle = "CalleLio requires one and only one Anti-Virus tool to be installed on this comp" +
                "uter. This Release only supports Norton 2005, Norton Corporate Ed. Ver. 9, the l" +
                "atest McAfee, Avast 4.0, and AVG Free 7.0. If you have any other Anti-Virus tool" +
                "s, please uninistall them now and choose a supported tool.";
            this.pageAntiVirus.TabIndex = 3;
            this.pageAntiVirus.Title = "Select Anti-Virus Tool";
            // 
            // grdAntiVirus
            // 
            this.grdAntiVirus.DataSource = null;
            this.grdAntiVirus.Dock = System.Windows.Forms.DockStyle.Right;
            this.grdAntiVirus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grdAntiVirus.Location = new System.Drawing.Point(140, 0);
            this.grdAntiVirus.Name = "grdAntiVirus";
            this.grdAntiVirus.SingleSelect = true;
            this.grdAntiVirus.Size = new System.Drawing.Size(492, 325);
            this.grdAntiVirus.TabIndex = 1;
            // 
            // pnlAntiVirus
            // 
            this.pnlAntiVirus.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAntiVirus.Controls.Add(this.picAntiVirus);
            this.pnlAntiVirus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAntiVirus.Location = new System.Drawing.Point(0, 0);
            this.pnlAntiVirus.Name = "pnlAntiVirus";
            this.pnlAntiVirus.Size = new System.Drawing.Size(140, 325);
            this.pnlAntiVirus.TabIndex = 0;
            // 
            // picAntiVirus
            // 
            this.picAntiVirus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAntiVirus.Image = ((System.Drawing.Image)(resources.GetObject("picAntiVirus.Image")));
            this.picAntiVirus.Location = new System.Drawing.Point(0, 0);
            this.picAntiVirus.Name = "picAntiVirus";
            this.picAntiVirus.Size = new System.Drawing.Size(140, 325);
            this.picAntiVirus.TabIndex = 0;
            this.picAntiVirus.TabStop = false;
            // 
            // pageAntiSpyware
            // 
            this.pageAntiSpyware.BackColor = System.Drawing.Color.White;
            this.pageAntiSpyware.CaptionTitle = "Select Anti-Spyware Tools";
            this.pageAntiSpyware.Controls.Add(this.grdAntiSpyware);
            this.pageAntiSpyware.Controls.Add(this.pnlAntiSpyware);
            this.pageAntiSpyware.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pageAntiSpyware.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pageAntiSpyware.FullPage = false;
            this.pageAntiSpyware.Location = new System.Drawing.Point(0, 0);
            this.pageAntiSpyware.Name = "pageAntiSpyware";
            this.pageAntiSpyware.Selected = false;
            this.pageAntiSpyware.Size = new System.Drawing.Size(632, 325);
            this.pageAntiSpyware.SubTitle = "CalleLio requires a minimum of two Anti-Spyware tools to be installed on this c" +
                "omputer. You may select more if you wish, but you must at least have two.";
            this.pageAntiSpyware.TabIndex = 5;
            this.pageAntiSpyware.Title = "Select Anti-Spyware Tools";
            // 
            // grdAntiSpyware
            // 
            this.grdAntiSpyware.DataSource = null;
            this.grdAntiSpyware.Dock = System.Windows.Forms.DockStyle.Right;
            this.grdAntiSpyware.Location = new System.Drawing.Point(140, 0);
            this.grdAntiSpyware.Name = "grdAntiSpyware";
            this.grdAntiSpyware.SingleSelect = false;
            this.grdAntiSpyware.Size = new System.Drawing.Size(492, 325);
            this.grdAntiSpyware.TabIndex = 0;
            // 
            // pnlAntiSpyware
            // 
            this.pnlAntiSpyware.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAntiSpyware.Controls.Add(this.picAntiSpyware);
            this.pnlAntiSpyware.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAntiSpyware.Location = new System.Drawing.Point(0, 0);
            this.pnlAntiSpyware.Name = "pnlAntiSpyware";
            this.pnlAntiSpyware.Size = new System.Drawing.Size(140, 325);
            this.pnlAntiSpyware.TabIndex = 3;
            // 
            // picAntiSpyware
            // 
            this.picAntiSpyware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAntiSpyware.Location = new System.Drawing.Point(0, 0);
            this.picAntiSpyware.Name = "picAntiSpyware";
            this.picAntiSpyware.Size = new System.Drawing.Size(140, 325);
            this.picAntiSpyware.TabIndex = 0;
            this.picAntiSpyware.TabStop = false;
            // 
            // pageFirewall
            // 
            this.pageFirewall.CaptionTitle = "Select Firewall";
            this.pageFirewall.Controls.Add(this.lblXPFirewallInstructions);
            this.pageFirewall.Controls.Add(this.chkUseXPFirewall);
            this.pageFirewall.Controls.Add(this.grdFirewall);
            this.pageFirewall.Controls.Add(this.pnlFirewall);
            this.pageFirewall.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pageFirewall.FullPage = false;
            this.pageFirewall.Location = new System.Drawing.Point(0, 0);
            this.pageFirewall.Name = "pageFirewall";
            this.pageFirewall.Selected = false;
            this.pageFirewall.Size = new System.Drawing.Size(632, 325);
            this.pageFirewall.SubTitle = "CalleLio requires either the Windows XP Firewall (if your operating system is " +
                "Windows XP), or one of the following Firewalls.";
            this.pageFirewall.TabIndex = 11;
            this.pageFirewall.Title = "Select Firewall";
            // 
            // lblXPFirewallInstructions
            // 
            this.lblXPFirewallInstructions.AutoSize = true;
            this.lblXPFirewallInstructions.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblXPFirewallInstructions.Location = new System.Drawing.Point(180, 17);
            this.lblXPFirewallInstructions.Name = "lblXPFirewallInstructions";
            this.lblXPFirewallInstructions.Size = new System.Drawing.Size(379, 14);
            this.lblXPFirewallInstructions.TabIndex = 7;
            this.lblXPFirewallInstructions.Text = "(Uncheck this option if you wish to use a third-party firewall from the list belo" +
                "w)";
            // 
            // chkUseXPFirewall
            // 
            this.chkUseXPFirewall.Enabled = false;
            this.chkUseXPFirewall.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkUseXPFirewall.Location = new System.Drawing.Point(160, 0);
            this.chkUseXPFirewall.Name = "chkUseXPFirewall";
            this.chkUseXPFirewall.Size = new System.Drawing.Size(244, 20);
            this.chkUseXPFirewall.TabIndex = 6;
            this.chkUseXPFirewall.Text = "Use Built-In Windows XP Firewall";
            // 
            // grdFirewall
            // 
            this.grdFirewall.DataSource = null;
            this.grdFirewall.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grdFirewall.Location = new System.Drawing.Point(140, 50);
            this.grdFirewall.Name = "grdFirewall";
            this.grdFirewall.SingleSelect = false;
            this.grdFirewall.Size = new System.Drawing.Size(492, 278);
            this.grdFirewall.TabIndex = 4;
            // 
            // pnlFirewall
            // 
            this.pnlFirewall.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFirewall.Controls.Add(this.picFirewall);
            this.pnlFirewall.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFirewall.Location = new System.Drawing.Point(0, 0);
            this.pnlFirewall.Name = "pnlFirewall";
            this.pnlFirewall.Size = new System.Drawing.Size(140, 325);
            this.pnlFirewall.TabIndex = 5;
            // 
            // picFirewall
            // 
            this.picFirewall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFirewall.Location = new System.Drawing.Point(0, 0);
            this.picFirewall.Name = "picFirewall";
            this.picFirewall.Size = new System.Drawing.Size(140, 325);
            this.picFirewall.TabIndex = 0;
            this.picFirewall.TabStop = false;
            // 
            // pageConfirmDownloads
            // 
            this.pageConfirmDownloads.CaptionTitle = "(Page Title)";
            this.pageConfirmDownloads.Controls.Add(this.pnlConfirmDownloads);
            this.pageConfirmDownloads.Controls.Add(this.txtConfirmDownloads);
            this.pageConfirmDownloads.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pageConfirmDownloads.FullPage = false;
            this.pageConfirmDownloads.Location = new System.Drawing.Point(0, 0);
            this.pageConfirmDownloads.Name = "pageConfirmDownloads";
            this.pageConfirmDownloads.Selected = false;
            this.pageConfirmDownloads.Size = new System.Drawing.Size(632, 325);
            this.pageConfirmDownloads.SubTitle = "The following tools have been selected for download and installation. Click \'Nex" +
                "t\' to begin.";
            this.pageConfirmDownloads.TabIndex = 7;
            // 
            // pnlConfirmDownloads
            // 
            this.pnlConfirmDownloads.BackColor = System.Drawing.SystemColors.Control;
            this.pnlConfirmDownloads.Controls.Add(this.picConfirmDownloads);
            this.pnlConfirmDownloads.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlConfirmDownloads.Location = new System.Drawing.Point(0, 0);
            this.pnlConfirmDownloads.Name = "pnlConfirmDownloads";
            this.pnlConfirmDownloads.Size = new System.Drawing.Size(140, 325);
            this.pnlConfirmDownloads.TabIndex = 4;
            // 
            // picConfirmDownloads
            // 
            this.picConfirmDownloads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picConfirmDownloads.Location = new System.Drawing.Point(0, 0);
            this.picConfirmDownloads.Name = "picConfirmDownloads";
            this.picConfirmDownloads.Size = new System.Drawing.Size(140, 325);
            this.picConfirmDownloads.TabIndex = 0;
            this.picConfirmDownloads.TabStop = false;
            // 
            // txtConfirmDownloads
            // 
            this.txtConfirmDownloads.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtConfirmDownloads.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtConfirmDownloads.Location = new System.Drawing.Point(140, 0);
            this.txtConfirmDownloads.Multiline = true;
            this.txtConfirmDownloads.Name = "txtConfirmDownloads";
            this.txtConfirmDownloads.ReadOnly = true;
            this.txtConfirmDownloads.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConfirmDownloads.Size = new System.Drawing.Size(492, 325);
            this.txtConfirmDownloads.TabIndex = 0;
            this.txtConfirmDownloads.Text = "None";
            // 
            // pageDownload
            // 
            this.pageDownload.CaptionTitle = "(Page Title)";
            this.pageDownload.Controls.Add(this.label13);
            this.pageDownload.Controls.Add(this.grpTotalProgress);
            this.pageDownload.Controls.Add(this.grpCurrentDownload);
            this.pageDownload.Controls.Add(this.pnlDownload);
            this.pageDownload.Controls.Add(this.label11);
            this.pageDownload.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pageDownload.FullPage = false;
            this.pageDownload.Location = new System.Drawing.Point(0, 0);
            this.pageDownload.Name = "pageDownload";
            this.pageDownload.Size = new System.Drawing.Size(632, 325);
            this.pageDownload.SubTitle = "Download Selections";
            this.pageDownload.TabIndex = 6;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkRed;
            this.label13.Location = new System.Drawing.Point(144, 8);
            this.label13.Name = "label13";
            this.label13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label13.Size = new System.Drawing.Size(132, 108);
            this.label13.TabIndex = 15;
            this.label13.Text = "The next screen confirms what did or did not download successfully. If you see th" +
                "en that there was a problem, click \'Back\' to go back to the confirm choices pag" +
                "e and then \'Next\' to try downloading again.";
            // 
            // grpTotalProgress
            // 
            this.grpTotalProgress.Controls.Add(this.lblTotalProgress);
            this.grpTotalProgress.Controls.Add(this.progressTotal);
            this.grpTotalProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTotalProgress.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpTotalProgress.Location = new System.Drawing.Point(288, 217);
            this.grpTotalProgress.Name = "grpTotalProgress";
            this.grpTotalProgress.Size = new System.Drawing.Size(336, 100);
            this.grpTotalProgress.TabIndex = 11;
            this.grpTotalProgress.TabStop = false;
            this.grpTotalProgress.Text = "Total Progress:";
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTotalProgress.Location = new System.Drawing.Point(10, 60);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new System.Drawing.Size(316, 23);
            this.lblTotalProgress.TabIndex = 9;
            this.lblTotalProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressTotal
            // 
            this.progressTotal.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.progressTotal.Location = new System.Drawing.Point(10, 26);
            this.progressTotal.Maximum = 10;
            this.progressTotal.Name = "progressTotal";
            this.progressTotal.Size = new System.Drawing.Size(316, 23);
            this.progressTotal.Step = 1;
            this.progressTotal.TabIndex = 3;
            // 
            // grpCurrentDownload
            // 
            this.grpCurrentDownload.Controls.Add(this.lblCurrentToolName);
            this.grpCurrentDownload.Controls.Add(this.lblCurrentToolProgress);
            this.grpCurrentDownload.Controls.Add(this.progressCurrentTool);
            this.grpCurrentDownload.Controls.Add(this.lblCurrentToolFileName);
            this.grpCurrentDownload.Controls.Add(this.btnCancelDownload);
            this.grpCurrentDownload.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCurrentDownload.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpCurrentDownload.Location = new System.Drawing.Point(288, 4);
            this.grpCurrentDownload.Name = "grpCurrentDownload";
            this.grpCurrentDownload.Size = new System.Drawing.Size(336, 192);
            this.grpCurrentDownload.TabIndex = 10;
            this.grpCurrentDownload.TabStop = false;
            this.grpCurrentDownload.Text = "Now Downloading:";
            // 
            // lblCurrentToolName
            // 
            this.lblCurrentToolName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCurrentToolName.Location = new System.Drawing.Point(10, 24);
            this.lblCurrentToolName.Name = "lblCurrentToolName";
            this.lblCurrentToolName.Size = new System.Drawing.Size(316, 23);
            this.lblCurrentToolName.TabIndex = 9;
            this.lblCurrentToolName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrentToolProgress
            // 
            this.lblCurrentToolProgress.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCurrentToolProgress.Location = new System.Drawing.Point(10, 116);
            this.lblCurrentToolProgress.Name = "lblCurrentToolProgress";
            this.lblCurrentToolProgress.Size = new System.Drawing.Size(316, 23);
            this.lblCurrentToolProgress.TabIndex = 7;
            this.lblCurrentToolProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressCurrentTool
            // 
            this.progressCurrentTool.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.progressCurrentTool.Location = new System.Drawing.Point(10, 87);
            this.progressCurrentTool.Name = "progressCurrentTool";
            this.progressCurrentTool.Size = new System.Drawing.Size(316, 23);
            this.progressCurrentTool.TabIndex = 4;
            // 
            // lblCurrentToolFileName
            // 
            this.lblCurrentToolFileName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCurrentToolFileName.Location = new System.Drawing.Point(10, 49);
            this.lblCurrentToolFileName.Name = "lblCurrentToolFileName";
            this.lblCurrentToolFileName.Size = new System.Drawing.Size(316, 23);
            this.lblCurrentToolFileName.TabIndex = 5;
            this.lblCurrentToolFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancelDownload.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancelDownload.Location = new System.Drawing.Point(251, 158);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.TabIndex = 8;
            this.btnCancelDownload.Text = "Cancel";
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            // 
            // pnlDownload
            // 
            this.pnlDownload.Controls.Add(this.picDownload);
            this.pnlDownload.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDownload.Location = new System.Drawing.Point(0, 0);
            this.pnlDownload.Name = "pnlDownload";
            this.pnlDownload.Size = new System.Drawing.Size(140, 325);
            this.pnlDownload.TabIndex = 6;
            // 
            // picDownload
            // 
            this.picDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDownload.Image = ((System.Drawing.Image)(resources.GetObject("picDownload.Image")));
            this.picDownload.Location = new System.Drawing.Point(0, 0);
            this.picDownload.Name = "picDownload";
            this.picDownload.Size = new System.Drawing.Size(140, 325);
            this.picDownload.TabIndex = 0;
            this.picDownload.TabStop = false;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkRed;
            this.label11.Location = new System.Drawing.Point(144, 144);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 36);
            this.label11.TabIndex = 13;
            this.label11.Text = "Proxy connections are not yet supported in this release.";
            // 
            // pageFinished
            // 
            this.pageFinished.CaptionTitle = "(Page Title)";
            this.pageFinished.Controls.Add(this.groupBox2);
            this.pageFinished.Controls.Add(this.groupBox1);
            this.pageFinished.Controls.Add(this.pnlFinished);
            this.pageFinished.FullPage = false;
            this.pageFinished.Location = new System.Drawing.Point(0, 0);
            this.pageFinished.Name = "pageFinished";
            this.pageFinished.Selected = false;
            this.pageFinished.Size = new System.Drawing.Size(632, 325);
            this.pageFinished.SubTitle = "If the Configuration Wizard downloaded any tools for you, they will be installed" +
                " when you click \'Finish\'. If any downloads failed, click \'Back\' to try again.";
            this.pageFinished.TabIndex = 9;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDownloadFailed);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(142, 174);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(486, 150);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "The following tool downloads failed.  Click \'Back\' to try again.";
            // 
            // txtDownloadFailed
            // 
            this.txtDownloadFailed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDownloadFailed.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtDownloadFailed.Location = new System.Drawing.Point(3, 18);
            this.txtDownloadFailed.Multiline = true;
            this.txtDownloadFailed.Name = "txtDownloadFailed";
            this.txtDownloadFailed.ReadOnly = true;
            this.txtDownloadFailed.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDownloadFailed.Size = new System.Drawing.Size(480, 129);
            this.txtDownloadFailed.TabIndex = 2;
            this.txtDownloadFailed.Text = "None (All downloads were successful)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtReadyToInstall);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(142, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(486, 152);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "The following tools are readied for install.";
            // 
            // txtReadyToInstall
            // 
            this.txtReadyToInstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReadyToInstall.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtReadyToInstall.Location = new System.Drawing.Point(3, 18);
            this.txtReadyToInstall.Multiline = true;
            this.txtReadyToInstall.Name = "txtReadyToInstall";
            this.txtReadyToInstall.ReadOnly = true;
            this.txtReadyToInstall.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReadyToInstall.Size = new System.Drawing.Size(480, 131);
            this.txtReadyToInstall.TabIndex = 2;
            this.txtReadyToInstall.Text = "None";
            // 
            // pnlFinished
            // 
            this.pnlFinished.Controls.Add(this.picFinished);
            this.pnlFinished.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFinished.Location = new System.Drawing.Point(0, 0);
            this.pnlFinished.Name = "pnlFinished";
            this.pnlFinished.Size = new System.Drawing.Size(140, 325);
            this.pnlFinished.TabIndex = 7;
            // 
            // picFinished
            // 
            this.picFinished.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFinished.Image = ((System.Drawing.Image)(resources.GetObject("picFinished.Image")));
            this.picFinished.Location = new System.Drawing.Point(0, 0);
            this.picFinished.Name = "picFinished";
            this.picFinished.Size = new System.Drawing.Size(140, 325);
            this.picFinished.TabIndex = 0;
            this.picFinished.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 454);
            this.ControlBox = false;
            this.Controls.Add(this.ctlWizard);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(640, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CalleLio Configuration Wizard";
            this.pageWelcome.ResumeLayout(false);
            this.pageRegister.ResumeLayout(false);
            this.pageMaintenanceStartTime.ResumeLayout(false);
            this.pnlMaintStartTimeRight.ResumeLayout(false);
            this.pnlMaintStartTimeLeft.ResumeLayout(false);
            this.pageAntiVirus.ResumeLayout(false);
            this.pnlAntiVirus.ResumeLayout(false);
            this.pageAntiSpyware.ResumeLayout(false);
            this.pnlAntiSpyware.ResumeLayout(false);
            this.pageFirewall.ResumeLayout(false);
            this.pnlFirewall.ResumeLayout(false);
            this.pageConfirmDownloads.ResumeLayout(false);
            this.pnlConfirmDownloads.ResumeLayout(false);
            this.pageDownload.ResumeLayout(false);
            this.grpTotalProgress.ResumeLayout(false);
            this.grpCurrentDownload.ResumeLayout(false);
            this.pnlDownload.ResumeLayout(false);
            this.pageFinished.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlFinished.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
