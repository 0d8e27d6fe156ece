/*
 * Event data used by the discovery classes for two kinds of message. One is a progress or error
 * line, carried in ProcessLog and IsErrorInProcessLog. The other is a discovered-account record,
 * built with the parameterless constructor and marked with IsUserFound. Every string field starts
 * as an empty string, so an unset property reads as "" rather than null, and all values, including
 * dates and flags such as IsActive, are stored as text.
 */
using System;

namespace SELLERIX.PIMUD
{
    /// <summary>
    /// A mutable set of properties: senders build an instance, set its properties one by one and
    /// raise it once.
    /// </summary>
    public class PIMUDEventArgs : EventArgs
    {
        private string _IPAddress = "";
        private string _HostName = "";
        private string _UserName = "";
        private string _AdsPath = "";
        private string _UserDisplayName = "";
        private string _DomainName = "";
        private string _DBInstance = "";
        private string _Port = "";
        private string _ProtocolType = "";
        private string _CreatedOn = "";
        private string _LastUpdatedOn = "";
        private string _PrivilegeLevel = "";
        private string _IsActive = "";
        private string _IsHasAccess = "";
        private string _ARCOSStatus = "";
        private string _LastDiscovered = "";
        private bool _IsUserFound = false;
        private string _ProcessLog = "";
        private bool _IsErrorInProcessLog = false;
        private string _LastPasswordChange = "";
        private string _LastLogon = "";
        private string _GroupIDName = "";

        /// <summary>
        /// Lets the caller choose the error flag; DB2 and Desktop pass false for routine progress
        /// lines.
        /// </summary>
        public PIMUDEventArgs(string pProcessLog, bool pIsErrorInProcessLog)
        {
            _ProcessLog = pProcessLog;
            _IsErrorInProcessLog = pIsErrorInProcessLog;
        }

        /// <summary>
        /// Always flags the message as an error, so one-argument messages such as 'Resolved IP
        /// Address : ...' count as errors too.
        /// </summary>
        public PIMUDEventArgs(string pProcessLog)
        {
            _ProcessLog = pProcessLog;
            _IsErrorInProcessLog = true;
        }

        /// <summary>
        /// Used for account records and for the empty ParentRefreshReceived argument; ProcessLog
        /// stays empty and IsErrorInProcessLog stays false.
        /// </summary>
        public PIMUDEventArgs()
        {
        }

        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }
        public string HostName
        {
            get { return _HostName; }
            set { _HostName = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string AdsPath
        {
            get { return _AdsPath; }
            set { _AdsPath = value; }
        }
        public string UserDisplayName
        {
            get { return _UserDisplayName; }
            set { _UserDisplayName = value; }
        }
        public string DomainName
        {
            get { return _DomainName; }
            set { _DomainName = value; }
        }
        /// <summary>
        /// Backed by _DBInstance; the property and field names differ.
        /// </summary>
        public string DBInstanceName
        {
            get { return _DBInstance; }
            set { _DBInstance = value; }
        }
        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        public string ProtocolType
        {
            get { return _ProtocolType; }
            set { _ProtocolType = value; }
        }
        public string CreatedOn
        {
            get { return _CreatedOn; }
            set { _CreatedOn = value; }
        }
        public string LastUpdatedOn
        {
            get { return _LastUpdatedOn; }
            set { _LastUpdatedOn = value; }
        }
        public string PrivilegeLevel
        {
            get { return _PrivilegeLevel; }
            set { _PrivilegeLevel = value; }
        }
        /// <summary>
        /// Holds text, such as the Account active value from net user on a desktop or 'Unknown'
        /// from the DB2 query.
        /// </summary>
        public string IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }
        /// <summary>
        /// 'Yes' or 'No' on the desktop path, 'Unknown' on the DB2 path.
        /// </summary>
        public string IsHasAccess
        {
            get { return _IsHasAccess; }
            set { _IsHasAccess = value; }
        }
        public string ARCOSStatus
        {
            get { return _ARCOSStatus; }
            set { _ARCOSStatus = value; }
        }
        public string LastDiscovered
        {
            get { return _LastDiscovered; }
            set { _LastDiscovered = value; }
        }
        /// <summary>
        /// Set to true on every account record built in DB2 and Desktop, and left false on log
        /// messages.
        /// </summary>
        public bool IsUserFound
        {
            get { return _IsUserFound; }
            set { _IsUserFound = value; }
        }
        public string ProcessLog
        {
            get { return _ProcessLog; }
            set { _ProcessLog = value; }
        }
        public bool IsErrorInProcessLog
        {
            get { return _IsErrorInProcessLog; }
            set { _IsErrorInProcessLog = value; }
        }
        public string LastPasswordChange
        {
            get { return _LastPasswordChange; }
            set { _LastPasswordChange = value; }
        }
        public string LastLogon
        {
            get { return _LastLogon; }
            set { _LastLogon = value; }
        }
        public string GroupIDName
        {
            get { return _GroupIDName; }
            set { _GroupIDName = value; }
        }
    }
}
