/*
 * Settings for one voice-biometric authentication endpoint: method, URL, TAG_ strings for user,
 * mobile number and message, success and error flags with their paired As values, credentials, a
 * request timeout, an end-user error message, flags and free fields.
 */
namespace EvdaNia
{
    public class VoiceBiometricAuthentication
    {
        public int ID = 0;
        public bool IsEnabled = false;
        public string Method = string.Empty;
        public string MethodDescription = string.Empty;
        public string URL = string.Empty;
        public string TAG_ARCOSUser = string.Empty;
        public string TAG_ARCOSUserMobileNo = string.Empty;
        public string TAG_ARCOSMessage = string.Empty;
        public string SuccessFlag = string.Empty;
        public string SuccessFlagAs = string.Empty;
        public string ErrorFlag = string.Empty;
        public string ErrorFlag_As = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        /// <summary>
        /// Defaults to 0; the unit and how 0 is treated are decided by the code that reads it.
        /// </summary>
        public int RequestTimeout = 0;
        public string EndUserErrorMessage = string.Empty;
        public bool IsActive = false;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
