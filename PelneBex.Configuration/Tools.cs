/*
 * Builds and reads two XML files whose paths come from ConfigurationData: a supported-tools list
 * and an installed-tools list derived from it. FindInstalledTools resolves each supported exe's
 * directory from the registry, keeps those whose file exists and saves them as the installed file,
 * and FetchSupportedTools runs that scan before joining both files into a ToolCollection for one
 * category. Each public method logs its own exceptions and returns whatever it had built, so
 * callers get empty or partial results rather than errors.
 */
using System;
using System.IO;
using System.Xml;
using PelneBex.PelneBexException;
using PelneBex.Core;
using System.ServiceProcess;

namespace PelneBex.Configuration
{
	public enum ToolCategory
	{
		AntiVirus,
		AntiSpyware,
		DiskMaintenance,
		Firewall
	}

	public class Tools
	{
		/// <summary>
		/// Reads the revision attribute of the PelneBex root in the supported-tools file;
		/// on any failure it logs and returns DateTime.MinValue.
		/// </summary>
		public static DateTime GetSupportedToolsRevisionDate(ConfigurationData config)
		{
			// Stays DateTime.MinValue when the file, the root element or its revision attribute is
			// missing, or when the text is not a date, so MinValue tells callers that the read
			// failed.
			DateTime revisionDate = DateTime.MinValue;
			string fullFileName = string.Empty;
			string xpathRevision = string.Empty;
			try
			{
				fullFileName = config.GetFullSupportedToolsFileName();
				XmlDocument oDoc = new XmlDocument();
				oDoc.Load(fullFileName);
				xpathRevision = @"//PelneBex";
				XmlNode oNode = oDoc.SelectSingleNode(xpathRevision);
				revisionDate = Convert.ToDateTime(oNode.Attributes["revision"].InnerText);
			}
			catch(Exception ex)
			{
				System.Text.StringBuilder oMsg = new System.Text.StringBuilder();
				oMsg.Append("Supported Path: ");
				oMsg.Append(fullFileName);
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex, oMsg.ToString()), System.Diagnostics.EventLogEntryType.Error);
			}
			return revisionDate;
		}

		/// <summary>
		/// Rewrites the installed-tools file before reading it, so each call reflects the disk at
		/// that moment; returns an empty collection if either file fails to load, and a partial one
		/// if a tool entry throws part way through.
		/// </summary>
		public static ToolCollection FetchSupportedTools(ToolCategory category, ConfigurationData config)
		{
			// find installed tools first
			Tools.FindInstalledTools(config);
			// for each tool, check to see if it is installed
			ToolCollection toolCollection = new ToolCollection();
			string xpathBase = string.Empty;
			switch(category)
			{
				case ToolCategory.AntiVirus:
					xpathBase = @"//PelneBex/AntiVirus/Tool";
					break;
				case ToolCategory.AntiSpyware:
					xpathBase = @"//PelneBex/AntiSpyware/Tool";
					break;
				case ToolCategory.DiskMaintenance:
					xpathBase = @"//PelneBex/DiskMaintenance/Tool";
					break;
				case ToolCategory.Firewall:
					xpathBase = @"//PelneBex/Firewall/Tool";
					break;
			}
			string supportedFileName = string.Empty;
			string installedFileName = string.Empty;
			try
			{
				supportedFileName = config.GetFullSupportedToolsFileName();
				installedFileName = config.GetFullInstalledToolsFileName();

				XmlDocument supportedDoc = new XmlDocument();
				supportedDoc.Load(supportedFileName);
				XmlDocument installedDoc = new XmlDocument();
				installedDoc.Load(installedFileName);
				XmlNodeList toolNodeList = supportedDoc.SelectNodes(xpathBase);
				foreach(XmlNode toolNode in toolNodeList)
				{
					// Each Tool element needs Name, Setup with SetupFileName and DownloadLink, and
					// ActiveScanExe with Name, RegKeyToInstallDirectory and Description; a missing
					// child throws and ends the loop.
					XmlElement exeNode = (XmlElement)toolNode["ActiveScanExe"];
					Tool tool = new Tool();
					// categorize
					tool.ToolName = toolNode["Name"].InnerText;
					tool.Category = category;
					// get setup info
					XmlNode setupNode = toolNode["Setup"];
					tool.SetupFileName = setupNode["SetupFileName"].InnerText;
					tool.DownloadLink = setupNode["DownloadLink"].InnerText;
					if(setupNode["DownloadLink"].Attributes["autodownload"] != null)
					{
						// Only the exact lowercase text true enables auto-download; True or yes
						// give false.
						tool.CanAutoDownload = (setupNode["DownloadLink"].Attributes["autodownload"].InnerText == "true");
					}
					else
					{
						tool.CanAutoDownload = false;
					}
					// setup the exe info
					if(tool.ActiveScanExe == null)
					{
						tool.ActiveScanExe = new ActiveScanExe();
					}
					tool.ActiveScanExe.ExeName = exeNode["Name"].InnerText;
					tool.ActiveScanExe.RegKeyToInstallDirectory = exeNode["RegKeyToInstallDirectory"].InnerText;
					tool.ActiveScanExe.Description = exeNode["Description"].InnerText;

					// attempt to retrieve the installed node
					string xpathExeName = string.Format(@"//ActiveScanExe[Name='{0}']", tool.ActiveScanExe.ExeName);
					XmlNode installedNode = installedDoc.SelectSingleNode(xpathExeName);
					tool.IsInstalled = (installedNode != null);
					if(tool.IsInstalled)
					{
						tool.ActiveScanExe.InstalledDirectory = installedNode["InstalledDirectory"].InnerText;
					}
					// Installed tools start selected, and since this runs before Add hooks the
					// handler, the collection raises no event for it. The filter below keeps an
					// auto-download tool even when absent (unselected), keeps a local-only tool
					// only when installed (selected), and drops one that is neither.
					tool.IsSelected = tool.IsInstalled;
					// only add autodownload tools, and local tools that are installed
					if(tool.CanAutoDownload || (!tool.CanAutoDownload && tool.IsInstalled))
					{
						toolCollection.Add(tool);
					}
				}
			}
			catch(Exception ex)
			{
				System.Text.StringBuilder oMsg = new System.Text.StringBuilder();
				oMsg.Append("Supported Path: ");
				oMsg.Append(supportedFileName);
				oMsg.Append(Environment.NewLine);
				oMsg.Append("Installed Path: ");
				oMsg.Append(installedFileName);
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex, oMsg.ToString()), System.Diagnostics.EventLogEntryType.Error);
			}
			return toolCollection;
		}

		public static ResidentBase[] FetchResidentTools(ConfigurationData config)
		{
			// Starts as an empty array, so a failure before the node query returns zero residents
			// rather than null.
			ResidentBase[] residents = new ResidentBase[]{};
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(config.GetFullInstalledToolsFileName());
				XmlNodeList residentNodes = doc.SelectNodes(@"//PelneBex/AntiVirus/ResidentExes/ResidentExe");
				// Sized from the node count up front; if an entry throws, that slot and every
				// later one stay null, so callers may see null elements.
				residents = new ResidentBase[residentNodes.Count];
				for(int i=0; i<residentNodes.Count; i++)
				{
					XmlNode residentNode = residentNodes[i];
					string residentName = residentNode["Name"].InnerText;
					string installedDir = residentNode["InstalledDirectory"].InnerText;
					string arguments = string.Empty;
					if(residentNode.SelectSingleNode("Arguments") != null)
					{
						arguments = residentNode["Arguments"].InnerText;
					}
					// Only AntiVirus residents are read. A type of exactly executable yields a
					// ResidentExecutable built from the install directory; any other value yields
					// a ResidentService, which needs a ServiceName child, and a missing type
					// attribute throws.
					if(residentNode.Attributes["type"].InnerText == "executable")
					{
						ResidentExecutable newResident = new ResidentExecutable(residentName, arguments, installedDir);
						residents[i] = newResident;
					}
					else
					{
						string serviceName = residentNode["ServiceName"].InnerText;
						ResidentService newResident = new ResidentService(residentName, arguments, serviceName);
						residents[i] = newResident;
					}
				}
			}
			catch(Exception ex)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}
			return residents;
		}

		/// <summary>
		/// Builds a new document on each call and overwrites the installed-tools file, so tools no
		/// longer found disappear from it. Only AntiVirus, AntiSpyware and Firewall are scanned,
		/// and nothing is saved if loading or building throws here.
		/// </summary>
		public static void FindInstalledTools(ConfigurationData config)
		{
			try
			{
				XmlDocument supportedDoc = new XmlDocument();
				supportedDoc.Load(config.GetFullSupportedToolsFileName());
				XmlNodeList supportedAV = supportedDoc.SelectNodes(@"//PelneBex/AntiVirus/Tool");
				XmlNodeList supportedAS = supportedDoc.SelectNodes(@"//PelneBex/AntiSpyware/Tool");
				XmlNodeList supportedFirewall = supportedDoc.SelectNodes(@"//PelneBex/Firewall/Tool");
				XmlDocument installedDoc = new XmlDocument();
				// add document root node
				installedDoc.AppendChild(installedDoc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
				// add CA node
				XmlElement caNode = installedDoc.CreateElement("PelneBex");
				installedDoc.AppendChild(caNode);
				// add AV node
				XmlElement avNode = installedDoc.CreateElement("AntiVirus");
				caNode.AppendChild(avNode);
				Tools.ProcessTools(supportedAV, avNode, installedDoc);
				// add AS node
				XmlElement asNode = installedDoc.CreateElement("AntiSpyware");
				caNode.AppendChild(asNode);
				Tools.ProcessTools(supportedAS, asNode, installedDoc);
				// add Firewall node
				XmlElement firewallNode = installedDoc.CreateElement("Firewall");
				caNode.AppendChild(firewallNode);
				Tools.ProcessTools(supportedFirewall, firewallNode, installedDoc);
				installedDoc.Save(config.GetFullInstalledToolsFileName());
			}
			catch(Exception ex)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}
		}

		private static void ProcessTools(XmlNodeList supportedTools, XmlElement installedNode, XmlDocument installedDoc)
		{
			try
			{
				// An exception here skips the rest of this category's tools, while the caller
				// still goes on to the next category.
				foreach(XmlNode toolNode in supportedTools)
				{
					// Residents and the update exe are looked at only when the active-scan exe is
					// found. The category element then gets, for each installed tool, its
					// ActiveScanExe, an optional ResidentExes group and an optional UpdateExe as
					// siblings, which is the layout FetchResidentTools queries.
					if(Tools.CopyExeNodeIfInstalled(toolNode["ActiveScanExe"], installedNode, installedDoc))
					{
						// now process the resident exes
						XmlElement residentExesNode = (XmlElement)installedNode.AppendChild(installedDoc.CreateElement("ResidentExes"));
						XmlNodeList residentNodes = toolNode.SelectNodes(@"ResidentExes/ResidentExe");
						foreach(XmlElement exeNode in residentNodes)
						{
							Tools.CopyExeNodeIfInstalled(exeNode, residentExesNode, installedDoc);
						}
						// only add the ResidentExes element if it has been populated
						if(!residentExesNode.HasChildNodes)
						{
							installedNode.RemoveChild(residentExesNode);
						}
						// finally, process the update exe
						Tools.CopyExeNodeIfInstalled(toolNode["UpdateExe"], installedNode, installedDoc);
					}
				}
			}
			catch(Exception ex)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}
		}

		private static bool CopyExeNodeIfInstalled(XmlElement exeNode, XmlElement installedNode, XmlDocument installedDoc)
		{
			bool isInstalled = false;
			try
			{
				if(exeNode != null)
				{
					string exeName = exeNode["Name"].InnerText;
					string installDir = Tools.FetchInstallDir(exeNode);
					// Plain concatenation relies on FetchInstallDir ending the directory with a
					// backslash; with an empty directory, only the bare exe name is checked.
					if(File.Exists(installDir + exeName))
					{
						isInstalled = true;
						// Edits the supported document's element in place: it needs an existing
						// InstalledDirectory child, and RegKeyToInstallDirectory is dropped before
						// ImportNode deep-copies the element into the installed document.
						exeNode["InstalledDirectory"].InnerText = installDir;
						exeNode.RemoveChild(exeNode["RegKeyToInstallDirectory"]);
						installedNode.AppendChild(installedDoc.ImportNode(exeNode, true));
					}
				}
			}
			catch(Exception ex)
			{
				string exeNodeXml = string.Empty;
				if(exeNode != null)
					exeNodeXml = exeNode.OuterXml + Environment.NewLine;
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}
			return isInstalled;
		}

		private static string FetchInstallDir(System.Xml.XmlElement exeNode)
		{
			string installDir = string.Empty;
			string exeName = string.Empty;
			string registryValue = string.Empty;
			try
			{
				exeName = exeNode["Name"].InnerText;
				registryValue = Utility.GetRegistryKeyStringValue(exeNode["RegKeyToInstallDirectory"].InnerText);
				if(registryValue != string.Empty)
				{
					// sometimes the executable name is appended to the registry value, remove it here
					registryValue = StripExeNameFromEnd(registryValue.ToLower(), exeName.ToLower());
					// A value of C:\Program Files\AV\Scan.exe with exe name Scan.exe is stripped
					// to c:\program files\av\, which already ends in a backslash; a value of C:\AV
					// becomes c:\av\. The returned path is therefore lowercase.
					if(!registryValue.EndsWith(@"\"))
						registryValue = registryValue + @"\";
					installDir = registryValue;
				}
			}
			catch(Exception ex)
			{
				string exceptionExtra = string.Format("ExeName: {0}{1}InstallDir: {2}", exeName, Environment.NewLine, registryValue);
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex, exceptionExtra), System.Diagnostics.EventLogEntryType.Error);
			}
			return installDir;
		}

		private static string StripExeNameFromEnd(string fullString, string exeName)
		{
			string strippedString = fullString;
			try
			{
				// Cuts at the first occurrence of the name anywhere in the string, not only at the
				// end; both inputs arrive lowercased, so the match ignores case, and with no match
				// the string comes back unchanged.
				int exeIndex = fullString.IndexOf(exeName);
				if(exeIndex >= 0)
					strippedString = fullString.Substring(0, exeIndex);
			}
			catch(Exception ex)
			{
				string exceptionExtra = string.Format("fullString: {0}{1}exeName: {2}", fullString, Environment.NewLine, exeName);
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex, exceptionExtra), System.Diagnostics.EventLogEntryType.Error);
			}
			return strippedString;
		}
	}
}
