/*
 * Holds the state of one signed-in user: identity, group, credentials, session timing and origin,
 * privilege and two-factor objects, and assorted flags. Every property directly wraps its backing
 * field except DomainName, whose setter can also switch IsLocalAppUser on. The class is marked
 * serializable, so all its fields, private ones included, travel with it when it is serialized.
 */
using System;

namespace EvdaNia
{
    /// <summary>
    /// Formatters that honor this attribute serialize every field, so Privileges, UserDualFactorOTP
    /// and DomainServers must hold serializable types or serialization fails.
    /// </summary>
    [Serializable()]
    public class LoginUserDetail
    {
        #region Members

        /// <summary>
        /// These session fields have no initializer and the constructor does not set them, so the
        /// strings start null and the DateTime starts at DateTime.MinValue.
        /// </summary>
        private DateTime _sessionStartDateTime;
        private string _lastSessionLoginDateTime;
        private string _sessionFrom;
        private string _sessionFromIP;
        private string _lastSessionFrom;
        #endregion Members

        private string strUserDisplayName = string.Empty;
        private string _userName = "";
        private string _userPassword = "";
        private string _domainName = "";
        private string _userID = "";
        private string _groupID = "";
        private string _groupName = "";
        /// <summary>
        /// The "0" initializer is overwritten by the constructor, so a new instance reports
        /// SessionID as an empty string.
        /// </summary>
        private string _sessionID = "0";
        private bool _isSessionAlive = false;
        private int _sessionTimeOutTime = 0;
        private bool _createService = false;
        private bool _showPassword = false;
        private bool _changePassword = false;
        private UserType _userType = UserType.Client;
        /// <summary>
        /// Public field that the DomainName setter can switch to true; callers may also set it
        /// directly.
        /// </summary>
        public bool IsLocalAppUser = false;
        public bool IsUserPasswordNeedToChange = false;
        /// <summary>
        /// Privileges starts as an empty settings object, while UserDualFactorOTP and DomainServers
        /// start null until assigned.
        /// </summary>
        private UserAccessPrivilegeSetting _uaps = new UserAccessPrivilegeSetting();
        private UserDualFactorOTP _udfotop = null;
        private bool _isACMOLogin = false;
        private int Vaule = 0;
        private int _KeepSessionActive = 0;
        private string _TicketingSystemUserID = "";
        private string _userATSPin = string.Empty;

        /// <summary>
        /// Resets the identity, session and flag properties through their setters; UserPassword,
        /// UserDisplayName, the session-origin strings and the remaining fields keep their
        /// initializers. Assigning DomainName an empty string runs its setter check, which finds no
        /// match and leaves IsLocalAppUser false.
        /// </summary>
        public LoginUserDetail()
        {
            UserName = "";
            DomainName = "";
            UserID = "";
            GroupID = "";
            GroupName = "";
            SessionID = "";
            IsSessionAlive = false;
            SessionTimeOutTime = 0;
            ChangePassword = false;
            ShowPassword = false;
            CreateService = false;
            Value = 0;
        }

        #region Properties

        public bool ChangePassword
        {
            get { return _changePassword; }
            set { _changePassword = value; }
        }
        public bool ShowPassword
        {
            get { return _showPassword; }
            set { _showPassword = value; }
        }

        public bool CreateService
        {
            get { return _createService; }
            set { _createService = value; }
        }

        public DateTime SessionStartDateTime
        {
            get { return _sessionStartDateTime; }
            set { _sessionStartDateTime = value; }
        }

        public string LastSessionLoginDateTime
        {
            get { return _lastSessionLoginDateTime; }
            set { _lastSessionLoginDateTime = value; }
        }

        public int SessionTimeOutTime
        {
            get { return _sessionTimeOutTime; }
            set { _sessionTimeOutTime = value; }
        }

        public bool IsSessionAlive
        {
            get { return _isSessionAlive; }
            set { _isSessionAlive = value; }
        }

        public string SessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        public string GroupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public String DomainName
        {
            get { return _domainName; }
            // value must not be null, because ToLower is called on it. The match is
            // case-insensitive and may fall anywhere in the string: for example "Corp\ArcosAuth01"
            // lowers to contain "arcosauth" and sets IsLocalAppUser. The flag is only set here,
            // never cleared, so assigning a non-matching domain afterwards leaves it true.
            set
            {
                _domainName = value;
                if (_domainName.ToLower().IndexOf("arcosauth") != -1)
                    IsLocalAppUser = true;
            }
        }

        public String SessionFrom
        {
            get { return _sessionFrom; }
            set { _sessionFrom = value; }
        }

        public String SessionFromIP
        {
            get { return _sessionFromIP; }
            set { _sessionFromIP = value; }
        }

        public String LastSessionFrom
        {
            get { return _lastSessionFrom; }
            set { _lastSessionFrom = value; }
        }

        public UserAccessPrivilegeSetting Privileges
        {
            get { return _uaps; }
            set { _uaps = value; }
        }

        public UserDualFactorOTP UserDualFactorOTP
        {
            get { return _udfotop; }
            set { _udfotop = value; }
        }

        public UserType UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        public string UserDisplayName
        {
            get { return strUserDisplayName; }
            set { strUserDisplayName = value; }
        }

        public bool IsACMOLogin
        {
            get { return _isACMOLogin; }
            set { _isACMOLogin = value; }
        }

        public int Value
        {
            get { return Vaule; }
            set { Vaule = value; }
        }

        public int KeepSessionActive
        {
            get { return _KeepSessionActive; }
            set { _KeepSessionActive = value; }
        }

        public string TicketingSystemUserID
        {
            get { return _TicketingSystemUserID; }
            set { _TicketingSystemUserID = value; }
        }

        public DomainServers DomainServers { get; set; }

        public string UserAtsPin
        {
            get { return _userATSPin; }
            set { _userATSPin = value; }
        }
        #endregion Properties
    }
}
