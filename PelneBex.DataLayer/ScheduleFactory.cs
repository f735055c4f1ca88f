/*
 * Builds the working schedule from its template and can later push the whole schedule back an
 * hour. Both methods load rows through ScheduleAdapter.Select, change them in memory and save them
 * with Update. Neither method throws: any exception goes to the event log.
 * CreateScheduleFileFromTemplate reports failure as false, and SnoozeSchedule reports it as
 * DateTime.MinValue.
 */
using System;
using System.Xml;
using PelneBex.Configuration;
using PelneBex.PelneBexException;

namespace PelneBex.DataLayer
{
	public class ScheduleFactory
	{
		public ScheduleFactory()
		{
		}

		/// <summary>
		/// Before saving, this points the adapter at the schedule file. The template it was loaded
		/// from stays unchanged.
		/// </summary>
		public static bool CreateScheduleFileFromTemplate(ConfigurationData config)
        {
			bool saveSuccessful = false;
			try
			{
				ScheduleDataSet scheduleDataSet;
				ScheduleAdapter adapter = new ScheduleAdapter(config.GetFullScheduleTemplateFileName(),
					config.GetFullScheduleBackupFileName());
				scheduleDataSet = adapter.Select();

                foreach (ScheduleDataSet.ScheduleRow processRow in scheduleDataSet.Schedule)
                {
					if (processRow.ProcessName.ToLower() == "av.exe")
                    {
                        XmlDocument doc = new XmlDocument();
                        // Clearing the resolver stops the load from fetching external DTDs or
                        // entities referenced by the file.
                        doc.XmlResolver = null;
                        doc.Load(config.GetFullInstalledToolsFileName());

                        XmlNode tempNode = doc.SelectSingleNode("//PelneBex/AntiVirus/ActiveScanExe/Name");

                        // The default is false, so a missing Name node leaves the row running as a
                        // non-user process.
                        processRow.StartAsLoggedOnUser = false;

                        if (tempNode != null)
                            processRow.StartAsLoggedOnUser = tempNode.InnerText.ToLower() == "vpc32.exe";
                    }

					//Load replacement values and substitute
					processRow.ProcessPath = processRow.ProcessPath.Replace("$InstallPath$", config.GetFullInstallPath());
					processRow.ProcessPath = processRow.ProcessPath.Replace("$AutomationPath$", config.GetFullAutomationPath());
					processRow.LogPath = processRow.LogPath.Replace("$LogPath$", config.GetFullLogPath());
					processRow.ProcessOptions = processRow.ProcessOptions.Replace("$LogPath$", config.GetFullLogPath());

					// The maintenance start and the row's own offset are both added to
					// DateTime.MinValue. Only the resulting hour and minute are kept, so the day
					// carry is dropped. For example, a start of 22:30 plus an offset of 2:45 gives
					// 01:15.
					DateTime executeTimeStamp = DateTime.MinValue;
					executeTimeStamp = executeTimeStamp.AddHours(Convert.ToDouble(config.MaintenanceStartHour));
					executeTimeStamp = executeTimeStamp.AddMinutes(Convert.ToDouble(config.MaintenanceStartMinute));

					executeTimeStamp = executeTimeStamp.AddHours(Convert.ToDouble(processRow.ExecuteHour));
					executeTimeStamp = executeTimeStamp.AddMinutes(Convert.ToDouble(processRow.ExecuteMinutes));

					processRow.ExecuteHour = executeTimeStamp.Hour;
					processRow.ExecuteMinutes = executeTimeStamp.Minute;

					// The comparisons group left to right, so this reads as "ProcessType is not
					// service". Service rows skip the file check.
					if (processRow.ProcessType.ToLower() == "service" == false)
					{
						if (System.IO.File.Exists(processRow.ProcessPath + processRow.ProcessName) == false)
						{
							String errorMsg = String.Format("{0}{1} is specified in the Schedule Template, but it does " + 
								"not exist on this machine. This event was skipped when " +
								"building the Schedule.xml from the ScheduleTemplate.xml.", 
								processRow.ProcessPath, processRow.ProcessName);

							EventLogger.LogEvent(errorMsg, System.Diagnostics.EventLogEntryType.Error);
							processRow.Delete();
						} // if it doesn't exist, then delete the entry in the table
					} //if it is not a service
				} //for each sched row

				adapter.ScheduleFileName = config.GetFullScheduleFileName();
				adapter.Update(scheduleDataSet);
				// This stays false unless Update finished without an exception.
				saveSuccessful = true;
			}
			catch(Exception ex)
			{
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}

			return saveSuccessful;
        }

		public static DateTime SnoozeSchedule(ConfigurationData config)
		{
			DateTime firstProcessTimeStamp = DateTime.MinValue;
			try
			{
				ScheduleDataSet scheduleDataSet;
				ScheduleAdapter adapter = new ScheduleAdapter(config.GetFullScheduleFileName(),
					config.GetFullScheduleBackupFileName());
				scheduleDataSet = adapter.Select();

				ScheduleDataSet.ScheduleDataTable myTable = scheduleDataSet.Schedule;

                for(int i = 0; i < myTable.Rows.Count; i++) 
				{
					ScheduleDataSet.ScheduleRow processRow = myTable[i];

					DateTime executeTimeStamp = DateTime.MinValue;
					// One hour is added to each row. For example, 23:40 wraps to 00:40, with the
					// day dropped when the hour and minute are stored.
					executeTimeStamp = executeTimeStamp.AddHours(Convert.ToDouble(processRow.ExecuteHour) + 1);
					executeTimeStamp = executeTimeStamp.AddMinutes(Convert.ToDouble(processRow.ExecuteMinutes));

					// The return value is the first row's shifted time. Its date part comes from
					// MinValue and may be day two after a wrap. An empty table returns MinValue.
					if (i == 0)
						firstProcessTimeStamp = executeTimeStamp;

					processRow.ExecuteHour = executeTimeStamp.Hour;
					processRow.ExecuteMinutes = executeTimeStamp.Minute;
				} //for each sched row

				adapter.Update(scheduleDataSet);
			}
			catch(Exception ex)
			{
				// The value is reset here so that a failure after row 0 still returns MinValue
				// rather than a partial result.
				firstProcessTimeStamp = DateTime.MinValue;
				EventLogger.LogEvent(ErrorFormatter.FormatException(ex), System.Diagnostics.EventLogEntryType.Error);
			}

			return firstProcessTimeStamp;
		}
    }
}
