/*
 * LOBConfigMaster describes a configuration setting, with its ID, data type, default and min/max
 * bounds all held as strings. LOBConfig pairs such a definition with a LOB and a per-LOB
 * ConfigValue, and its constructors fill in only the two IDs.
 */
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace EvdaNia
{
    public class LOBConfigMaster
    {
        public override string ToString()
        {
            return Description;
        }
        public int ID = 0;
        public int MainID = 0;
        public int SubID = 0;
        public bool IsServiceLevel = false;
        public ConfigDataType ConfigDataType = ConfigDataType.None;
        public string Description = string.Empty;
        public string DefaultValue = string.Empty;
        public string Minvalue = string.Empty;
        public string MaxValue = string.Empty;
    }
    public class LOBConfig
    {
        public LOB LOB = new LOB();
        public LOBConfigMaster LOBConfiguration = new LOBConfigMaster();
        public ServiceType ServiceType = ServiceType.NONE;
        public bool IsEncrypted = false;
        public string ConfigValue = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

        public LOBConfig() { }

        /// <summary>
        /// The nested LOB and LOBConfigMaster are created by field initializers before this body
        /// runs, so setting their IDs here cannot hit null.
        /// </summary>
        public LOBConfig(int LOBID)
        {
            LOB.CommonDetails.ID = LOBID;
        }

        public LOBConfig(int LOBID, int LOBConfigMasterID)
        {
            LOB.CommonDetails.ID = LOBID;
            LOBConfiguration.ID = LOBConfigMasterID;
        }

        /// <summary>
        /// Shows the configuration's Description via LOBConfigMaster.ToString.
        /// </summary>
        public override string ToString()
        {
            return LOBConfiguration.ToString();
        }
    }
}
