/*
 * Maps each service type to the kind of session log kept for it. It also defines plain data
 * holders for live session monitoring, predefined service templates, service access references,
 * per-LOB reference validation settings, web service validation parameters and API reference
 * mappings. GetSessionLogType is a fixed lookup with no shared state. ARCOSServiceReference is the
 * one holder with derived logic: it judges a reference as empty or valid from its number and other
 * details. The remaining classes are public fields with defaults that callers fill in and read.
 */
using System;

namespace EvdaNia
{
    /// <summary>
    /// Return sesion log type for each method
    /// </summary>
    public static class ServiceLogMethod
    {
        /// <summary>
        /// Returns ARCOS asscess method log type
        /// </summary>
        /// <param name="ConMethod">Service Type</param>
        /// <returns>Returns log type</returns>
        public static ARCOSLogMethod GetSessionLogType(ServiceType ConMethod)
        {
            // NoLog is only a starting value: every branch below assigns a type, including the
            // final else, so this method never returns NoLog.
            ARCOSLogMethod ConLogType = ARCOSLogMethod.NoLog;
            // The first matching comparison wins. Terminal, SSH, Telnet and query-tool types get
            // DBLog, for example SSHLINUX or OracleQA. RDP sessions and App-prefixed launched
            // applications get RDPLog, for example AppToadOracle. MSSQLEMLocal and IBMAS400 also
            // get RDPLog although they are not App types. Any type not named here, including a
            // newly added enum member, falls to the final else and gets RDPLog, so a new type that
            // needs DBLog must be given its own branch.
            if (ConMethod == ServiceType.SSHTelnet) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.WindowsRDP) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.MSSQLEMLocal) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.SybaseQA) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.MySQLQA) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.TelnetROUTER) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.SSHUNIX) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.SSHLINUX) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.DB2QA) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.AIX) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.IBMAS400) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.IBMAS390) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.OracleQA) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.MSSQLQA) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.MSSQLEMRDP) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.SSHOracleSQLPlus) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.DMZSSHLinux) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.DMZSSHTelnet) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.TelnetJuniperRouterSSG20) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.TelnetJuniperRouterJ2300) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.DMZWindowsRDP) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppToadOracle) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppToadDB2) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppSQLDeveloperOracle) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppSmarTermTelnet) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppSmarTermSSH2) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppWebBrowser) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppUNIXGUI) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppKVMSwitchSSH2) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppKVMSwitchBrowser) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppHMCBrowser) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppBrocadeSwitchBrowser) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppMDSSwitchJAVAClient) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppIBMTotalStorageProductivityCenter) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppCiscoDeviceManager) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppClearCaseRemoteClient) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppIBMConsoleBrowser) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppPortalInternalAdministrationBrowser) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppVMwarevSphereClient) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.SSHRouter) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.SSHSwitch) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.SSHFirewall) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.TelnetSwitch) ConLogType = ARCOSLogMethod.DBLog;
            else if (ConMethod == ServiceType.AppMySQLAdministrator) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMBSC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMMSC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMMGW) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMEMS) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMMINOS) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMNGN) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTEGSMUGMSC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMABSC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMAMSC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMAMGW) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMAGMGW) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMAGMSC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMAPOMC) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppNetnumanZTECDMAEMS) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppGOGlobalAlcatel) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppHuaweiHLRSMU) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppCheckPoint) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppCiscoASDM) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppPLSQLDeveloperOracle) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppAMDOCSCRM) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppClarifyClient) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.AppSingleView) ConLogType = ARCOSLogMethod.RDPLog;
            else if (ConMethod == ServiceType.SSHSybaseISQL) ConLogType = ARCOSLogMethod.DBLog;
            else ConLogType = ARCOSLogMethod.RDPLog;


            return ConLogType;
        }
    }
    /// <summary>
    /// Snapshot of one monitored service session. It links the service session, user session,
    /// service and user by id, and carries the last command, the last screen image, the addresses
    /// and ports used, and the session state along with any freeze details.
    /// </summary>
    public class ServiceLogRealTime
    {
        
        public int ID = 0;
        public int ServiceSessionID = 0;
        public int UserSessionID = 0;
        public int ServiceID = 0;
        public int UserID = 0;
        public string LastCommand = string.Empty;
        /// <summary>
        /// Defaults to null, so a reader must check for null before drawing or saving the image.
        /// </summary>
        public System.Drawing.Image LastSnap = null;
        public string IPAddressLan = string.Empty;
        public string IPAddressNAT = string.Empty;
        /// <summary>
        /// Port1 and Port2 are separate integers that both default to 0.
        /// </summary>
        public int Port1 = 0;
        public int Port2 = 0;
        /// <summary>
        /// Starts at 1. StateEnum names only the value 3, so casting 1 to StateEnum gives an
        /// unnamed value.
        /// </summary>
        public int State = 1;
        
        /// <summary>
        /// The freeze fields default to 0 and an empty message until a freeze is recorded.
        /// </summary>
        public int FreezedByUserID = 0;
        public int FreezedByUserSessionID = 0;
        public string FreezedMessage = string.Empty;
        /// <summary>
        /// Held as an int rather than a bool, and defaults to 0.
        /// </summary>
        public int IsRealTimeSessionMonitoringActive = 0;

        /// <summary>
        /// Values of State other than the starting 1.
        /// </summary>
        public enum StateEnum
        {
            /// <summary>
            /// Equal to 3, so it can be compared with State after an int cast.
            /// </summary>
            Freezed_By_System_Time = 3
        }
    }

    /// <summary>
    /// Describes a predefined template for one service type and option type, with a description and
    /// shared common properties.
    /// </summary>
    public class ServicePredefinedTemplates
    {
        /// <summary>
        /// Defaults to -1 rather than 0. Note that OptionTypeID, unlike this field, is a string.
        /// </summary>
        public int ServiceTypeID = -1;
        public string ServiceType = "";
        public string OptionTypeID = "";
        public string OptionType = "";
        public string Description = string.Empty;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
    }

    /// <summary>
    /// Holds the reference a user gives for a service access: a reference number, free-text other
    /// details, an error message, and four option values, each with its own flag.
    /// </summary>
    public class ARCOSServiceReference
    {
        #region Public Members Data
        private string strServiceReferenceNo = string.Empty;
        private string strOtherDetails = string.Empty;
        private string strErrorMessage = string.Empty;
        /// <summary>
        /// The four option strings default to empty. The matching IsReferenceOption flags are
        /// declared separately and are not tied to these strings by any code here.
        /// </summary>
        public string ReferenceOption1 = "",ReferenceOption2 = "",ReferenceOption3 = "",ReferenceOptionOther = "";
	    public bool IsReferenceOption1 = false,IsReferenceOption2 = false,
            IsReferenceOption3 = false, IsReferenceOptionOther = false;
        #endregion

        #region Public Property

        /// <summary>
        /// True only when both the reference number and the other details are exactly empty. A
        /// whitespace-only value counts as present here, although IsReferenceValid trims before
        /// checking. A null value also makes this false, because null is not equal to string.Empty.
        /// </summary>
        public bool IsNull
        {
            get
            {
                if (strServiceReferenceNo == string.Empty && strOtherDetails == string.Empty) return true;
                return false;
            }
        }

        /// <summary>
        /// Returns only the reference number, so OtherDetails never appears in the text form.
        /// </summary>
        public override string ToString()
        {
            return strServiceReferenceNo;
        }

        /// <summary>
        /// The setter stores any value, including null. If ServiceReferenceNo or OtherDetails is
        /// null, reading IsReferenceValid throws when it calls Trim.
        /// </summary>
        public string ServiceReferenceNo
        {
            get { return strServiceReferenceNo; }
            set { strServiceReferenceNo = value; }
        }

        public string OtherDetails
        {
            get { return strOtherDetails; }
            set { strOtherDetails = value; }
        }

        /// <summary>
        /// False only when the trimmed number has at most 3 characters and the trimmed other
        /// details are empty. Examples: " AB1 " with no details trims to "AB1", length 3, so it is
        /// invalid. "AB12" is valid. An empty number with details "see note" is valid. "AB" with no
        /// details is not null yet still invalid.
        /// </summary>
        public bool IsReferenceValid
        {
            get 
            {
                if (ServiceReferenceNo.Trim().Length <= 3 && OtherDetails.Trim() == "") return false;
                return true;
            }
        }

        /// <summary>
        /// Stored as given. Nothing in this class sets it from the validity checks.
        /// </summary>
        public string ErrorMessage
        {
            get { return strErrorMessage; }
            set { strErrorMessage = value; }
        }

        #endregion
    }

    /// <summary>
    /// Sets out the reference options offered for a service. Options 1 to 3 each have an enable
    /// flag, a label and a short code. The Other option has a flag and a label but no short code.
    /// </summary>
    public class ServiceReferenceTemplate
    {
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

        public bool IsEnableReferenceOption1 = false;
        public string ReferenceOption1 = string.Empty;
        public string ReferenceOption1ShortCode = string.Empty;

        public bool IsEnableReferenceOption2 = false;
        public string ReferenceOption2 = string.Empty;
        public string ReferenceOption2ShortCode = string.Empty;

        public bool IsEnableReferenceOption3 = false;
        public string ReferenceOption3 = string.Empty;
        public string ReferenceOption3ShortCode = string.Empty;

        public bool IsEnableReferenceOptionOther = false;
        public string ReferenceOptionOther = string.Empty;
    }

    /// <summary>
    /// Per-LOB settings for checking each reference option. For each of the four options it holds a
    /// validate flag, a method string, an attempt limit and an IP-address flag.
    /// </summary>
    public class ServiceReferenceTemplateLOBConfig
    {
        public int LOBID = 0;
        public string LOBName = string.Empty ;
        public bool IsLOBConfigEnabled = false;
        //Option1
        public bool IsValidateReferenceOption1 = false;
        public string ReferenceMethodOption1 = string.Empty;
        /// <summary>
        /// The attempt limits for all four options default to 0.
        /// </summary>
        public int AllowMaxAttemptsOption1 = 0;
        //Option2
        public bool IsValidateReferenceOption2 = false;
        public string ReferenceMethodOption2 = string.Empty;
        public int AllowMaxAttemptsOption2 = 0;
        //Option3
        public bool IsValidateReferenceOption3 = false;
        public string ReferenceMethodOption3 = string.Empty;
        public int AllowMaxAttemptsOption3 = 0;
        //OptionOther
        public bool IsValidateReferenceOptionOther = false;
        public string ReferenceMethodOptionOther = string.Empty;
        public int AllowMaxAttemptsOptionOther = 0;

        /// <summary>
        /// These flags pair with the four options above in the same order: Option1, Option2,
        /// Option3, Other.
        /// </summary>
        public bool IsIPAddressReferenceOption1 = false;
        public bool IsIPAddressReferenceOption2 = false;
        public bool IsIPAddressReferenceOption3 = false;
        public bool IsIPAddressReferenceOptionOther = false;

        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }


    /// <summary>
    /// Groups the values passed when a reference is checked through a web service: the scenario,
    /// the user and group, the ticket, CR, task and SR numbers, the server IP and service details.
    /// It also holds fields for the returned value and the response XML.
    /// </summary>
    public class WebServiceValidatingParam
    {
        public bool ValidateServiceReference = false;
        public string ScenarioName = "";
        public string UserName = "";
        public string TicketNo = "";
        public string CRNo = "";
        public string TaskNo = "";
        public string ServerIPAddress = "";
        /// <summary>
        /// Defaults to false, independent of ValidateServiceReference.
        /// </summary>
        public bool IsValidateServerIP = false;
        public string UserGroup = "";
        public string SRTaskNumber = "";
        public string WebServiceURL = "";
        public string ReturnValue = "";
        /// <summary>
        /// Defaults to 0 like the LOB attempt limits.
        /// </summary>
        public int AllowedMaxAttempts = 0; 

        public string ServiceUserName = "";
        /// <summary>
        /// Port and DB instance are kept as strings, not parsed numbers.
        /// </summary>
        public string ServicePort = "";
        public string ServiceDBInstance = "";
        public string ServiceType = "";
        public string UniqueRandomNumber = "";

        /// <summary>
        /// Both default to false and empty, so a reader cannot tell an unset response from an empty
        /// one by these defaults alone.
        /// </summary>
        public bool IsResponseTagSet = false;
        public string ResponseXML = "";  
    }

    /// <summary>
    /// Mapping for a reference API: an enabled flag (default false), the URL, a mapping tag, four
    /// free parameters and an action type, all defaulting to empty strings.
    /// </summary>
    public class APIReferenceMapping
    {
        public bool ISEnabled = false;
        public string APIURL = string.Empty;
        public string APIMappingTag = string.Empty;
        public string Param1 = string.Empty;
        public string Param2 = string.Empty;
        public string Param3 = string.Empty;
        public string Param4 = string.Empty;
        public string ActionType = string.Empty;
    }


    /// <summary>
    /// Per-LOB access reference settings. Option1 has only a string value, while Option2 has both a
    /// validate flag and a string. A single ReferenceMethodURL serves the whole template.
    /// </summary>
    public class ServiceAccessReferenceTemplate
    {
        public int Id = 0;
        public int LOBID = 0;
        public string LOBName = string.Empty;
        public bool IsLOBConfigEnabled = false;
        //Option1
        public string ValidateReferenceOption1 = string.Empty;

        //Option2
        public bool IsValidateReferenceOption2 = false;
        public string ValidateReferenceOption2 = string.Empty;
        public string ReferenceMethodURL = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }


}
