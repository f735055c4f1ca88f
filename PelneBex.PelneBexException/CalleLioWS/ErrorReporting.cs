/*
 * Wraps a SOAP web service that accepts error reports. SubmitReport sends a user name and report
 * text and returns the service's boolean reply, either as a blocking call or as a
 * BeginSubmitReport/EndSubmitReport pair that must be used together.
 */
namespace PelneBex.PelneBexException.CalleLioWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;


	///<remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="ErrorReportingSoap", Namespace="http://www.errorsvc.example/ws/")]
	public class ErrorReporting : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <remarks/>
		public ErrorReporting() {
		    // The endpoint is set once here, and callers may change Url before invoking.
		    this.Url = "http://errorsvc.example/ws/ErrorReporting.asmx";
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.errorsvc.example/ws/SubmitReport", RequestNamespace="http://www.errorsvc.example/ws/", ResponseNamespace="http://www.errorsvc.example/ws/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool SubmitReport(string userName, string errorReport) {
			// Invoke sends the arguments in this order as the wrapped request's parameters and
			// returns the reply values, whose first element is the boolean result.
			object[] results = this.Invoke("SubmitReport", new object[] {
			            userName,
			            errorReport});
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginSubmitReport(string userName, string errorReport, System.AsyncCallback callback, object asyncState) {
		    // Starts the same request without blocking; the returned IAsyncResult must be passed
		    // to EndSubmitReport to get the result.
		    return this.BeginInvoke("SubmitReport", new object[] {userName, errorReport}, callback, asyncState);
		}
		
		/// <remarks/>
		public bool EndSubmitReport(System.IAsyncResult asyncResult) {
		    object[] results = this.EndInvoke(asyncResult);
		    return ((bool)(results[0]));
		}
	}
}
