/*
 * Reads and writes the application's settings as a single XML file, Configuration.xml, kept in a
 * fixed folder under the machine-wide common application data directory. Load parses the one
 * Setting element into a new ConfigurationData. Absent elements become empty strings, zero, false
 * or DateTime.MinValue, and a few settings then get fallback values. Save copies the old file
 * aside and then rebuilds the whole document from a ConfigurationData. The two methods share only
 * the folder from GetDataPath and the element names, so a new setting has to be added to both
 * under the same name to survive a save and reload.
 */
using System;
using System.IO;
using System.Xml;
using PelneBex.PelneBexException;

namespace PelneBex.Configuration
{
	/// <summary> 
	///  This class is used to read and write from the Configuration.xml file
	/// </summary>
	public class ConfigurationAdapter : IDisposable
	{
		public ConfigurationAdapter()
		{
		}


		/// <summary>
		/// A missing element reads as false. Present text goes through Convert.ToBoolean, which
		/// accepts "True" or "False" in any case and throws FormatException on anything else,
		/// including an empty element.
		/// </summary>
		private static bool GetBooleanFromNode(XmlNode node)
		{
			if (node != null)
				return Convert.ToBoolean(node.InnerText);
			else
				return false;
		}

		/// <summary>
		/// A missing element reads as 0. Present text must parse as a 32-bit integer, so an empty
		/// element or text such as "1.5" throws and ends Load early.
		/// </summary>
		private static int GetIntFromNode(XmlNode node)
		{
			if (node != null)
				return Convert.ToInt32(node.InnerText);
			else
				return 0;
		}

		/// <summary>
		/// Returns string.Empty rather than null for a missing element, which the empty-string
		/// fallback checks in Load and the skip test in AppendSettingChild rely on.
		/// </summary>
		private static string GetStringFromNode(XmlNode node)
		{
			if (node != null)
				return node.InnerText;
			else
				return string.Empty ;
		}

		/// <summary>
		/// A missing element gives DateTime.MinValue, the value Save treats as unset. Present text
		/// is parsed with Convert.ToDateTime in the current culture.
		/// </summary>
		private static DateTime GetDateTimeFromNode(XmlNode node)
		{
			if (node != null)
				return Convert.ToDateTime(node.InnerText);
			else
				return DateTime.MinValue;
		}


		/// <summary>
		/// The result ends with a separator, so a bare file name can be appended to it.
		/// </summary>
		private static string GetDataPath()
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PelneBex\CalleLio\";
			return path;
		}

		/// <summary> *
		/// Opens XML File and returns data using the Configuration.xml file
		/// </summary>
		/// <returns>Returns a ConfigurationData object containing the loaded data</returns>
		public static ConfigurationData Load()
		{
			string configFile = "Configuration.xml";
			string dataPath = GetDataPath();

			ConfigurationData configurationData = new ConfigurationData();
			XmlDocument doc = new XmlDocument();
			// Setting XmlResolver to null stops the loader from fetching external DTDs or entities
			// that the file refers to.
			doc.XmlResolver = null;

			// Any exception in this block is logged and the partly filled object is still
			// returned: a missing file, malformed XML, a missing Setting element or an unparseable
			// value. Fields after the failing line keep their type defaults (null, 0, false), and
			// the fallbacks further down are not applied.
			try 
			{
				doc.Load(dataPath + configFile);

				string settingPath = "//PelneBex/ConfigurationSettings/Setting" ;

				// SelectSingleNode returns the first match only, so any further Setting elements
				// are ignored. If there is none this is null, and the first indexer below throws,
				// which ends the load.
				XmlNode xmlNode = doc.SelectSingleNode(settingPath);

				configurationData.UserName = GetStringFromNode(xmlNode["UserName"]);
				configurationData.DataPath = GetStringFromNode(xmlNode["DataPath"]);
				configurationData.InstallPath = GetStringFromNode(xmlNode["InstallPath"]);
				configurationData.RootInstallPath = GetStringFromNode(xmlNode["RootInstallPath"]);
				configurationData.AutomationPath = GetStringFromNode(xmlNode["AutomationPath"]);

				configurationData.ThirdPartyInstalledPath = GetStringFromNode(xmlNode["ThirdPartyInstalledPath"]);
				configurationData.ThirdPartyToInstallPath = GetStringFromNode(xmlNode["ThirdPartyToInstallPath"]);
				configurationData.UpdatesPath = GetStringFromNode(xmlNode["UpdatesPath"]);
				configurationData.LogPath = GetStringFromNode(xmlNode["LogPath"]);

				configurationData.ScheduleFileName= GetStringFromNode(xmlNode["ScheduleFileName"]);
				configurationData.ScheduleBackupFileName = GetStringFromNode(xmlNode["ScheduleBackupFileName"]);
				configurationData.ScheduleTemplateFileName = GetStringFromNode(xmlNode["ScheduleTemplateFileName"]);
				configurationData.HelpFileName = GetStringFromNode(xmlNode["HelpFileName"]);
				configurationData.EventLogName= GetStringFromNode(xmlNode["EventLogName"]);
				configurationData.EventLogSource = GetStringFromNode(xmlNode["EventLogSource"]);
				configurationData.ScheduleEditorProgramName = GetStringFromNode(xmlNode["ScheduleEditorProgramName"]);
				configurationData.ServiceProgramName = GetStringFromNode(xmlNode["ServiceProgramName"]);
				configurationData.TrayProgramName = GetStringFromNode(xmlNode["TrayProgramName"]);
				configurationData.AutoInstallerProgramName = GetStringFromNode(xmlNode["AutoInstallerProgramName"]);
				configurationData.SetupCompleteProgramName = GetStringFromNode(xmlNode["SetupCompleteProgramName"]);
				configurationData.SilentUpdaterBatch = GetStringFromNode(xmlNode["SilentUpdaterBatch"]);
				configurationData.ToDateLogName = GetStringFromNode(xmlNode["ToDateLogName"]);
				configurationData.RecentLogName= GetStringFromNode(xmlNode["RecentLogName"]);

				// No range check is made, so an hour of 25 or a minute of 90 is kept exactly as
				// read.
				configurationData.MaintenanceStartMinute = GetIntFromNode(xmlNode["MaintenanceStartMinute"]);
				configurationData.MaintenanceStartHour = GetIntFromNode(xmlNode["MaintenanceStartHour"]);

				configurationData.ExpertMode = GetBooleanFromNode(xmlNode["ExpertMode"]);
				configurationData.ManualSchedule = GetBooleanFromNode(xmlNode["ManualSchedule"]);

				configurationData.SupportedToolsFileName = GetStringFromNode(xmlNode["SupportedToolsFileName"]);
				configurationData.InstalledToolsFileName = GetStringFromNode(xmlNode["InstalledToolsFileName"]);

				configurationData.ResDateTime = GetDateTimeFromNode(xmlNode["ResDateTime"]);

				configurationData.RegistrationURL = GetStringFromNode(xmlNode["RegistrationURL"]);
				configurationData.NewInstall = GetBooleanFromNode(xmlNode["NewInstall"]);
				configurationData.AskBeforeTransmittingErrors = GetBooleanFromNode(xmlNode["AskBeforeTransmittingErrors"]);
				configurationData.WinXPNetworkHelpURL = GetStringFromNode(xmlNode["WinXPNetworkHelpURL"]);
				configurationData.Win2KNetworkHelpURL = GetStringFromNode(xmlNode["Win2KNetworkHelpURL"]);

				configurationData.MinimumAntiVirusTools = GetIntFromNode(xmlNode["MinimumAntiVirusTools"]);
				// Zero doubles as "absent" here, so an explicit 0 can't be kept: Save writes a
				// MinimumAntiVirusTools of 0 as "0", and the next load turns it into 1.
				if (configurationData.MinimumAntiVirusTools == 0)
					configurationData.MinimumAntiVirusTools = 1;   // Set 1 as default for backwards compatibility.

				configurationData.MaximumAntiVirusTools = GetIntFromNode(xmlNode["MaximumAntiVirusTools"]);
				if (configurationData.MaximumAntiVirusTools == 0)
					configurationData.MaximumAntiVirusTools = 1;	// Set 1 as default for backwards compatibility.

				configurationData.MinimumAntiSpywareTools = GetIntFromNode(xmlNode["MinimumAntiSpywareTools"]);
				if (configurationData.MinimumAntiSpywareTools == 0)
					configurationData.MinimumAntiSpywareTools = 2;   // Set 2 as default for backwards compatibility.

				// With this fallback, a file without the element allows up to 99 anti-spyware
				// tools.
				configurationData.MaximumAntiSpywareTools = GetIntFromNode(xmlNode["MaximumAntiSpywareTools"]);
				if (configurationData.MaximumAntiSpywareTools == 0)
					configurationData.MaximumAntiSpywareTools = 99;  // Set 99 as default for backwards compatibility.

				configurationData.AutoUpdaterProgramName = GetStringFromNode(xmlNode["AutoUpdaterProgramName"]);
				// The empty-string test works because GetStringFromNode returns string.Empty, not
				// null, for a missing element.
				if (configurationData.AutoUpdaterProgramName == string.Empty)
					configurationData.AutoUpdaterProgramName = "CalleLio.Updater.exe";   // Set 'CalleLio.Updater.exe' as default for backwards compatibility.

				configurationData.MinimumFirewallTools = GetIntFromNode(xmlNode["MinimumFirewallTools"]);
				if (configurationData.MinimumFirewallTools == 0)
					configurationData.MinimumFirewallTools = 1;   // Set 1 as default for backwards compatibility.

				configurationData.MaximumFirewallTools = GetIntFromNode(xmlNode["MaximumFirewallTools"]);
				if (configurationData.MaximumFirewallTools == 0)
					configurationData.MaximumFirewallTools = 1;	// Set 1 as default for backwards compatibility.

				configurationData.WinXPFirewallRegKey = GetStringFromNode(xmlNode["WinXPFirewallRegKey"]);
				// Save writes no WinXPFirewallRegKey element, so after a save and reload this
				// fallback registry path is the value used.
				if (configurationData.WinXPFirewallRegKey == string.Empty)
					configurationData.WinXPFirewallRegKey = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\StandardProfile\EnableFirewall"; 

				configurationData.UseXPFirewall = GetBooleanFromNode(xmlNode["UseXPFirewall"]);
			}
			catch (Exception e)
			{
				// The error is only logged. Callers get no sign that loading failed beyond the
				// default values in the returned object.
				string errorMessage = ErrorFormatter.FormatException(e);
				EventLogger.LogEvent(errorMessage, System.Diagnostics.EventLogEntryType.Error);
			}

		return configurationData;
		}

		/// <summary>
		/// An empty value produces no element at all, which Load reads back as string.Empty, so
		/// empty and missing are the same on disk.
		/// </summary>
		private static void AppendSettingChild(XmlDocument doc, XmlNode parentNode, string childNodeName, string childNodeValue)
		{
			if (childNodeValue != string.Empty)
			{
				XmlElement child = doc.CreateElement(childNodeName);
				child.InnerText = childNodeValue;
				parentNode.AppendChild(child);
			}
		}

		/// <summary> 
		/// Saves the Configuration.XML file with the contents of the row structure
		/// </summary>
		public static bool Save(ConfigurationData row)
		{

			// Only checks that the folder exists and never creates it. When the folder is missing,
			// Save returns false and writes nothing.
			string dataPath = GetDataPath();

			string configFile = "Configuration.xml";
			string configFileBak = "Configuration.bak";

			if (Directory.Exists(dataPath))
			{
				// Keeps the previous file as Configuration.bak before overwriting it, when there is one.
				if (File.Exists(dataPath + @"\" + configFile))
					File.Copy(dataPath + @"\" + configFile, dataPath + @"\" + configFileBak, true);

				XmlDocument doc = new XmlDocument();
        
				// Adds the XML declaration; it must be appended before the root element so that it
				// comes first in the document.
				doc.AppendChild(doc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
				// The element names must match the path Load selects,
				// PelneBex/ConfigurationSettings/Setting, or the saved file will not load.
				XmlElement root = doc.CreateElement("PelneBex");
				doc.AppendChild(root);

				XmlElement  rootChild = doc.CreateElement("ConfigurationSettings");
				root.AppendChild(rootChild);

				XmlElement  setting = doc.CreateElement("Setting");
				rootChild.AppendChild(setting);

				// The elements are written in a different order from the one Load reads them in.
				// This is harmless because Load looks each one up by name.
				AppendSettingChild(doc, setting, "UserName", row.UserName);
				AppendSettingChild(doc, setting, "RootInstallPath", row.RootInstallPath);
				AppendSettingChild(doc, setting, "DataPath", row.DataPath) ;
				AppendSettingChild(doc, setting, "InstallPath", row.InstallPath);
				AppendSettingChild(doc, setting, "AutomationPath", row.AutomationPath);

				AppendSettingChild(doc, setting, "ThirdPartyToInstallPath", row.ThirdPartyToInstallPath);
				AppendSettingChild(doc, setting, "ThirdPartyInstalledPath", row.ThirdPartyInstalledPath);
				AppendSettingChild(doc, setting, "UpdatesPath", row.UpdatesPath);
				AppendSettingChild(doc, setting, "LogPath", row.LogPath);

				AppendSettingChild(doc, setting, "HelpFileName", row.HelpFileName);
				AppendSettingChild(doc, setting, "ScheduleFileName", row.ScheduleFileName);
				AppendSettingChild(doc, setting, "ScheduleBackupFileName", row.ScheduleBackupFileName);
				AppendSettingChild(doc, setting, "ScheduleTemplateFileName", row.ScheduleTemplateFileName);
				AppendSettingChild(doc, setting, "EventLogName", row.EventLogName);
				AppendSettingChild(doc, setting, "EventLogSource", row.EventLogSource);	
				AppendSettingChild(doc, setting, "ScheduleEditorProgramName", row.ScheduleEditorProgramName);
				AppendSettingChild(doc, setting, "ServiceProgramName", row.ServiceProgramName);
				AppendSettingChild(doc, setting, "TrayProgramName", row.TrayProgramName);
				AppendSettingChild(doc, setting, "AutoInstallerProgramName", row.AutoInstallerProgramName);
				AppendSettingChild(doc, setting, "AutoUpdaterProgramName", row.AutoUpdaterProgramName);
				AppendSettingChild(doc, setting, "SilentUpdaterBatch", row.SilentUpdaterBatch);
				AppendSettingChild(doc, setting, "SetupCompleteProgramName", row.SetupCompleteProgramName);
 				AppendSettingChild(doc, setting, "ToDateLogName", row.ToDateLogName);
				AppendSettingChild(doc, setting, "RecentLogName", row.RecentLogName);

				AppendSettingChild(doc, setting, "MaintenanceStartHour", row.MaintenanceStartHour.ToString());
				AppendSettingChild(doc, setting, "MaintenanceStartMinute", row.MaintenanceStartMinute.ToString());

				// A false flag is left out entirely, since a missing element already reads back as
				// false.
				if (row.ExpertMode) 
					AppendSettingChild(doc, setting, "ExpertMode", row.ExpertMode.ToString());

				if (row.ManualSchedule) 
					AppendSettingChild(doc, setting, "ManualSchedule", row.ManualSchedule.ToString());

				if (row.NewInstall) 
					AppendSettingChild(doc, setting, "NewInstall" , row.NewInstall.ToString());

				if (row.AskBeforeTransmittingErrors) 
					AppendSettingChild(doc, setting, "AskBeforeTransmittingErrors" , row.AskBeforeTransmittingErrors.ToString());

				AppendSettingChild(doc, setting, "SupportedToolsFileName", row.SupportedToolsFileName);
				AppendSettingChild(doc, setting, "InstalledToolsFileName", row.InstalledToolsFileName);

				// DateTime.MinValue marks an unset time and is not written. Other values use the
				// current culture's "F" full date/time pattern, which Load has to parse back in a
				// matching culture.
				if (row.ResDateTime != DateTime.MinValue)
					AppendSettingChild(doc, setting, "ResDateTime" , row.ResDateTime.ToString("F"));

				AppendSettingChild(doc, setting, "RegistrationURL", row.RegistrationURL);
				AppendSettingChild(doc, setting, "WinXPNetworkHelpURL", row.WinXPNetworkHelpURL);
				AppendSettingChild(doc, setting, "Win2KNetworkHelpURL", row.Win2KNetworkHelpURL);

				// Counts are written even when zero, because their text is never empty. A zero
				// count then reloads as its fallback in Load: for example, MaximumAntiSpywareTools
				// 0 comes back as 99.
				AppendSettingChild(doc, setting, "MinimumAntiVirusTools" , row.MinimumAntiVirusTools.ToString());
				AppendSettingChild(doc, setting, "MaximumAntiVirusTools" , row.MaximumAntiVirusTools.ToString());
				AppendSettingChild(doc, setting, "MinimumAntiSpywareTools" , row.MinimumAntiSpywareTools.ToString());
				AppendSettingChild(doc, setting, "MaximumAntiSpywareTools" , row.MaximumAntiSpywareTools.ToString());
				AppendSettingChild(doc, setting, "MinimumFirewallTools" , row.MinimumFirewallTools.ToString());
				AppendSettingChild(doc, setting, "MaximumFirewallTools" , row.MaximumFirewallTools.ToString());

				// Unlike the other flags, this one is written as "True" or "False" in both cases,
				// so the element is always present.
				AppendSettingChild(doc, setting, "UseXPFirewall" , row.UseXPFirewall.ToString());
				
				// Exceptions from File.Copy above or from this write are not caught here and reach
				// the caller. True is returned only after the write completes.
				doc.Save(dataPath + @"\" + configFile);

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Implement IDisposable.
		/// Do not make this method virtual.
		/// A derived class should not be able to override this method.
		/// </summary>
		public void Dispose()
		{
		}

	}
}
