/*
 * Holds one user's dual-factor OTP enrollment: user ID and name, whether it is enabled, the
 * dual-factor ID, mobile number, IMEI or MAC, validation key, password and code, assigner and
 * secret key. Each public property reads and writes one private field with no checks, so nulls and
 * any string are stored as given.
 */
namespace EvdaNia
{
   public class UserDualFactorOTP
    {
        //Variable Declaration
        string strActionType    =   string.Empty;
        string strUserID        =   string.Empty;
        string strUserName      =   string.Empty;
        /// <summary>
        /// An int that backs DualFactorID and defaults to 0.
        /// </summary>
        int strDualFactorMasterID         = 0;
        bool bolIsEnabled       =   false;
        string strMobileNo      =   string.Empty;
        string strIMEIMAC       =   string.Empty;
        string strValidationKey         =   string.Empty;
        string strValidationPassword    =   string.Empty;
        string strValidationCode        =   string.Empty;
        /// <summary>
        /// Starts as a new instance, but the CommonDetails setter can replace it with null.
        /// </summary>
        ObjectCommonProperties ocpCommonDetails=    new ObjectCommonProperties();
        string strAssignedBy    =   string.Empty;
        string strSecretKey     =   string.Empty;
        //Variable Description
        public string ActionType { get { return strActionType; } set { strActionType = value; } }
        /// <summary>
        /// UserID is a string here, while other records in this namespace use int user IDs.
        /// </summary>
        public string UserID { get { return strUserID; } set { strUserID = value; } }
        public string UserName { get { return strUserName; } set { strUserName = value; } }
        public bool IsEnabled { get { return bolIsEnabled; } set { bolIsEnabled = value; } }
        public int DualFactorID { get { return strDualFactorMasterID; } set { strDualFactorMasterID = value; } }
        public string MobileNo { get { return strMobileNo; } set { strMobileNo = value; } }
        public string IMEIMAC { get { return strIMEIMAC; } set { strIMEIMAC = value; } }
        public string ValidationPassword { get { return strValidationPassword; } set { strValidationPassword = value; } }
        public string ValidationKey { get { return strValidationKey; } set { strValidationKey = value; } }
        public string ValidationCode { get { return strValidationCode; } set { strValidationCode = value; } }
        public ObjectCommonProperties CommonDetails { get { return ocpCommonDetails; } set { ocpCommonDetails = value; } }
        public string AssignedBy { get { return strAssignedBy; } set { strAssignedBy = value; } }
        public string SecretKey { get { return strSecretKey; } set { strSecretKey = value; } }
    }
}
