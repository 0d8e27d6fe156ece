// SOAP client of the session-log staging service (*.asmx), in the form wsdl.exe generates: the web
// methods SyneTro.IARCOSSLS calls and the session-log record it sends.
namespace ARCOSSLS {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ARCOSSLS001Soap", Namespace="http://ARCOS/")]
    public partial class ARCOSSLS001 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public ARCOSSLS001() {
            this.Url = "http://localhost/ARCOSSLS/ARCOSSLS001.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/InitializeConnection", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InitializeConnection(string pWHO) {
            object[] results = this.Invoke("InitializeConnection", new object[] {pWHO});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/IsConnected", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsConnected(string pValue) {
            object[] results = this.Invoke("IsConnected", new object[] {pValue});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/SessionLogData", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SessionLogData(MIVENIASessionLog pMIVENIASessionLog) {
            object[] results = this.Invoke("SessionLogData", new object[] {pMIVENIASessionLog});
            return ((bool)(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ARCOS/")]
    public partial class MIVENIASessionLog {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ImageLog;

        /// <remarks/>
        public string SessionID;

        /// <remarks/>
        public string LogNo;

        /// <remarks/>
        public string CommandTyped;

        /// <remarks/>
        public string CommandResponse;

        /// <remarks/>
        public bool IsCommandLogData;
    }
}
