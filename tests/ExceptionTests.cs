using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PelneBex.PelneBexException;
using Xunit;

namespace PelneBex.Tests
{
    public class ExceptionTests
    {
        [Fact]
        public void FormatExceptionReportsTheMessageTypeAndExtra()
        {
            string report = ErrorFormatter.FormatException(new InvalidOperationException("boom"), "extra line");

            Assert.StartsWith("Version: ", report);
            Assert.Contains("extra line", report);
            Assert.Contains("Details: boom", report);
            Assert.Contains("Type: System.InvalidOperationException", report);
        }

        [Fact]
        public void LogEventWritesToThePelneBexLog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "callelio-events");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            // Mono keeps the event log as files under a "local:" folder. Deleting the folder first
            // makes the last entry this test's own.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            try
            {
                EventLogger.LogEvent("scheduled scan failed", EventLogEntryType.Warning);

                using (EventLog log = new EventLog("PelneBex"))
                {
                    EventLogEntry entry = log.Entries[log.Entries.Count - 1];
                    Assert.Equal("scheduled scan failed", entry.Message);
                    Assert.Equal("PelneBex.CalleLio", entry.Source);
                    Assert.Equal(EventLogEntryType.Warning, entry.EntryType);
                }
            }
            finally
            {
                // Cleared even when an assertion fails, so later tests do not write into this
                // folder.
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            }
        }

        [Fact]
        public void QuerySendReportShowsTheReportAndSendsNothingWhenCancelled()
        {
            string shown = null;
            TestData.WhenShown<ErrorReportForm>(form =>
            {
                shown = form.ErrorDetails;
                // Cancel closes the dialog as a refusal, so QuerySendReport must return false. The
                // details it showed are still checked.
                form.DialogResult = DialogResult.Cancel;
            });

            Assert.False(ErrorReporter.QuerySendReport("CalleLio", "the details", "user", "PelneBex", null));
            Assert.Equal("the details", shown);
        }
    }
}
