/*
 * Describes one outbound web API call: ID, URL and XML body, HTTP request settings, network
 * credentials, optional proxy settings, eight free fields and an active flag.
 */
namespace EvdaNia
{
    public class WebAPIConfig
    {
        public int ID = 0;
        public string APIID = string.Empty;
        /// <summary>
        /// The defaults describe an XML POST: method "http", request method "POST", content type
        /// text/xml in UTF-8 and accept text/xml; each is plain text that can be overwritten.
        /// </summary>
        public string Method = "http";
        public string Description = string.Empty;
        public string URL = string.Empty;
        public string XMLData = string.Empty;
        public string RequestMethod = "POST";
        public string RequestContentType = "text/xml;charset=\"utf-8\"";
        public string RequestAccept = "text/xml";
        public string NetworkUserName = string.Empty;
        public string NetworkPassword = string.Empty;        
        /// <summary>
        /// The proxy URL and credentials sit beside this flag, which starts false.
        /// </summary>
        public bool IsProxyEnabled = false;
        public string ProxyURL = string.Empty;
        public string ProxyUserName = string.Empty;
        public string ProxyPassword = string.Empty;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public string FreeField5 = string.Empty;
        public string FreeField6 = string.Empty;
        public string FreeField7 = string.Empty;
        public string FreeField8 = string.Empty;
        public bool IsActive = false;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
