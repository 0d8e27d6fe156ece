/*
 * Carries one staging or log-server record for a LOB as plain public fields. Numbers start at
 * zero, flags start false and text starts empty until a caller fills them.
 */
namespace EvdaNia
{
    public class ARCOSLOBStagingLogServer
    {
        public int ID = 0;
        public int LOBID = 0;
        public string LOBName = "";
        public bool IsStagingServer = false;
        public string Description = string.Empty;
        public string StagingServerURL = string.Empty;
        public string WebDTURL= string.Empty;
        public bool IsLogViewerWeb = false;
        public string LVWWebDTURL = string.Empty;
        public string ArchivalVideoPath = string.Empty;
        public string WebDavPath = string.Empty;
        public string UserName = string.Empty;
        public string Passsword = string.Empty;
        public string Domain = string.Empty;
        public bool ArchivalStorage = false;
        public bool IsActive = false;
        /// <summary>
        /// The initializer runs for each new instance, so every record gets its own
        /// ObjectCommonProperties object rather than sharing one.
        /// </summary>
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
