namespace PelneBex.CalleLio.ConfigurationWizard.CalleLioAutoUpdateService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml;


	///<remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="AutoUpdaterSoap", Namespace="http://www.updatesvc.example/ws/")]
	public class AutoUpdater : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <remarks/>
		public AutoUpdater() {
		    // Every instance starts at this fixed endpoint. A caller may set Url before invoking
		    // to reach another one.
		    this.Url = "http://updatesvc.example/ws/AutoUpdater.asmx";
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.updatesvc.example/ws/IsNewSupportedToolsAvailable", RequestNamespace="http://www.updatesvc.example/ws/", ResponseNamespace="http://www.updatesvc.example/ws/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool IsNewSupportedToolsAvailable(System.DateTime revisionDate) {
			// True when the service holds a supported-tools list newer than the revision given.
			object[] results = this.Invoke("IsNewSupportedToolsAvailable", new object[] {
			            revisionDate});
			// In wrapped literal style the reply's single return value is results[0]. The cast
			// throws if it is not a bool.
			return ((bool)(results[0]));
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.updatesvc.example/ws/GetNewSupportedToolsXML", RequestNamespace="http://www.updatesvc.example/ws/", ResponseNamespace="http://www.updatesvc.example/ws/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Xml.XmlNode GetNewSupportedToolsXML() {
			// The whole SupportedTools.xml document of the service.
			object[] results = this.Invoke("GetNewSupportedToolsXML", new object[0]);
			// May be null. UpdateSupportedToolsXml checks for that before it replaces the local
			// file.
			return ((System.Xml.XmlNode)(results[0]));
		}
	}
}
