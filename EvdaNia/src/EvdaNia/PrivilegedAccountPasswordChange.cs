/*
 * Carries the details of a privileged account whose password is changed: user id, privileged and
 * display names, domain, password and audit stamps. Every property is a one-line get/set over a
 * private field with no checks. Unlike the DateTime audit fields in MultipleIntefaces, CreatedOn
 * and ModifiedOn here are strings, so their format depends entirely on whoever sets them.
 */
namespace EvdaNia
{
    public class PrivilegedAccountPasswordChange
    {
        /// <summary>
        /// A long rather than an int, so user ids beyond the int range still fit.
        /// </summary>
        private long _UserID = 0;
        private string _strPrivilegedUserName = string.Empty;
        private string _strDisplayName = string.Empty;
        private string _strUserName = string.Empty;
        private string _strDomainName = string.Empty;
        private string _strPassword = string.Empty;
        private string _strCreatedBy = string.Empty;
        private string _strCreatedOn = string.Empty;
        private string _strModifiedBy = string.Empty;
        private string _strModifiedOn = string.Empty;

        public long UserID { get { return _UserID; } set { _UserID = value; } }
        public string PrivilegedUserName { get { return _strPrivilegedUserName; } set { _strPrivilegedUserName = value; } }
        public string DisplayName { get { return _strDisplayName; } set { _strDisplayName = value; } }
        public string UserName { get { return _strUserName; } set { _strUserName = value; } }
        public string DomainName { get { return _strDomainName; } set { _strDomainName = value; } }
        public string Password { get { return _strPassword; } set { _strPassword = value; } }
        public string CreatedBy { get { return _strCreatedBy; } set { _strCreatedBy = value; } }
        public string CreatedOn { get { return _strCreatedOn; } set { _strCreatedOn = value; } }
        public string ModifiedBy { get { return _strModifiedBy; } set { _strModifiedBy = value; } }
        public string ModifiedOn { get { return _strModifiedOn; } set { _strModifiedOn = value; } }
    }
}
