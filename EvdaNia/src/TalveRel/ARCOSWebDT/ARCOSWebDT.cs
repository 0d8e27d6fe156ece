// SOAP client of the ARCOS data web service (*.asmx), in the form wsdl.exe generates: the web methods
// that SyneTro.IARCOSWebAPI calls, the asynchronous SessionLogData, and the *CompletedEventArgs that the
// delegates in Ref.cs name. The data classes are in ARCOSWebDTTypes.cs, the enums and delegates in Ref.cs.
namespace TalveRel.ARCOSWebDT {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ARCOSWebDTSoap", Namespace="http://ARCOS/")]
    public partial class ARCOSWebDT : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private System.Threading.SendOrPostCallback SessionLogDataOperationCompleted;

        /// <remarks/>
        public ARCOSWebDT() {
            this.Url = "http://localhost/ARCOSWebDT/ARCOSWebDT.asmx";
        }

        /// <remarks/>
        public event SessionLogDataCompletedEventHandler SessionLogDataCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/InitializeConnection", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InitializeConnection(string pWHO) {
            object[] results = this.Invoke("InitializeConnection", new object[] {pWHO});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetConnectionDetail", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetConnectionDetail(string pRemoteIP) {
            object[] results = this.Invoke("GetConnectionDetail", new object[] {pRemoteIP});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/ReturnDataTable", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ReturnDataTable(ARCOSWebDTParams pARCOSWebDTParams) {
            object[] results = this.Invoke("ReturnDataTable", new object[] {pARCOSWebDTParams});
            return ((System.Data.DataTable)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/ReturnOptimizedDataSet", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ReturnOptimizedDataSet(ARCOSWebDTParams pARCOSWebDTParams, string ARCOSConMode) {
            object[] results = this.Invoke("ReturnOptimizedDataSet", new object[] {pARCOSWebDTParams, ARCOSConMode});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/ExecuteNonQuery", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExecuteNonQuery(ARCOSWebDTParams pARCOSWebDTParams, string ARCOSConMode) {
            object[] results = this.Invoke("ExecuteNonQuery", new object[] {pARCOSWebDTParams, ARCOSConMode});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/SessionLogData", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SessionLogData(ARCOSSessionLog pARCOSSessionLog, string ARCOSConMode) {
            object[] results = this.Invoke("SessionLogData", new object[] {pARCOSSessionLog, ARCOSConMode});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/IsADAuthenticatedWithARCOSLogin", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsADAuthenticatedWithARCOSLogin(int pAuthType, string pDomain, string pUserName, string pPassword, string pDomainName) {
            object[] results = this.Invoke("IsADAuthenticatedWithARCOSLogin", new object[] {pAuthType, pDomain, pUserName, pPassword, pDomainName});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/IsADAuthenticatedWithARCOS", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsADAuthenticatedWithARCOS(int pAuthType, string pDomain, string pUserName, string pPassword, string pDomainName) {
            object[] results = this.Invoke("IsADAuthenticatedWithARCOS", new object[] {pAuthType, pDomain, pUserName, pPassword, pDomainName});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/UpdateMobileOTPRegistrationMultipleDBInstaces", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateMobileOTPRegistrationMultipleDBInstaces(UserDualFactorOTP objUseDual) {
            object[] results = this.Invoke("UpdateMobileOTPRegistrationMultipleDBInstaces", new object[] {objUseDual});
            return ((int)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/SendSMSToMobileNo", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendSMSToMobileNo(string pMobileNo, string pSMSMessage) {
            object[] results = this.Invoke("SendSMSToMobileNo", new object[] {pMobileNo, pSMSMessage});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/IsServiceValidatedSMonSys", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsServiceValidatedSMonSys(ARCOSServiceValidationBAParam pServiceValidationBAParam) {
            object[] results = this.Invoke("IsServiceValidatedSMonSys", new object[] {pServiceValidationBAParam});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetUserDisplayName", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserDisplayName(string pDomain, string pUserName, string pPassword, string pFindForUsername) {
            object[] results = this.Invoke("GetUserDisplayName", new object[] {pDomain, pUserName, pPassword, pFindForUsername});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetUserEmailID", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserEmailID(string pDomain, string pUserName, string pPassword, string pFindForUsername) {
            object[] results = this.Invoke("GetUserEmailID", new object[] {pDomain, pUserName, pPassword, pFindForUsername});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetMyIPAddress", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMyIPAddress(string Action, string pHostName, string pIPAddress) {
            object[] results = this.Invoke("GetMyIPAddress", new object[] {Action, pHostName, pIPAddress});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetVideoFileNameForSessionLogID", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetVideoFileNameForSessionLogID(string pSessionID) {
            object[] results = this.Invoke("GetVideoFileNameForSessionLogID", new object[] {pSessionID});
            return ((System.Data.DataTable)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/UpdateSELLERIXDeskInsightHostName", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateSELLERIXDeskInsightHostName(string Action, string pHostName, string pIPAddress) {
            object[] results = this.Invoke("UpdateSELLERIXDeskInsightHostName", new object[] {Action, pHostName, pIPAddress});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetHSMAPIUrl", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHSMAPIUrl() {
            object[] results = this.Invoke("GetHSMAPIUrl", new object[] {});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/IsConnected", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsConnected(string pValue) {
            object[] results = this.Invoke("IsConnected", new object[] {pValue});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/ExtendSessionDuration", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ExtendSessionDuration(string Action, string TimeBasedAccessID, string ServiceSessionID, string AccessTypeID, string Description, string SessionDurationDD, string SessionDurationHH, string SessionDurationMM) {
            object[] results = this.Invoke("ExtendSessionDuration", new object[] {Action, TimeBasedAccessID, ServiceSessionID, AccessTypeID, Description, SessionDurationDD, SessionDurationHH, SessionDurationMM});
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/GetServersSupportingServer", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetServersSupportingServer(string Action, string ServerID, string RemoteIP) {
            object[] results = this.Invoke("GetServersSupportingServer", new object[] {Action, ServerID, RemoteIP});
            return ((System.Data.DataTable)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/IsCommandRestrictedInTime", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsCommandRestrictedInTime(string[] parameter) {
            object[] results = this.Invoke("IsCommandRestrictedInTime", new object[] {parameter});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/SendSMSOTPToUser", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserDualFactorOTP SendSMSOTPToUser(UserDualFactorOTP objUDFSMSOTP, bool pIsDirectConnect) {
            object[] results = this.Invoke("SendSMSOTPToUser", new object[] {objUDFSMSOTP, pIsDirectConnect});
            return ((UserDualFactorOTP)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ARCOS/ARCONPAM_Validate_Setkey", RequestNamespace="http://ARCOS/", ResponseNamespace="http://ARCOS/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ARCONPAM_Validate_Setkey(string strID, string fromdate, string todate, string LicenseKey, string Mode) {
            object[] results = this.Invoke("ARCONPAM_Validate_Setkey", new object[] {strID, fromdate, todate, LicenseKey, Mode});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void SessionLogDataAsync(ARCOSSessionLog pARCOSSessionLog, string ARCOSConMode) {
            this.SessionLogDataAsync(pARCOSSessionLog, ARCOSConMode, null);
        }

        /// <remarks/>
        public void SessionLogDataAsync(ARCOSSessionLog pARCOSSessionLog, string ARCOSConMode, object userState) {
            if ((this.SessionLogDataOperationCompleted == null)) {
                this.SessionLogDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionLogDataOperationCompleted);
            }
            this.InvokeAsync("SessionLogData", new object[] {pARCOSSessionLog, ARCOSConMode}, this.SessionLogDataOperationCompleted, userState);
        }

        private void OnSessionLogDataOperationCompleted(object arg) {
            if ((this.SessionLogDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SessionLogDataCompleted(this, new SessionLogDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

    }

    /// <summary>
    /// Holds the results of one asynchronous web method call; each *CompletedEventArgs below types
    /// its Result.
    /// </summary>
    public class ARCOSWebDTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal ARCOSWebDTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        protected object FirstResult {
            get {
                this.RaiseExceptionIfNecessary();
                return this.results[0];
            }
        }
    }

    public class InitializeConnectionCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal InitializeConnectionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class GetConnectionDetailCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetConnectionDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class ReturnDataTableCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal ReturnDataTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return ((System.Data.DataTable)(this.FirstResult)); } }
    }

    public class ReturnOptimizedDataSetCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal ReturnOptimizedDataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public byte[] Result { get { return ((byte[])(this.FirstResult)); } }
    }

    public class ExecuteNonQueryCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal ExecuteNonQueryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class SessionLogDataCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal SessionLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class IsADAuthenticatedWithARCOSLoginCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal IsADAuthenticatedWithARCOSLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class IsADAuthenticatedWithARCOSCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal IsADAuthenticatedWithARCOSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class UpdateMobileOTPRegistrationMultipleDBInstacesCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal UpdateMobileOTPRegistrationMultipleDBInstacesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.FirstResult)); } }
    }

    public class SendSMSToMobileNoCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal SendSMSToMobileNoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class IsServiceValidatedSMonSysCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal IsServiceValidatedSMonSysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class GetUserDisplayNameCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetUserDisplayNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class GetUserEmailIDCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetUserEmailIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class GetMyIPAddressCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetMyIPAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class GetVideoFileNameForSessionLogIDCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetVideoFileNameForSessionLogIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return ((System.Data.DataTable)(this.FirstResult)); } }
    }

    public class UpdateSELLERIXDeskInsightHostNameCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal UpdateSELLERIXDeskInsightHostNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class GetHSMAPIUrlCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetHSMAPIUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class IsConnectedCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal IsConnectedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class ExtendSessionDurationCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal ExtendSessionDurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class GetServersSupportingServerCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetServersSupportingServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public System.Data.DataTable Result { get { return ((System.Data.DataTable)(this.FirstResult)); } }
    }

    public class IsCommandRestrictedInTimeCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal IsCommandRestrictedInTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.FirstResult)); } }
    }

    public class SendSMSOTPToUserCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal SendSMSOTPToUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public UserDualFactorOTP Result { get { return ((UserDualFactorOTP)(this.FirstResult)); } }
    }

    public class ARCONPAM_Validate_SetkeyCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal ARCONPAM_Validate_SetkeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.FirstResult)); } }
    }

    public class ReturnDataSetCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal ReturnDataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetFolderTimeCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetFolderTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetConfigurationValueCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetConfigurationValueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class InsertAPEMToolLogsCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal InsertAPEMToolLogsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetLogManagerSettingCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetLogManagerSettingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class UpdateUserLastLoginCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal UpdateUserLastLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetSessionLogDataCompletedEventArgs : ARCOSWebDTCompletedEventArgs {
        internal GetSessionLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
