/*
 * Holds the settings for one SMS gateway as plain public fields with no logic: an endpoint URL,
 * credentials, a sender ID, OTP length and template, success and error flags, and a set of TAG_
 * strings that sit beside several of the value fields, such as TAG_SenderID beside SenderID.
 */
namespace EvdaNia
{
    public class SMSGateway
    {
        //Variable Description
        public bool IsEnabled = false;
        public string GatewayMethod = string.Empty;
        public string Description = string.Empty;
        public string URL = string.Empty;
        public string TAG_UserName = string.Empty;
        public string TAG_Password = string.Empty;
        public string TAG_MobileNo = string.Empty;
        public string TAG_Message = string.Empty;
        public string TAG_SenderID = string.Empty;
        public string TAG_SMSOTP = string.Empty;
        public string TAG_FREEFEILD2 = string.Empty;
        public string TAG_FREEFEILD3 = string.Empty;
        public string SuccessFlag = string.Empty;
        public string SenderID = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        /// <summary>
        /// Defaults to 4; nothing here checks it, so a zero or negative length is kept as given.
        /// </summary>
        public int SMSOTPLength = 4;
        public string SMSOTPTemplate = string.Empty;
        public string ErrorFlag = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3= string.Empty;
        public string FreeField4 = string.Empty;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
    }
}
