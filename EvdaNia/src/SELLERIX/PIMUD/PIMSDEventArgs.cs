using System;

namespace SELLERIX.PIMUD
{
    /// <summary>
    /// This class will carry the all the inforamtion about the service monitoring.      
    /// </summary>
    public class PIMSDEventArgs : EventArgs
    {

        #region Local Members

        /// <summary>
        /// Every string starts as empty rather than null, so unset fields read as "" unless a
        /// setter or constructor assigns null.
        /// </summary>
        string _ServiceName = "";
        string _State = "";
        string _ServiceLoggedOnAccount = "";
        string _HostName = "";
        string _HostIP = "";
        string _DomainName = "";
        /// <summary>
        /// Port is held as text and never parsed, so any value, including a non-numeric one, is
        /// accepted.
        /// </summary>
        string _Port = "";
        string _ProtocolType = "";
        string _ProcessLog = "";
        /// <summary>
        /// Starts false, so the default constructor yields a non-error log.
        /// </summary>
        bool _IsErrorInProcessLog = false;
        #endregion Local Members

        /// <summary>
        /// The log is stored exactly as given, with no null or empty check.
        /// </summary>
        public PIMSDEventArgs(string pProcessLog, bool pIsErrorInProcessLog)
        {
            _ProcessLog = pProcessLog;
            _IsErrorInProcessLog = pIsErrorInProcessLog;
        }

        /// <summary>
        /// Passing only a log always marks it as an error, so a plain informational log must use
        /// the two-argument overload with false.
        /// </summary>
        public PIMSDEventArgs(string pProcessLog)
        {
            _ProcessLog = pProcessLog;
            _IsErrorInProcessLog = true;
        }


        /// <summary>
        /// default constructor
        /// </summary>
        public PIMSDEventArgs()
        {
        }

        #region Public Properties

        /// <summary>
        /// Get or Set the ServiceName of service.
        /// </summary>
        public string ServiceName
        {
            // No setter in this class validates or trims its value.
            get { return _ServiceName; }
            set { _ServiceName = value; }
        }

        /// <summary>
        /// Get or Set the HostName (eg. system name/computer name) running the service
        /// </summary>
        public string HostName
        {
            get { return _HostName; }
            set { _HostName = value; }
        }


        /// <summary>
        /// Get or Set the State of the Service.
        /// </summary>
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>
        /// Get or Set the ServiceLoggedOnAccount for running the service
        /// </summary>
        public string ServiceLoggedOnAccount
        {
            get { return _ServiceLoggedOnAccount; }
            set { _ServiceLoggedOnAccount = value; }
        }

        /// <summary>
        /// Get or Set the Host IP Address(eg. system ip/computer ipaddress) running the service
        /// </summary>
        public string HostIP
        {
            get { return _HostIP; }
            set { _HostIP = value; }
        }

        /// <summary>
        /// Get or Set the DomainName (eg. DomainName/ComputerDomain) running the service
        /// </summary>
        public string DomainName
        {
            get { return _DomainName; }
            set { _DomainName = value; }
        }
        /// <summary>
        /// Gets or Sets the Port used for connection
        /// </summary>
        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        /// <summary>
        /// Gets or Sets the Protocol used for connection
        /// </summary>
        public string ProtocolType
        {
            get { return _ProtocolType; }
            set { _ProtocolType = value; }
        }

        /// <summary>
        /// Gets or Sets the process log of services
        /// </summary>
        public string ProcessLog
        {
            get { return _ProcessLog; }
            set { _ProcessLog = value; }
        }

        /// <summary>
        /// Gets or Sets the ErrorStatus
        /// </summary>
        public bool IsErrorInProcessLog
        {
            get { return _IsErrorInProcessLog; }
            set { _IsErrorInProcessLog = value; }
        }
        #endregion Public Properties
    }
}
