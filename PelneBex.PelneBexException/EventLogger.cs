namespace PelneBex.PelneBexException {
    using System.Diagnostics;


    public class EventLogger {
        
        // log informational events
        public static void LogEvent(string logString, string eventSource, string logName, EventLogEntryType entryType) {
            EventLog appLog;
            // Only an exact empty string selects the parameterless EventLog; null takes the
            // named-log path.
            if (logName == string.Empty) {
                appLog = new EventLog();
            } else {
                appLog = new EventLog(logName);
            }
            using (appLog) {
                // Source must be set before WriteEntry, which registers an unknown source itself
                // and needs rights to do so.
                appLog.Source = eventSource;
                appLog.WriteEntry(logString, entryType);
            }
        }

        // log informational events
        public static void LogEvent(string logString, EventLogEntryType entryType) {
            LogEvent(logString, "PelneBex.CalleLio", "PelneBex", entryType);
        }

        // log informational events to application log
        public static void LogEventToApplicationLog(string logString, EventLogEntryType entryType) {
            // Writes to the same PelneBex log and source as LogEvent.
            LogEvent(logString, entryType);
        }
    }
}
