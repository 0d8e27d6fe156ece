/*
 * Holds connection settings for a SecurID RADIUS server: address, shared key, port, timeout,
 * domain, an encryption flag and three Radius boolean flags. Port and timeout are kept as strings.
 */
namespace EvdaNia
{
    public class RSASecurIDRadiusServer
    {
        public bool IsEncrypted = false;
        public string GroupID = string.Empty;
        public string IPAddress = string.Empty;
        public string Sharedkey = string.Empty;
        public string PortNo = string.Empty;
        public string Timeout = string.Empty;
        public string DomainName = string.Empty;
        public bool RadiusUserAuth = false;
        public bool RadiusSecondFA = false;
        public bool RadiusUserDomain = false;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();

        public override string ToString()
        {
            return IPAddress + ":" + PortNo;
        }
    }
}
