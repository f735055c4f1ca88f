using System;
using System.IO;
using PelneBex.Configuration;
using PelneBex.DataLayer;
using Xunit;

namespace PelneBex.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Only the name and time are set here; every flag column keeps its default.
        /// </summary>
        static ScheduleDataSet.ScheduleRow AddRow(ScheduleDataSet.ScheduleDataTable table, string name, int hour, int minutes)
        {
            ScheduleDataSet.ScheduleRow row = table.NewScheduleRow();
            row.ProcessName = name;
            row.ExecuteHour = hour;
            row.ExecuteMinutes = minutes;
            table.AddScheduleRow(row);
            return row;
        }

        [Fact]
        public void UpdateWritesTheTableThatSelectReadsBackLeavingOutFalseFlags()
        {
            ConfigurationData config = TestData.Install();
            ScheduleAdapter adapter = new ScheduleAdapter(config.GetFullScheduleFileName(), config.GetFullScheduleBackupFileName());
            ScheduleDataSet data = adapter.Select();
            ScheduleDataSet.ScheduleRow row = AddRow(data.Schedule, "scan.exe", 14, 5);
            row.Monday = true;

            // Update returns the number of rows written: one here.
            Assert.Equal(1, adapter.Update(data));

            string xml = File.ReadAllText(config.GetFullScheduleFileName());
            // False day flags and the unset Wait column are left out of the XML entirely, yet
            // still read back as false.
            Assert.Contains("<Monday>True</Monday>", xml);
            Assert.DoesNotContain("Tuesday", xml);
            Assert.DoesNotContain("Wait", xml);
            // The backup holds the file as it was before this Update, which was an empty event
            // list.
            Assert.Contains("<ScheduledEvents />", File.ReadAllText(config.GetFullScheduleBackupFileName()));
            ScheduleDataSet.ScheduleRow read = adapter.Select().Schedule[0];
            Assert.Equal("scan.exe", read.ProcessName);
            Assert.True(read.Monday);
            Assert.False(read.Tuesday);
            // The first start time uses a 12-hour clock with leading zeros: 14:05 gives "02:05
            // PM".
            Assert.Equal("02:05 PM", adapter.GetFirstEventStartTime());
        }

        [Fact]
        public void UpdateWritesNothingWhenTheScheduleFileIsMissing()
        {
            // Neither file exists, so Update must write nothing and return 0.
            ScheduleAdapter adapter = new ScheduleAdapter("/tmp/callelio/none.xml", "/tmp/callelio/none.bak");
            ScheduleDataSet data = adapter.Select();
            AddRow(data.Schedule, "scan.exe", 1, 0);

            Assert.Equal(0, adapter.Update(data));
            Assert.False(File.Exists("/tmp/callelio/none.xml"));
            Assert.Equal(string.Empty, adapter.GetFirstEventStartTime());
        }

        [Fact]
        public void TemplateRowsMoveByTheStartTimeAndRowsWithoutTheirExeAreDropped()
        {
            ConfigurationData config = TestData.Install();
            // With a 23:30 start, the as.exe row lands at 00:45, so the shift wraps past midnight
            // into hour 0.
            config.MaintenanceStartHour = 23;
            config.MaintenanceStartMinute = 30;
            // Only as.exe exists in Automation, so every other template row is dropped and a
            // single row remains.
            File.WriteAllText(TestData.InstallFolder + "Automation/as.exe", string.Empty);
            Tools.FindInstalledTools(config);

            Assert.True(ScheduleFactory.CreateScheduleFileFromTemplate(config));

            ScheduleDataSet.ScheduleDataTable table = new ScheduleAdapter(config.GetFullScheduleFileName(), config.GetFullScheduleBackupFileName()).Select().Schedule;
            ScheduleDataSet.ScheduleRow row = (ScheduleDataSet.ScheduleRow)Assert.Single(table);
            Assert.Equal("as.exe", row.ProcessName);
            Assert.Equal(0, row.ExecuteHour);
            Assert.Equal(45, row.ExecuteMinutes);
            // LogPath is the data root joined to a backslash path.
            Assert.Equal(@"/usr/share\PelneBex\CalleLio\Logs\", row.LogPath);
        }

        [Fact]
        public void SnoozeMovesEveryTaskAnHourLaterWrappingPastMidnight()
        {
            ConfigurationData config = TestData.Install();
            ScheduleAdapter adapter = new ScheduleAdapter(config.GetFullScheduleFileName(), config.GetFullScheduleBackupFileName());
            ScheduleDataSet data = adapter.Select();
            AddRow(data.Schedule, "late.exe", 23, 40);
            // The 23:40 row is added before the 03:00 row, so after a snooze the first table row
            // is the one that wrapped.
            AddRow(data.Schedule, "early.exe", 3, 0);
            adapter.Update(data);

            // Every task moves one hour later; 23:40 becomes 00:40, and that is returned as the
            // earliest time.
            DateTime first = ScheduleFactory.SnoozeSchedule(config);

            Assert.Equal(0, first.Hour);
            Assert.Equal(40, first.Minute);
            ScheduleDataSet.ScheduleDataTable table = adapter.Select().Schedule;
            Assert.Equal(0, table[0].ExecuteHour);
            Assert.Equal(4, table[1].ExecuteHour);

            // With the backup name pointing into a Backups subfolder, the snooze fails and reports
            // DateTime.MinValue.
            config.ScheduleBackupFileName = @"Backups\Schedule.bak";
            Assert.Equal(DateTime.MinValue, ScheduleFactory.SnoozeSchedule(config));
        }

        [Fact]
        public void ActivationCodesConvertToTheirMessages()
        {
            Assert.Equal("Thank you for activating CalleLio.", ActivationStatusMessage.ConvertCodeToMessage(ActivationStatusCode.InitialSetupOK));
            Assert.Equal("The username/password combination is invalid.", ActivationStatusMessage.ConvertCodeToMessage(ActivationStatusCode.UnknownUsernamePassword));
            // A code with no message of its own falls back to the generic text.
            Assert.Equal("Unknown Status Code", ActivationStatusMessage.ConvertCodeToMessage((ActivationStatusCode)12345));
        }
    }
}
