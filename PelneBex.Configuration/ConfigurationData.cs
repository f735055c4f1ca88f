/*
 * Holds every configuration setting as a plain property with no validation, and builds full paths
 * from the stored folder and file names. Data, log, update and tool-list locations are built under
 * the machine-wide common application data directory. Program, help and automation locations are
 * built from RootInstallPath and InstallPath. The path helpers chain through GetFullDataPath and
 * GetFullInstallPath, so changing either of those moves every path built on it. The message
 * helpers only format the tool-count limits as text for display.
 */
using System;

namespace PelneBex.Configuration
{
	/// <summary>
	/// Used to store Configuration Information
	/// </summary>
	public class ConfigurationData 
	{
		/// <summary>
		/// Backing fields. Strings stay null until set; ConfigurationAdapter.Load sets each one it
		/// reaches to the element text or string.Empty.
		/// </summary>
		String _DataPath;
		String _RootInstallPath;
		string _InstallPath;
		String _AutoUpdaterProgramName;
		
		String _ScheduleFileName;
		string _ScheduleBackupFileName;

		String _HelpFileName;
		String _EventLogName;
		String _EventLogSource ;
		String _ScheduleEditorProgramName;
		String _ServiceProgramName ;
		String _SetupCompleteProgramName;

		String _TrayProgramName;
		String _AutoInstallerProgramName;

		/// <summary>
		/// Stored as plain integers; nothing here limits them to 0–23 or 0–59.
		/// </summary>
		Int32 _MaintenanceStartHour ;
		Int32 _MaintenanceStartMinute;
		Boolean _ExpertMode;
		Boolean _ManualSchedule;
		String _UserName;	
		String _SupportedToolsFileName ;	
		String _InstalledToolsFileName ;
		String _logPath;
		String _UpdatesPath;
		/// <summary>
		/// DateTime.MinValue, the default, means no time is stored, and ConfigurationAdapter.Save
		/// leaves it out.
		/// </summary>
		DateTime _ResDateTime;
		String _AutomationPath ;
		String _ThirdPartyToInstallPath ;
		String _ThirdPartyInstalledPath ;	
		String _ScheduleTemplateFileName ;

		String _toDateLogName;
		String _recentLogName;
		string _registrationURL;

		/// <summary>
		/// The explicit false is the same as the type default; Save writes this flag only when it
		/// is true.
		/// </summary>
		Boolean _NewInstall = false ;

		/// <summary>
		/// Lower and upper limits that the message helpers below display. Nothing checks that a
		/// minimum is not above its maximum.
		/// </summary>
		Int32  _MinimumAntiVirusTools ;
		Int32  _MaximumAntiVirusTools ;

		Int32  _MinimumAntiSpywareTools ;
		Int32  _MaximumAntiSpywareTools ;

		Int32  _MinimumFirewallTools ;
		Int32  _MaximumFirewallTools ;

		Boolean _AskBeforeTransmittingErrors;
		String _WinXPNetworkHelpURL ;
		String _Win2KNetworkHelpURL ;
		String _SilentUpdaterBatch ;
		

		/// <summary>
		/// Set only by Load's fallback or by a caller, because ConfigurationAdapter.Save does not
		/// write it.
		/// </summary>
		String _WinXPFirewallRegKey;
		Boolean _UseXPFirewall;

		// Constructors
		public ConfigurationData()
		{
		}

		// Properties
		public string DataPath
		{ 
			get 
			{ 
				return _DataPath; 
			} 
			set 
			{
				_DataPath = value;
			}
		}

		public string RootInstallPath
		{ 
			get 
			{ 
				return _RootInstallPath; 
			} 
			set 
			{
				_RootInstallPath = value;
			}
		}

		public string InstallPath
		{ 
			get 
			{ 
				return _InstallPath; 
			} 
			set 
			{
				_InstallPath = value;
			}
		}
		public string AutomationPath
		{ 
			get 
			{ 
				return _AutomationPath; 
			} 
			set 
			{
				_AutomationPath = value;
			}
		}

		public string ThirdPartyToInstallPath
		{ 
			get 
			{ 
				return _ThirdPartyToInstallPath; 
			} 
			set 
			{
				_ThirdPartyToInstallPath = value;
			}
		}

		public string ThirdPartyInstalledPath
		{ 
			get 
			{ 
				return _ThirdPartyInstalledPath; 
			} 
			set 
			{
				_ThirdPartyInstalledPath = value;
			}
		}

		public string UpdatesPath
		{ 
			get 
			{ 
				return _UpdatesPath ; 
			} 
			set 
			{
				_UpdatesPath = value;
			}
		}

		public string ScheduleFileName
		{ 
			get 
			{ 
				return _ScheduleFileName ; 
			} 
			set 
			{
				_ScheduleFileName = value;
			}
		}

		public string ScheduleBackupFileName
		{ 
			get 
			{ 
				return _ScheduleBackupFileName ; 
			} 
			set 
			{
				_ScheduleBackupFileName = value;
			}
		}

		public string ScheduleTemplateFileName
		{ 
			get 
			{ 
				return _ScheduleTemplateFileName; 
			} 
			set 
			{
				_ScheduleTemplateFileName = value;
			}
		}
		public string HelpFileName
		{ 
			get 
			{ 
				return _HelpFileName ; 
			} 
			set 
			{
				_HelpFileName = value;
			}
		}

		public String EventLogName
		{ 
			get 
			{ 
				return _EventLogName ; 
			} 
			set 
			{
				_EventLogName = value;
			}
		}

		public string EventLogSource
		{ 
			get 
			{ 
				return _EventLogSource ; 
			} 
			set 
			{
				_EventLogSource = value;
			}
		}

		public string ScheduleEditorProgramName
		{ 
			get 
			{ 
				return _ScheduleEditorProgramName ; 
			} 
			set 
			{
				_ScheduleEditorProgramName = value;
			}
		}
		public string ServiceProgramName
		{ 
			get 
			{ 
				return _ServiceProgramName; 
			} 
			set 
			{
				_ServiceProgramName = value;
			}
		}
		
		
		public string TrayProgramName
		{ 
			get 
			{ 
				return _TrayProgramName; 
			} 
			set 
			{
				_TrayProgramName = value;
			}
		}
	
		public Int32 MaintenanceStartHour
		{ 
			get
			{
				return _MaintenanceStartHour ;
			} 
			set 
			{
				_MaintenanceStartHour = value;
			}
		}

		public Int32 MaintenanceStartMinute
		{ 
			get
			{
				return _MaintenanceStartMinute ;
			} 
			set 
			{
				_MaintenanceStartMinute = value;
			}
		}
	
		public Boolean ExpertMode
		{ 
			get
			{
				return _ExpertMode;
			} 
			set 
			{
				_ExpertMode = value;
			}
		}
		
		public Boolean ManualSchedule
		{ 
			get
			{
				return _ManualSchedule;
			} 
			set 
			{
				_ManualSchedule = value;
			}
		}
		
		public string UserName
		{ 
			get 
			{ 
				return _UserName ; 
			} 
			set 
			{
				_UserName = value;
			}
		}

		public string SupportedToolsFileName
		{ 
			get 
			{ 
				return _SupportedToolsFileName ; 
			} 
			set 
			{
				_SupportedToolsFileName = value;
			}
		}

		public string InstalledToolsFileName
		{ 
			get 
			{ 
				return _InstalledToolsFileName ; 
			} 
			set 
			{
				_InstalledToolsFileName = value;
			}

		}
		
		public DateTime ResDateTime
		{ 
			get
			{
				return _ResDateTime ;
			} 
			set 
			{
				_ResDateTime = value;
			}
		}

		public String AutoInstallerProgramName
		{ 
			get 
			{ 
				return _AutoInstallerProgramName; 
			} 
			set 
			{
				_AutoInstallerProgramName = value;
			}
		}
		
		public String LogPath
		{ 
			get 
			{ 
				return _logPath ; 
			} 
			set 
			{
				_logPath = value;
			}
		}

		public String ToDateLogName
		{ 
			get 
			{ 
				return _toDateLogName ; 
			} 
			set 
			{
				_toDateLogName = value;
			}
		}

		public String RecentLogName
		{ 
			get 
			{ 
				return _recentLogName ; 
			} 
			set 
			{
				_recentLogName = value;
			}
		}

		public string RegistrationURL
		{ 
			get 
			{ 
				return _registrationURL ; 
			} 
			set 
			{
				_registrationURL = value;
			}
		}

		public Boolean NewInstall
		{ 
			get
			{
				return _NewInstall ;
			} 
			set 
			{
				_NewInstall = value;
			}
		}

		/// <summary>
		/// Load turns a stored 0 into 1, so 0 cannot be kept through a save and reload.
		/// </summary>
		public Int32 MinimumAntiVirusTools
		{ 
			get
			{
				return _MinimumAntiVirusTools ;
			} 
			set 
			{
				_MinimumAntiVirusTools = value;
			}
		}

		public Int32 MaximumAntiVirusTools
		{ 
			get
			{
				return _MaximumAntiVirusTools ;
			} 
			set 
			{
				_MaximumAntiVirusTools = value;
			}
		}

		public Int32 MinimumAntiSpywareTools
		{ 
			get
			{
				return _MinimumAntiSpywareTools ;
			} 
			set 
			{
				_MinimumAntiSpywareTools = value;
			}
		}

		public Int32 MaximumAntiSpywareTools
		{ 
			get
			{
				return _MaximumAntiSpywareTools ;
			} 
			set 
			{
				_MaximumAntiSpywareTools = value;
			}
		}

		public Int32 MinimumFirewallTools
		{ 
			get
			{
				return _MinimumFirewallTools ;
			} 
			set 
			{
				_MinimumFirewallTools = value;
			}
		}

		public Int32 MaximumFirewallTools
		{ 
			get
			{
				return _MaximumFirewallTools ;
			} 
			set 
			{
				_MaximumFirewallTools = value;
			}
		}

		public Boolean AskBeforeTransmittingErrors
		{ 
			get
			{
				return _AskBeforeTransmittingErrors;
			} 
			set 
			{
				_AskBeforeTransmittingErrors = value;
			}
		}

		public string WinXPNetworkHelpURL
		{ 
			get 
			{ 
				return _WinXPNetworkHelpURL ; 
			} 
			set 
			{
				_WinXPNetworkHelpURL = value;
			}
		}

		public String Win2KNetworkHelpURL
		{ 
			get 
			{ 
				return _Win2KNetworkHelpURL ; 
			} 
			set 
			{
				_Win2KNetworkHelpURL = value;
			}
		}

		public string SilentUpdaterBatch
		{ 
			get 
			{ 
				return _SilentUpdaterBatch ; 
			} 
			set 
			{
				_SilentUpdaterBatch = value;
			}
		}
		public string AutoUpdaterProgramName
		{ 
			get 
			{ 
				return _AutoUpdaterProgramName ; 
			} 
			set 
			{
				_AutoUpdaterProgramName = value;
			}
		}

		public string SetupCompleteProgramName
		{ 
			get 
			{ 
				return _SetupCompleteProgramName ; 
			} 
			set 
			{
				_SetupCompleteProgramName = value;
			}
		}
		
		 

		public string WinXPFirewallRegKey
		{ 
			get 
			{ 
				return _WinXPFirewallRegKey ; 
			} 
			set 
			{
				_WinXPFirewallRegKey = value;
			}
		}
		
		public Boolean UseXPFirewall
		{ 
			get
			{
				return _UseXPFirewall;
			} 
			set 
			{
				_UseXPFirewall = value;
			}
		}

		// Functions
		public String GetFullLogPath()
		{
			// The log folder sits inside the data folder and ends with a separator. With DataPath
			// "Data" and LogPath "Logs" this gives "<common application data>\Data\Logs\".
			return (GetFullDataPath() + _logPath + @"\");
		}

		public String GetFullDataPath()
		{
			// Uses the common application data folder itself, not the fixed subfolder where
			// ConfigurationAdapter keeps Configuration.xml, so DataPath is relative to that common
			// root.
			string path  = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) ;
			// A null or empty DataPath gives the common folder followed by two separators, because
			// string concatenation treats null as empty.
			return (path + @"\" + _DataPath + @"\");
		}

		/// <summary>
		/// RootInstallPath is used as given, so it must be absolute for the result to be absolute.
		/// For example, "C:\Program Files" and "CalleLio" give "C:\Program Files\CalleLio\".
		/// </summary>
		public String GetFullInstallPath()
		{
			// Every program, help and automation path below is built on this result.
			return (_RootInstallPath + @"\" + _InstallPath + @"\");
		}

		public String GetFullAutomationPath()
		{
			// The automation folder is nested in the install folder: "C:\Program Files\App\" plus
			// "Automation" gives "C:\Program Files\App\Automation\".
			return (GetFullInstallPath() + _AutomationPath + @"\");
		}
		
		public String GetFullThirdPartyToInstallPath()
		{
			// Files waiting to be installed and updates both live under the data folder, not the
			// install folder.
			return (GetFullDataPath() + _ThirdPartyToInstallPath + @"\");
		}

		public String GetFullUpdatesPath()
		{
			return (GetFullDataPath() + _UpdatesPath + @"\");
		}

		public String GetFullRecentLogName()
		{
			// Appends the bare file name to the log folder. With DataPath "Data", LogPath "Logs"
			// and RecentLogName "recent.log", this yields "<common application
			// data>\Data\Logs\recent.log".
			return (GetFullLogPath() + _recentLogName);
		}
		public String GetFullToDateLogName()
		{
			return (GetFullLogPath() + _toDateLogName);
		}

		public String GetFullAutoInstallerProgramName()
		{
			// The auto-installer is looked up in the automation folder, while the other programs
			// below sit directly in the install folder.
			return (GetFullAutomationPath() + _AutoInstallerProgramName);
		}


		public String GetFullSupportedToolsFileName()
		{
			// Tool lists and schedule files are data files, so they resolve under the data folder.
			return (GetFullDataPath() + _SupportedToolsFileName);
		}

		public String GetFullInstalledToolsFileName()
		{
			return (GetFullDataPath() + _InstalledToolsFileName);
		}

		public String GetFullScheduleFileName()
		{
			return (GetFullDataPath() + _ScheduleFileName);
		}

		public String GetFullScheduleTemplateFileName()
		{
			return (GetFullDataPath() + _ScheduleTemplateFileName);
		}

		public String GetFullScheduleBackupFileName()
		{
			return (GetFullDataPath() + _ScheduleBackupFileName);
		}

		public string GetFullHelpFileName()
		{
			// The help file is found in the install folder, not the data folder.
			return (GetFullInstallPath() + _HelpFileName);
		}

		public string GetFullHelpFileNameForBrowser()
		{
			string fullHelpFileName = (GetFullInstallPath() + _HelpFileName);
			// Wraps the path in the mk:@MSITStore: form that Windows HTML Help uses to address a
			// page inside a compiled help file, here its Index.htm. For example, "C:\App\help.chm"
			// becomes "mk:@MSITStore:C:\App\help.chm::/Index.htm".
			return (@"mk:@MSITStore:" + fullHelpFileName + @"::/Index.htm");
		}

		public string GetFullScheduleEditorProgramName()
		{
			return (GetFullInstallPath() + _ScheduleEditorProgramName);
		}
		public string GetFullServiceProgramName()
		{
			return (GetFullInstallPath() + _ServiceProgramName);
		}
		
		public string GetFullTrayProgramName()
		{
			return (GetFullInstallPath() + _TrayProgramName);
		}

		public string GetFullAutoUpdaterProgramName()
		{
			return (GetFullInstallPath() + _AutoUpdaterProgramName);
		}

		public string GetFullSetupCompleteProgramName()
		{
			return (GetFullInstallPath() + _SetupCompleteProgramName);
		}


		// Messages to display

		public string GetAntiVirusMinMaxMessage(int numberInstalled)
		{
			// Placeholders 0, 1 and 2 take the minimum, the maximum and the caller's installed
			// count. With limits 1 and 1 and 2 installed, the text reads "from 1 to 1 … You
			// currently have 2".
			string retVal = string.Format("CalleLio requires from {0} to {1} supported third-party Anti-Virus tools to be installed. You currently have {2} supported Anti-Virus tools installed.", MinimumAntiVirusTools, MaximumAntiVirusTools, numberInstalled);
			return retVal;
		}

		public string GetAntiSpywareMinMaxMessage(int numberInstalled)
		{
			// Only the minimum is shown; MaximumAntiSpywareTools does not appear in this message.
			string retVal = string.Format("CalleLio requires at least {0} supported third-party Anti-Spyware tools to be installed. You currently have {1} supported Anti-Spyware tools installed.", MinimumAntiSpywareTools, numberInstalled);
			return retVal;
		}

		/// <summary>
		/// These helpers compare nothing; the caller decides when a count is out of range and only
		/// uses them to build the text.
		/// </summary>
		public string GetFirewallMinMaxMessage(int numberInstalled)
		{
			string retVal = string.Format("If not using the built-in Windows XP firewall, CalleLio requires from {0} to {1} supported third-party Firewall tools to be installed. You currently have {2} supported Firewall tools installed.", MinimumFirewallTools, MaximumFirewallTools, numberInstalled);
			return retVal;
		}


	}
}
