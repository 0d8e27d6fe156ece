/*
 * Describes one file-server configuration: server and gateway addresses with ports and their
 * credentials, server type, storage path, and a maximum file size kept as a string. It also holds
 * an auto-cleanup age in days, creator details, a deletion flag, and the owning LOB id and name.
 */
using System;

namespace TalveRel.SELLERIX.API.Models
{
    public class FileServerDetails
    {
        public int fsd_id { get; set; }
        public string fsd_fileserveripaddresswithport { get; set; }
        public string fsd_fileserverusername { get; set; }
        public string fsd_fileserverpassword { get; set; }
        public string fsd_gatewayipwithport { get; set; }
        public string fsd_gatewayipusername { get; set; }
        public string fsd_gatewayippassword { get; set; }
        public string fsd_fileservertype { get; set; }
        public string fsd_filepathofserver { get; set; }
        public string fsd_maxfilesize { get; set; }
        public int fsd_autocleanupindays { get; set; }
        public string fsd_createdby { get; set; }
        public string fsd_createdby_Id { get; set; }
        /// <summary>
        /// Nullable, so a record can have no creation time.
        /// </summary>
        public DateTime? fsd_createdon { get; set; }
        public bool fsd_isdeleted { get; set; }
        public int fsd_Lob_ID { get; set; }
        public string fsd_Lob_Name { get; set; }
    }
}
