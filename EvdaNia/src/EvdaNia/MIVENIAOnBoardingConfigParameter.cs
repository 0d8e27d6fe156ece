/*
 * Carries one set of onboarding settings as a plain mutable object: domain, extensions, separator,
 * groups, credentials and generic parameters. Each property reads or writes its backing field
 * directly with no validation, so whatever is assigned, including null, comes back unchanged. The
 * class sets no order of assignment and no link between fields, so callers decide which fields
 * matter.
 */
namespace EvdaNia
{
    public class ARCOSOnBoardingConfigParameter
    {
        /// <summary>
        /// The string fields from here through LOB have no initializer and read as null until
        /// assigned; ConfigID reads as 0.
        /// </summary>
        private string _ActionType;
        private int _configID;
        private string _domain;
        private string _userExtension;
        private string _userGroupExtension;
        private string _serverGroupExt;
        private string _separator;
        private string _lob;
        /// <summary>
        /// ServiceType and OnBoardingType default to 0, and Parameter1 through Parameter4 default
        /// to empty strings, so an unset parameter reads as "" rather than null.
        /// </summary>
        private int serviceType = 0;
        private string parameter1 = string.Empty;
        private string parameter2 = string.Empty;
        private string parameter3 = string.Empty;
        private string parameter4 = string.Empty;
        /// <summary>
        /// These five free fields start as null, unlike FreeField1 through FreeField5 in the
        /// LOB-wise configuration, which start empty.
        /// </summary>
        private string _freefield1;
        private string _freefield2;
        private string _freefield3;
        private string _freefield4;
        private string _freefield5;
        /// <summary>
        /// Both flags default to false when not assigned.
        /// </summary>
        private bool _isActive;
        private bool _isPrefix;
        /// <summary>
        /// The groups, user name and password start empty, while OperationBy, declared just after
        /// them, starts as null.
        /// </summary>
        private string _usergroups=string.Empty;
        private string _servergroups= string.Empty;
        private string _username= string.Empty;
        /// <summary>
        /// The password is stored and returned exactly as assigned, with no transformation.
        /// </summary>
        private string _password= string.Empty;
        private string _operationBy;
        private int _onBoardingType = 0;

        public string ActionType { get => _ActionType; set => _ActionType = value; }
        public int ConfigID { get => _configID; set => _configID = value; }
        public string Domain { get => _domain; set => _domain = value; }
        public string UserExtension { get => _userExtension; set => _userExtension = value; }
        public string UserGroupExtension { get => _userGroupExtension; set => _userGroupExtension = value; }
        public string ServerGroupExt { get => _serverGroupExt; set => _serverGroupExt = value; }
        public string Separator { get => _separator; set => _separator = value; }
        public string LOB { get => _lob; set => _lob = value; }
        public string Freefield1 { get => _freefield1; set => _freefield1 = value; }
        public string Freefield2 { get => _freefield2; set => _freefield2 = value; }
        public string Freefield3 { get => _freefield3; set => _freefield3 = value; }
        public string Freefield4 { get => _freefield4; set => _freefield4 = value; }
        public string Freefield5 { get => _freefield5; set => _freefield5 = value; }
        public bool IsActive { get => _isActive; set => _isActive = value; }
        public bool IsPrefix { get => _isPrefix; set => _isPrefix = value; }
        public string OperationBy { get => _operationBy; set => _operationBy = value; }
        public int ServiceType { get => serviceType; set => serviceType = value; }
        public string Parameter1 { get => parameter1; set => parameter1 = value; }
        public string Parameter2 { get => parameter2; set => parameter2 = value; }
        public string Parameter3 { get => parameter3; set => parameter3 = value; }
        public string Parameter4 { get => parameter4; set => parameter4 = value; }
        public string UserGroups { get => _usergroups; set => _usergroups = value; }
        public string ServerGroups { get => _servergroups; set => _servergroups = value; }
        public string UserName { get => _username; set => _username = value; }
        public string Password { get => _password; set => _password = value; }
        public int OnBoardingType { get => _onBoardingType; set => _onBoardingType = value; }
    }
}
