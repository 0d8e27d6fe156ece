
namespace EvdaNia
{
    /// <summary>
    /// Endpoint bascialted access control information. This holds the details of IP, logon,BIOS etc 
    /// of endpoint machine.
    /// </summary>
    public class EndpointBasedControlSettings
    {
        /// <summary>
        /// Numeric fields default to 0 and flags to false, so a fresh instance reads as disabled
        /// and inactive until filled.
        /// </summary>
        public int ID = 0;
        public int UserID = 0;
        public bool IsEnableEPBA = false;
        /// <summary>
        /// The identity fields default to empty strings. An unset value is "" rather than null, so
        /// checks for a missing value must test for empty.
        /// </summary>
        public string IPAddress = string.Empty;
        public string MACAddress = string.Empty;
        public string ProcessorID = string.Empty;
        public string BIOSSN = string.Empty;
        public string HostName = string.Empty;
        public string EndpointLogon = string.Empty;
        public bool IsActive = false;
        /// <summary>
        /// Access type Master
        /// </summary>
        public int FilterTypeMaster = 0;
        /// <summary>
        /// Specifies the type of the filer.
        /// </summary>
        public string FilterType = string.Empty;
        public string Details = string.Empty;
        //Free fields
        public string FreeField1 = string.Empty;
        /// <summary>
        /// FreeField1 to FreeField8 have no fixed meaning in this class and default to "".
        /// </summary>
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public string FreeField5 = string.Empty;
        public string FreeField6 = string.Empty;
        public string FreeField7 = string.Empty;
        public string FreeField8 = string.Empty;

        //Created by and modified by user details
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

    }
}
