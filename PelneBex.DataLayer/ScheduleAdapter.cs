/*
 * Reads and writes a schedule of events kept as XML under PelneBex/ScheduledEvents/Event, moving
 * it between the file and a typed ScheduleDataSet. Select parses each Event into one Schedule row,
 * and the Get*FromNode helpers turn missing elements into defaults. Update writes the table back
 * the other way and leaves out empty strings, false flags and zero wait values, so a later Select
 * reads them back as the same defaults. Both the reading and the writing go through
 * _scheduleFileName. Update first copies the current file to the backup path, then replaces the
 * file completely.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Data;
using System.IO;
using System.Diagnostics;
using PelneBex.PelneBexException;

namespace PelneBex.DataLayer
{
	public class ScheduleAdapter : IDisposable
	{
		/// <summary>
		/// Each read loads this path afresh, and Update rewrites it in full. The backup path is
		/// written only by Update, just before the save.
		/// </summary>
		protected string _scheduleFileName;
		protected string _scheduleBackupFileName;

		public ScheduleAdapter(string scheduleFileName, string scheduleBackupFileName)
		{
			_scheduleFileName = scheduleFileName;
			_scheduleBackupFileName = scheduleBackupFileName;
		}

		/// <summary>
		/// Changing the file name moves later reads and writes to another file. The backup path
		/// stays fixed for the life of the object.
		/// </summary>
		public string ScheduleFileName
		{
			get { return _scheduleFileName; }
			set { _scheduleFileName = value; }
		}
	
		public ScheduleDataSet Select()
		{
			// Each Event element under PelneBex/ScheduledEvents becomes one row, in document
			// order.
			return RetrieveDataSet("//PelneBex/ScheduledEvents/Event");
		}

		/// <summary>
		/// A missing element gives false. Convert.ToBoolean accepts "True"/"False" in any case,
		/// which matches what Update writes with bool.ToString(). Any other text throws
		/// FormatException.
		/// </summary>
		private bool GetBooleanFromNode(XmlNode node)
		{
			bool booleanValue = false;

			if (node != null)
			{
				booleanValue = Convert.ToBoolean(node.InnerText);
			}

			return booleanValue;
		}

		/// <summary>
		/// A missing element gives 0. Text that is not a number throws FormatException, and a value
		/// outside the int range throws OverflowException.
		/// </summary>
		private int GetIntFromNode(XmlNode node)
		{
			int integerValue = 0;

			if (node != null)
			{
				integerValue = Convert.ToInt32(node.InnerText);
			}

			return integerValue;
		}

		private string GetStringFromNode(XmlNode node)
		{
			string stringValue = String.Empty;

			if (node != null)
			{
				stringValue = node.InnerText;
			}

			return stringValue;
		}

		/// <summary>
		/// Only the first Event in the document is used. Its hour and minutes are added to
		/// DateTime.MinValue and formatted as a 12-hour time. For example, ExecuteHour 14 and
		/// ExecuteMinutes 5 give "02:05 PM", and an hour of 25 shows as "01:00 AM". A missing file
		/// gives an empty string. Any exception, including one from a document with no Event, is
		/// logged and also gives an empty string.
		/// </summary>
		public string GetFirstEventStartTime()
		{
			string restartTime = string.Empty;
			try
			{
				if (File.Exists(_scheduleFileName))
				{
					// Retrieve events from XML file
					XmlDocument docEvents = new XmlDocument();
					docEvents.Load(_scheduleFileName);
					XmlNode node = docEvents.SelectSingleNode("//PelneBex/ScheduledEvents/Event");

					DateTime myDateTime = DateTime.MinValue;

					myDateTime = myDateTime.AddHours(GetIntFromNode(node["ExecuteHour"]));
					myDateTime = myDateTime.AddMinutes(GetIntFromNode(node["ExecuteMinutes"]));

					restartTime = myDateTime.ToString("hh:mm tt");
				}
			}
			catch(Exception ex)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}

			return restartTime;
		}
		
		/// <summary>
		/// A missing file gives an empty dataset. Load and parse errors are not caught here, so
		/// they reach the caller of Select.
		/// </summary>
		private ScheduleDataSet RetrieveDataSet(string scheduleSelectionXPathString)
		{
			ScheduleDataSet _dsSchedule = new ScheduleDataSet();
			ScheduleDataSet.ScheduleDataTable scheduleTable = _dsSchedule.Schedule;

			// Retrieve events from XML file
			XmlDocument docEvents = new XmlDocument();
			
			if (File.Exists(_scheduleFileName))
			{
				docEvents.Load(_scheduleFileName);
				// node["ID"] and the similar indexers below return the first child element with
				// that name, or null. Null then becomes the helper's default value.
				XmlNodeList nodeList = docEvents.SelectNodes(scheduleSelectionXPathString);

				foreach (XmlNode node in nodeList)
				{
					ScheduleDataSet.ScheduleRow scheduleRow = scheduleTable.NewScheduleRow();
					scheduleRow.ID = GetIntFromNode(node["ID"]);
					scheduleRow.Description = GetStringFromNode(node["Description"]);
					scheduleRow.ExecuteHour = GetIntFromNode(node["ExecuteHour"]);
					scheduleRow.ExecuteMinutes = GetIntFromNode(node["ExecuteMinutes"]);
					scheduleRow.Frequency = GetStringFromNode(node["Frequency"]);
					scheduleRow.Monday = GetBooleanFromNode(node["Monday"]);
					scheduleRow.Tuesday = GetBooleanFromNode(node["Tuesday"]);
					scheduleRow.Wednesday = GetBooleanFromNode(node["Wednesday"]);
					scheduleRow.Thursday = GetBooleanFromNode(node["Thursday"]);
					scheduleRow.Friday = GetBooleanFromNode(node["Friday"]);
					scheduleRow.Saturday = GetBooleanFromNode(node["Saturday"]);
					scheduleRow.Sunday = GetBooleanFromNode(node["Sunday"]);
					scheduleRow.ProcessName = GetStringFromNode(node["ProcessName"]);
					scheduleRow.ProcessDescription = GetStringFromNode(node["ProcessDescription"]);
					scheduleRow.ProcessType = GetStringFromNode(node["ProcessType"]);
					scheduleRow.ProcessCategory = GetStringFromNode(node["ProcessCategory"]);
					scheduleRow.ProcessAction = GetStringFromNode(node["ProcessAction"]);
					scheduleRow.ProcessPath = GetStringFromNode(node["ProcessPath"]);
					scheduleRow.ProcessOptions = GetStringFromNode(node["ProcessOptions"]);
					scheduleRow.Wait = GetBooleanFromNode(node["Wait"]);
					scheduleRow.WaitMinutes = GetIntFromNode(node["WaitMinutes"]);
					scheduleRow.WaitHours = GetIntFromNode(node["WaitHours"]);
					scheduleRow.StartAsLoggedOnUser = GetBooleanFromNode(node["StartAsLoggedOnUser"]);
					scheduleRow.RemoveFromWindowsTaskScheduler = GetBooleanFromNode(node["RemoveFromWindowsTaskScheduler"]);
					scheduleRow.LogPath = GetStringFromNode(node["LogPath"]);
					scheduleRow.LogName = GetStringFromNode(node["LogName"]);

					scheduleTable.AddScheduleRow(scheduleRow);
				}

				// Call .AcceptChanges to avoid error if .Update method called without any data changes
				if (scheduleTable.Rows.Count > 0)
					scheduleTable.AcceptChanges();
			}			
			return _dsSchedule;
		}

		/// <summary>
		/// An empty value leaves out the element completely. On reading, the missing element
		/// becomes String.Empty or 0, so the value survives a round trip.
		/// </summary>
		private void AppendEventChild(XmlDocument doc,
									  XmlNode parentNode,
									  string childNodeName,
									  string childNodeValue)
		{
			// Only append child node if node value is not an empty string
			if (childNodeValue != String.Empty)
			{
				XmlElement element = doc.CreateElement(childNodeName);
				element.InnerText = childNodeValue;
				parentNode.AppendChild(element);
			}
		}

		/// <summary>
		/// Rows that are not deleted are written back in table order as a new document. It does not
		/// merge with the existing file. If the file does not exist, nothing is written and 0 is
		/// returned.
		/// </summary>
		public int Update(ScheduleDataSet.ScheduleDataTable dt)
		{
			if (File.Exists(_scheduleFileName))
			{
                // The backup is overwritten before the rewrite, so the previous schedule survives
                // in it if the save below fails.
                File.Copy(_scheduleFileName, _scheduleBackupFileName, true);

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
				// The root and child element names must match the XPath that Select and
				// GetFirstEventStartTime read, or a saved file would load as empty.
				XmlElement root = xmlDoc.CreateElement("PelneBex");
				xmlDoc.AppendChild(root);
				XmlElement childRoot = xmlDoc.CreateElement("ScheduledEvents");
				root.AppendChild(childRoot);
				
				XmlElement eventNode;

				// Create a new Event XML node for each row in rows collection
				foreach (ScheduleDataSet.ScheduleRow dr in dt)
				{
					// Check to see if row has been deleted
					if (dr.RowState != DataRowState.Deleted)
					{
						// Create new Event for XML document
						eventNode = xmlDoc.CreateElement("Event");
						childRoot.AppendChild(eventNode);
							
						// Create child nodes in Event and set values
						AppendEventChild(xmlDoc, eventNode, "ID", dr.ID.ToString());
						// ExecuteHour and ExecuteMinutes are always written, because "0" is not an
						// empty string.
						AppendEventChild(xmlDoc, eventNode, "Description", dr.Description);
						AppendEventChild(xmlDoc, eventNode, "ProcessName", dr.ProcessName);
						AppendEventChild(xmlDoc, eventNode, "ProcessDescription", dr.ProcessDescription);
						AppendEventChild(xmlDoc, eventNode, "ProcessType", dr.ProcessType);
						AppendEventChild(xmlDoc, eventNode, "ProcessAction", dr.ProcessAction);
						AppendEventChild(xmlDoc, eventNode, "ProcessCategory", dr.ProcessCategory);
						AppendEventChild(xmlDoc, eventNode, "ProcessPath", dr.ProcessPath);
						AppendEventChild(xmlDoc, eventNode, "ProcessOptions", dr.ProcessOptions);
						AppendEventChild(xmlDoc, eventNode, "ExecuteHour", dr.ExecuteHour.ToString());
						AppendEventChild(xmlDoc, eventNode, "ExecuteMinutes", dr.ExecuteMinutes.ToString());
						AppendEventChild(xmlDoc, eventNode, "Frequency", dr.Frequency);
						
						// False flags and zero wait values are left out, because reading a missing
						// element already gives false or 0.
						if (dr.Monday)
							AppendEventChild(xmlDoc, eventNode, "Monday", dr.Monday.ToString());
						if (dr.Tuesday)
							AppendEventChild(xmlDoc, eventNode, "Tuesday", dr.Tuesday.ToString());
						if (dr.Wednesday)
							AppendEventChild(xmlDoc, eventNode, "Wednesday", dr.Wednesday.ToString());
						if (dr.Thursday)
							AppendEventChild(xmlDoc, eventNode, "Thursday", dr.Thursday.ToString());
						if (dr.Friday)
							AppendEventChild(xmlDoc, eventNode, "Friday", dr.Friday.ToString());
						if (dr.Saturday)
							AppendEventChild(xmlDoc, eventNode, "Saturday", dr.Saturday.ToString());
						if (dr.Sunday)
							AppendEventChild(xmlDoc, eventNode, "Sunday", dr.Sunday.ToString());
						if (dr.RemoveFromWindowsTaskScheduler)
							AppendEventChild(xmlDoc, eventNode, "RemoveFromWindowsTaskScheduler", dr.RemoveFromWindowsTaskScheduler.ToString());
						if (dr.Wait)
							AppendEventChild(xmlDoc, eventNode, "Wait", dr.Wait.ToString());
						if (dr.WaitMinutes > 0)
							AppendEventChild(xmlDoc, eventNode, "WaitMinutes", dr.WaitMinutes.ToString());
						if (dr.WaitHours > 0)
							AppendEventChild(xmlDoc, eventNode, "WaitHours", dr.WaitHours.ToString());
						if (dr.StartAsLoggedOnUser)
							AppendEventChild(xmlDoc, eventNode, "StartAsLoggedOnUser", dr.StartAsLoggedOnUser.ToString());
						AppendEventChild(xmlDoc, eventNode, "LogPath", dr.LogPath);
						AppendEventChild(xmlDoc, eventNode, "LogName", dr.LogName);
					}
				}
			
				// Save XML document
				xmlDoc.Save(_scheduleFileName);
				
				// Call DataTable's AcceptChanges method
				dt.AcceptChanges();
				
				// AcceptChanges has just removed the deleted rows, so this counts only the rows
				// written. For example, a table of 5 rows with 1 deleted saves 4 events and
				// returns 4.
				return dt.Rows.Count;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Writes the dataset's Schedule table, with the same backup and return value as the table
		/// overload.
		/// </summary>
		public int Update(ScheduleDataSet ds)
		{
			return this.Update(ds.Schedule);
		}

		#region IDisposable Members

		/// <summary>
		/// Nothing is held between calls, because each method opens and saves its own XmlDocument.
		/// Disposing therefore has no work to do.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
