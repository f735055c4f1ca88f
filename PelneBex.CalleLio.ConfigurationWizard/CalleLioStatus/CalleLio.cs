namespace PelneBex.CalleLio.ConfigurationWizard.CalleLioStatus {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;


	///<remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="CalleLioSoap", Namespace="http://www.statussvc.example/ws/")]
	public class CalleLio : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <remarks/>
		public CalleLio() {
		    // Every instance starts at this fixed endpoint.
		    this.Url = "http://statussvc.example/ws/CalleLio.asmx";
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.statussvc.example/ws/InitialSetupEx", RequestNamespace="http://www.statussvc.example/ws/", ResponseNamespace="http://www.statussvc.example/ws/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public int InitialSetupEx(string userName, string password, string macAddress, string payPalEmail, string computerName, string version) {
			// Activates the account for this computer; the reply is an ActivationStatusCode.
			object[] results = this.Invoke("InitialSetupEx", new object[] {
			            userName,
			            password,
			            macAddress,
			            payPalEmail,
			            computerName,
			            version});
			// The argument array is positional and must keep the service's parameter order.
			// ActivateAccount casts the returned int to ActivationStatusCode.
			return ((int)(results[0]));
		}
	}
}
