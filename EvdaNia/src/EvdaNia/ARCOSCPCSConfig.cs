/*
 * Holds one server configuration record as public fields. Each field starts at a default: zero,
 * empty text, false, or "-100" for LOBID.
 */
using System;

namespace EvdaNia
{
    public class ARCOSCPCSConfig
    {
        public int ID = 0;
        public string DomainName = string.Empty;
        public string ServerIP = string.Empty;
        public string ServerPort = string.Empty;
        public bool IsActive = false;
        public string LOBID = "-100";
        /// <summary>
        /// ServerTypeId is kept as text. The enum member is converted to its integer value and then
        /// to a decimal string, so an untouched record carries that member's number as a string.
        /// </summary>
        public string ServerTypeId =Convert.ToInt32(ARCOSCPCSServerType.ARCOSWinPasswordChangeService).ToString();
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        public string ErsAdmin = string.Empty;
        public string ErsPassword = string.Empty;
    }
}
