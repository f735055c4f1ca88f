namespace PelneBex.PelneBexException {
    using System.Windows.Forms;
    using System.Reflection;
    using System.Drawing;
    using System;


	// this class allow for generation and sending of error reports
	public class ErrorReporter {
		public ErrorReporter() {
		}
		
		// this method sends the error report to the support organization's server
		// using web services. No information will be displayed to the user.
		public static bool SendReport(string errorDetails, string userID) {
			try {
				// create the error reporter webservice and send the error report
				// True below only means the call did not throw; the bool the service returns is
				// not checked.
				using (CalleLioWS.ErrorReporting errorReporter = new CalleLioWS.ErrorReporting())
					errorReporter.SubmitReport(userID, errorDetails);
				return true;
			} catch (System.Exception Err) {
				// fails silently
				try {
					// Any logging failure is swallowed, so SendReport never throws and reports
					// failure only through false.
					EventLogger.LogEventToApplicationLog(ErrorFormatter.FormatException(Err), System.Diagnostics.EventLogEntryType.Error);
				} catch (System.Exception) {
				}
				// failure to send report
				return false;
			}
		}

        // this method sends the error report to the support organization's server
        // using web services, taking the product and company name from the entry assembly
        public static bool QuerySendReport(string errorDetails, string userID, Icon appIcon) {
			// get assembly atributes for program title and company name
			Assembly Assembly = Assembly.GetEntryAssembly();
			// Both attributes must be present on the entry assembly; a missing one yields null and
			// the next line throws.
			AssemblyProductAttribute assemblyProduct = (AssemblyProductAttribute)(Attribute.GetCustomAttribute(Assembly, typeof(AssemblyProductAttribute))); // get app name
			AssemblyCompanyAttribute assemblyCompany = (AssemblyCompanyAttribute)(Attribute.GetCustomAttribute(Assembly, typeof(AssemblyCompanyAttribute))); // get copmany name
            // send report
            return QuerySendReport(assemblyProduct.Product, errorDetails, userID, assemblyCompany.Company, appIcon);
        }

        // this method sends the error report to the support organization's server
        // using web services
        public static bool QuerySendReport(string appName, string errorDetails, string userID, string companyName, Icon appIcon)
        {
            // The using block disposes the form once the dialog closes.
            using (ErrorReportForm errorReport = new ErrorReportForm())
            {
                errorReport.AppName = appName;
                errorReport.ErrorDetails = errorDetails;
                errorReport.UserID = userID;
                errorReport.CompanyName = companyName;
                errorReport.AppIcon = appIcon;

                // Blocks until the user closes the form; any result other than OK means nothing is
                // sent.
                errorReport.ShowDialog();
                // if user confirms then send the report
                if ((errorReport.DialogResult == DialogResult.OK))
                {
                    // create the error reporter webservice and send the error report
                    using (CalleLioWS.ErrorReporting errorReporter = new CalleLioWS.ErrorReporting())
                        errorReporter.SubmitReport(userID, errorDetails);
                }
                // Reports the user's choice, not delivery; unlike SendReport, a failed
                // SubmitReport throws out of this method.
                return (errorReport.DialogResult == DialogResult.OK);
            }
        }
	}
}
