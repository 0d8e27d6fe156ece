/*
 * Holds a monitoring entry's description, address, three validation flags starting false and eight
 * free-form string slots, plus a common-properties object created with each instance, so
 * Properties is not null unless reassigned.
 */
namespace EvdaNia
{
    public class ServerMonitoringSystem
    {
        public string Description = string.Empty;
        public string URL = string.Empty;
        public bool IsValidateLOBProfile = false;
        public bool IsValidateServiceType = false;
        public bool IsValidateUserName = false;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public string FreeField5 = string.Empty;
        public string FreeField6 = string.Empty;
        public string FreeField7 = string.Empty;
        public string FreeField8 = string.Empty;

        public ObjectCommonProperties Properties = new ObjectCommonProperties();
    }
}
