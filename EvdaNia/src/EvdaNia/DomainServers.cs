namespace EvdaNia
{
    /// <summary>
    /// Represents a domain server.
    /// </summary>
    public class DomainServers
    {
        #region Constructor
        /// <summary>
        /// Constructs the instances.
        /// </summary>
        public DomainServers()
        {
        }
        #endregion


        #region Methods
        /// <summary>
        /// Returns the domain server.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the server string alone, so lists or bindings that call ToString show
            // DomainServer, or an empty string when it has not been set.
            return this.DomainServer;
        }
        #endregion

        #region Properties and variables
        private string strDomainServer = string.Empty;

        /// <summary>
        /// Domain server.
        /// </summary>
        public string DomainServer
        {
            get { return strDomainServer; }
            set { strDomainServer = value; }
        }

        private string strDomainName = string.Empty;

        /// <summary>
        /// This is the domain name field. Domain name is a readable name for domain. This is unique.
        /// </summary>
        public string DomainName
        {
            get { return strDomainName; }
            set { strDomainName = value; }
        }

        private string strDomainExtension = string.Empty;

        /// <summary>
        /// Extension of the domain.
        /// </summary>
        public string DomainExtension
        {
            get { return strDomainExtension; }
            set { strDomainExtension = value; }
        }

        private string strFreeField1 = string.Empty;

        /// <summary>
        /// Represents the first free filed of DomainServer.
        /// </summary>
        public string FreeField1
        {
            get { return strFreeField1; }
            set { strFreeField1 = value; }
        }

        private string strFreeField2 = string.Empty;

        /// <summary>
        /// Represents the second free filed of DomainServer.
        /// </summary>
        public string FreeField2
        {
            get { return strFreeField2; }
            set { strFreeField2 = value; }
        }

        private string strFreeField3 = string.Empty;

        /// <summary>
        /// Represents the third free filed of DomainServer.
        /// </summary>
        public string FreeField3
        {
            get { return strFreeField3; }
            set { strFreeField3 = value; }
        }

        /// <summary>
        /// Defaults to 1. What each number means is decided by the code that reads it, not here.
        /// </summary>
        private int intProtocol = 1;

        /// <summary>
        /// Defines the communication protocol type.
        /// </summary>
        public int Protocol
        {
            get { return intProtocol; }
            set { intProtocol = value; }
        }


        /// <summary>
        /// Held as a string despite the int prefix, so the default is the text "1" and no range or
        /// numeric check happens on set. Callers must parse it themselves, and parsing can fail on
        /// whatever was stored.
        /// </summary>
        private string intProtocolPort = "1";

        /// <summary>
        /// This field is public and backs IsProtocolStringActive, so writing either one changes the
        /// other.
        /// </summary>
        public bool bolIsProtocolStringActive = false;

        /// <summary>
        /// Specifies whether the protocol string is active.
        /// </summary>
        public bool IsProtocolStringActive
        {
            get { return bolIsProtocolStringActive; }
            set { bolIsProtocolStringActive = value; }
        }

        /// <summary>
        /// user defined port number imposed at software level.
        /// </summary>
        public string ProtocolPort
        {
            get { return intProtocolPort; }
            set { intProtocolPort = value; }
        }

        /// <summary>
        /// Kept separately from Protocol and ProtocolPort. IsProtocolStringActive only records
        /// whether it applies; nothing in this class enforces that.
        /// </summary>
        private string strProtocolString = string.Empty;

        /// <summary>
        /// Protocol string.
        /// </summary>
        public string ProtocolString
        {
            get { return strProtocolString; }
            set { strProtocolString = value; }
        }

        /// <summary>
        /// Common details.
        /// </summary>
        private ObjectCommonProperties ocpCommonDetails = new ObjectCommonProperties();
        /// <summary>
        /// The setter takes any reference, including null, and replaces the default instance, so
        /// readers cannot assume CommonDetails is non-null after assignment.
        /// </summary>
        public ObjectCommonProperties CommonDetails
        {
            get { return ocpCommonDetails; }
            set { ocpCommonDetails = value; }
        }
        #endregion

    }
}
