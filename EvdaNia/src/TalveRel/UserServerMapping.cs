/*
 * Holds one record's values as a mutable set of properties: file details (ID, name, creator), a
 * user and user group, a service with its server IP, service user name and server group, plus two
 * remark/status pairs and a flag. Each property reads and writes its own private field directly,
 * with no checks or conversions, so callers can store any value, null strings included.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Data.SqlClient;
using IxleVel;

namespace TalveRel
{
    public class UserServerMapping
    {
        /// <summary>
        /// Every field starts at a non-null default (zero for numbers, an empty string for text,
        /// false for booleans), so a new instance never returns null until a caller assigns one.
        /// </summary>
        private Int64 _FileID = 0;
        private string _FileName = string.Empty;
        private string _Created_by = string.Empty;
        private Int64 _UserID = 0;
        private string _UserName = string.Empty;
        /// <summary>
        /// UserGroup_Id and ServerGroup_ID are int while the other IDs are Int64, so group IDs
        /// cannot hold values beyond the int range.
        /// </summary>
        private int _UserGroup_Id = 0;
        private string _UserGroup_Name = string.Empty;
        private Int64 _Service_ID = 0;
        private string _Server_IP = string.Empty;
        private string _ServiceUserName = string.Empty;
        private int _ServerGroup_ID = 0;
        private string _ServerGroupName = string.Empty;
        private string _Remarks = string.Empty;
        private bool _Status = false;
        /// <summary>
        /// This remark/status pair is separate from _Remarks and _Status; setting one pair leaves
        /// the other unchanged.
        /// </summary>
        private string _Valid_Remarks = string.Empty;
        private bool _Valid_Status = false;
        private string _Flag = string.Empty;

        public Int64 FileID { get { return _FileID; } set { _FileID = value; } }
        public string FileName { get { return _FileName; } set { _FileName = value; } }
        public string Created_by { get { return _Created_by; } set { _Created_by = value; } }

        public Int64 UserID { get { return _UserID; } set { _UserID = value; } }
        public int UserGroup_Id { get { return _UserGroup_Id; } set { _UserGroup_Id = value; } }
        public string UserGroup_Name { get { return _UserGroup_Name; } set { _UserGroup_Name = value; } }

        public Int64 Service_ID { get { return _Service_ID; } set { _Service_ID = value; } }
        public string Server_IP { get { return _Server_IP; } set { _Server_IP = value; } }
        public string ServiceUserName { get { return _ServiceUserName; } set { _ServiceUserName = value; } }
        public int ServerGroup_ID { get { return _ServerGroup_ID; } set { _ServerGroup_ID = value; } }
        public string ServerGroupName { get { return _ServerGroupName; } set { _ServerGroupName = value; } }
        public string Remarks { get { return _Remarks; } set { _Remarks = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public bool Status { get { return _Status; } set { _Status = value; } }
        public string Flag { get { return _Flag; } set { _Flag = value; } }

        public string Valid_Remarks { get { return _Valid_Remarks; } set { _Valid_Remarks = value; } }
        public bool Valid_Status { get { return _Valid_Status; } set { _Valid_Status = value; } }

    }
}
