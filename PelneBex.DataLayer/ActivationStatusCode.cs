/*
 * Numeric result codes for account activation and status checks, grouped by hundreds: 100 to 400s
 * for lookup and payment outcomes, 500s for activation errors, 600 for setup, 610 to 650 for local
 * checks, and 900s for unrecognized failures.
 */
namespace PelneBex.DataLayer
{
	public enum ActivationStatusCode 
	{
		/// <summary>
		/// No code: the service gave no answer.
		/// </summary>
		None = 0,

		UnknownUsernamePassword = 100,

		UnknownMACAddress = 200,

		AwaitingInitialPayment = 300,

		CurrentAndOK = 400,
		DateExpiredButOK = 410,
		UnknownPaymentStatusError = 490,

		//Account Activation Errors
		DatabaseConnectionServerError = 500,
		MACAddressInsertProblem = 510,

		UsernamePasswordProblem = 520,
		UsernameHasPreviousMACAddress = 530,

		CantFindMACAddress = 540,
		SecondMACAddressInsertProblem = 550,
		CantFindMACAddressDuplicate = 560,

		UserChangedMACAddress = 570,

		InitialSetupOK = 600,

		//Local Application errors
		MissingUserName = 610,
		MissingPassword = 611,
		MissingMACAddressActivation = 612,
		MissingMACAddressStatus = 613,

		AccountAlreadyActivated = 650,

		/// <summary>
		/// The 900-range codes cover results that fit no other code, split between activation and
		/// status.
		/// </summary>
		UnknownActivationError = 900,
		UnknownStatusError = 910
	}
}
