/*
 * Turns an activation status code into a user-facing message for display. It is a single switch
 * with a default string, so it needs no state and can be called in any order.
 */
namespace PelneBex.DataLayer
{
	public class ActivationStatusMessage
	{
		/// <summary>
		/// Each listed code maps to one fixed English sentence. Some codes share the same text:
		/// MACAddressInsertProblem and SecondMACAddressInsertProblem both give the database insert
		/// message, and CantFindMACAddress and CantFindMACAddressDuplicate both give "Cannot find
		/// MAC address.".
		/// </summary>
		public static string ConvertCodeToMessage(ActivationStatusCode code)
		{
			// This default is returned for any value with no case below, such as a code added to
			// the enum later or an integer cast to the enum. The method never returns null.
			string message = "Unknown Status Code";

			switch(code)
			{
				case ActivationStatusCode.UnknownUsernamePassword:
					message = "The username/password combination is invalid.";
					break;
				case ActivationStatusCode.UnknownMACAddress:
					message = "Unknown MAC Address. Possibly due to copying to a new machine or getting a new network card.";
					break;
				case ActivationStatusCode.AwaitingInitialPayment:
					message = "Awaiting initial payment.";
					break;
				case ActivationStatusCode.CurrentAndOK:
					message = "Paid up and OK.";
					break;
				case ActivationStatusCode.DateExpiredButOK:
					message = "Date expired but OK.";
					break;
				case ActivationStatusCode.UnknownPaymentStatusError:
					message = "Unknown payment status error.";
					break;
				case ActivationStatusCode.DatabaseConnectionServerError:
					message = "Error connecting with database server. Please try again later.";
					break;
				case ActivationStatusCode.MACAddressInsertProblem:
					message = "Database error inserting MAC address.";
					break;
				case ActivationStatusCode.UsernamePasswordProblem:
					message = "Unknown username password problem.";
					break;
				case ActivationStatusCode.UsernameHasPreviousMACAddress:
					message = "User already has a previous MAC address registered.";
					break;
				case ActivationStatusCode.CantFindMACAddress:
					message = "Cannot find MAC address.";
					break;
				case ActivationStatusCode.UserChangedMACAddress:
					message = "User's MAC address changed since registration. Possibly due to copying to a new machine or getting a new network card.";
					break;
				case ActivationStatusCode.SecondMACAddressInsertProblem:
					message = "Database error inserting MAC address.";
					break;
				case ActivationStatusCode.CantFindMACAddressDuplicate:
					message = "Cannot find MAC address.";
					break;
				// This is the only success message that thanks the user. Any other value shown for
				// a successful setup would come from a different code.
				case ActivationStatusCode.InitialSetupOK:
					message = "Thank you for activating CalleLio.";
					break;
				case ActivationStatusCode.MissingUserName:
					message = "Missing username.";
					break;
				case ActivationStatusCode.MissingPassword:
					message = "Missing Password.";
					break;
				case ActivationStatusCode.MissingMACAddressActivation:
					message = "Missing MAC address while attempting to activate account.";
					break;
				case ActivationStatusCode.MissingMACAddressStatus:
					message = "Missing MAC address while checking status.";
					break;
				case ActivationStatusCode.AccountAlreadyActivated:
					message = "This account has already been activated. Please enter a new username and password or call tech support for help.";
					break;
				case ActivationStatusCode.UnknownActivationError:
					message = "Unknown error attempting to activate account.";
					break;
				case ActivationStatusCode.UnknownStatusError:
					message = "Unknown error validating status.";
					break;
			}

			return message;
		}
	}
}
