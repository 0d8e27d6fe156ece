/*
 * Holds one network interface record for a server: its address, description, owning server id,
 * audit stamps and a change-status flag. Each property is a plain get/set over a private backing
 * field with no checks, so any value, including null, is stored as given. ToString returns only
 * the interface address, so any list or string formatting that shows this object displays that
 * address. The status flag starts as NotChanged and changes only when a caller sets
 * GetRecordStatus.
 */
using System;

namespace EvdaNia
{
    public class MultipleIntefaces
    {
        /// <summary>
        /// Despite the str prefix these are DateTime fields; they hold DateTime.MinValue until
        /// CreatedOn or ModifiedOn is assigned.
        /// </summary>
        private DateTime strCreatedOn;
        private DateTime strModifiedOn;

        /// <summary>
        /// Both ids start at zero and stay there until a caller assigns them.
        /// </summary>
        private int strID = 0;
        private int strServerID = 0;
        private string strInterfaceIP = "";
        private string strInterfaceDescription = "";
        private string strCreatedBy = "";
        private string strModifiedBy = "";
        /// <summary>
        /// Starts as NotChanged and is exposed through GetRecordStatus, which, despite its name, is
        /// a read-write property.
        /// </summary>
        RecordStatus stmRecordStatus = RecordStatus.NotChanged;

        public override string ToString()
        {
            // Returns the address alone; if InterfaceIP was set to null, ToString returns null
            // too.
            return strInterfaceIP;
        }

        public int ID
        {
            get
            {
                return strID;
            }
            set
            {
                strID = value;
            }
        }
        public int ServerID
        {
            get
            {
                return strServerID;
            }
            set
            {
                strServerID = value;
            }
        }
        public string InterfaceIP
        {
            get
            {
                return strInterfaceIP;
            }
            set
            {
                strInterfaceIP = value;
            }
        }
        public string InterfaceDescription
        {
            get
            {
                return strInterfaceDescription;
            }
            set
            {
                strInterfaceDescription = value;
            }
        }
        public string CreatedBy
        {
            get
            {
                return strCreatedBy;
            }
            set
            {
                strCreatedBy = value;
            }
        }
        public DateTime CreatedOn
        {
            get
            {
                return strCreatedOn;
            }
            set
            {
                strCreatedOn = value;
            }
        }
        public string ModifiedBy
        {
            get
            {
                return strModifiedBy;
            }
            set
            {
                strModifiedBy = value;
            }
        }
        public DateTime ModifiedOn
        {
            get
            {
                return strModifiedOn;
            }
            set
            {
                strModifiedOn = value;
            }
        }
        public RecordStatus GetRecordStatus
        {
            get
            {
                return stmRecordStatus;
            }
            set
            {
                stmRecordStatus = value;
            }
        }
    }
}
