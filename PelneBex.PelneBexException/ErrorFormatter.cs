/*
 * Turns an exception into a multi-line text report that opens with the entry assembly's version
 * and a caller-supplied line. FormatException chooses a formatter by exact runtime type:
 * SqlException and OleDbException get one block per provider error from their Errors collections,
 * and anything else is cast to Exception and formatted generically. When a provider exception
 * holds no individual errors, its own source, message, target method and stack trace are written
 * instead.
 */
namespace PelneBex.PelneBexException {
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Reflection;
    using System;


    public class ErrorFormatter {
        
        // formats errors based on their exception type
        public static string FormatException(object myException) {
            // An empty extra message still produces an empty line right after the version line.
            return FormatException(myException, string.Empty);
        }
        
        // formats errors based on their exception type with a custom message
        public static string FormatException(object myException, string extraMessage) {
            // This compares exact types rather than using "is", so a type derived from either
            // provider exception reaches the generic formatter.
            if (myException.GetType() == typeof(SqlException)) {
                return FormatSqlClientErrors(((SqlException)(myException)), extraMessage);
            }
            else if(myException.GetType() == typeof(OleDbException)) {
                return FormatOleDbErrors(((OleDbException)(myException)), extraMessage);
            } else {
                // The cast requires an Exception, so any other object throws InvalidCastException
                // here.
                return FormatGenericException(((Exception)(myException)), extraMessage);
            }
        }
        
        // formats generic errors
        private static string FormatGenericException(Exception myException, string extraMessage) {
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
            // The version is read from the entry assembly, which is the program that was started,
            // not this library.
            errorMessage.Append(string.Format("Version: {0}", Assembly.GetEntryAssembly().GetName().Version.ToString()) + Environment.NewLine);
            errorMessage.Append(extraMessage + Environment.NewLine);
            errorMessage.Append("Source: " + myException.Source + Environment.NewLine);
            errorMessage.Append("Details: " + myException.Message + Environment.NewLine);
            errorMessage.Append("Type: " + myException.GetType().ToString() + Environment.NewLine);
            errorMessage.Append("Stack Trace: " + myException.StackTrace + Environment.NewLine);
            return errorMessage.ToString();
        }
        
        // formats OleDbExceptions
        private static string FormatOleDbErrors(OleDbException myException, string extraMessage) {
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
            errorMessage.Append(string.Format("Version: {0}", Assembly.GetEntryAssembly().GetName().Version.ToString()) + Environment.NewLine);
            errorMessage.Append(extraMessage + Environment.NewLine);
            // With no provider errors, the report falls back to the exception's own fields,
            // including the method that threw.
            if ((myException.Errors.Count == 0)) {
                errorMessage.Append("Source: " + myException.Source + Environment.NewLine);
                errorMessage.Append("Details: " + myException.Message + Environment.NewLine);
                errorMessage.Append("Method: " + myException.TargetSite.ToString() + Environment.NewLine);
                errorMessage.Append("Stack Trace: " + myException.StackTrace + Environment.NewLine);
            } else {
                // Each provider error gets its own block, and the exception's stack trace repeats
                // in every block, so two errors give two copies.
                foreach (System.Data.OleDb.OleDbError errorItem in myException.Errors) {
                    errorMessage.Append("Native Error:" + errorItem.NativeError.ToString() + Environment.NewLine);
                    errorMessage.Append("Source: " + errorItem.Source + Environment.NewLine);
                    errorMessage.Append("Details: " + errorItem.Message + Environment.NewLine);
                    errorMessage.Append("SQL State: " + errorItem.SQLState + Environment.NewLine);
                    errorMessage.Append("Stack Trace: " + myException.StackTrace + Environment.NewLine);
                }
            }
            return errorMessage.ToString();
        }
        
        // formats SqlExceptions and SqlServerExceptions
        private static string FormatSqlClientErrors(SqlException myException, string extraMessage) {
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
            errorMessage.Append(string.Format("Version: {0}", Assembly.GetEntryAssembly().GetName().Version.ToString()) + Environment.NewLine);
            errorMessage.Append(extraMessage + Environment.NewLine);
            // This applies the same fallback rule as the OleDb formatter when the Errors
            // collection is empty.
            if ((myException.Errors.Count == 0)) {
                errorMessage.Append("Source: " + myException.Source + Environment.NewLine);
                errorMessage.Append("Details: " + myException.Message + Environment.NewLine);
                errorMessage.Append("Method: " + myException.TargetSite.ToString() + Environment.NewLine);
                errorMessage.Append("Stack Trace: " + myException.StackTrace + Environment.NewLine);
            } else {
                // Each SqlError adds a block with its server, source, message and numeric state
                // code, followed by the shared stack trace.
                foreach (System.Data.SqlClient.SqlError errorItem in myException.Errors) {
                    errorMessage.Append("Server:" + errorItem.Server + Environment.NewLine);
                    errorMessage.Append("Source: " + errorItem.Source + Environment.NewLine);
                    errorMessage.Append("Details: " + errorItem.Message + Environment.NewLine);
                    errorMessage.Append("SQL State: " + (errorItem.State) + Environment.NewLine);
                    errorMessage.Append("Stack Trace: " + myException.StackTrace + Environment.NewLine);
                }
            }
            return errorMessage.ToString();
        }
    }
}
