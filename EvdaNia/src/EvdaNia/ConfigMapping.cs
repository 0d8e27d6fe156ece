/*
 * A mutable data holder whose properties each read and write one backing field with no checks, so
 * any value, including null, is stored exactly as given. Strings start empty rather than null,
 * except the operation-by field. Numbers start at zero and flags start false. Because ToString
 * returns only the domain, an instance shown as text, such as in a list or a debugger, reads as
 * its domain alone.
 */
using System;

namespace EvdaNia
{
    public class ConfigMapping
    {
        private string domain = string.Empty;
        private string userExt = string.Empty;
        private string userGroupExt = string.Empty;
        private string serverGroupExt = string.Empty;
        private string separator = string.Empty;
        private string lob = string.Empty;
        private string freefield1 = string.Empty;
        private string freefield2 = string.Empty;
        private string freefield3 = string.Empty;
        private string freefield4 = string.Empty;
        private string freefield5 = string.Empty;
        private bool isActive = false;
        private bool isPrefix = false;
        private int configID = 0;
        /// <summary>
        /// Unlike the other string fields, this one has no initializer, so OperationBy returns null
        /// until it is assigned.
        /// </summary>
        private string _operationBy;
        /// <summary>
        /// With no initializer this holds default(DateTime), which is DateTime.MinValue, until
        /// OperationOn is set.
        /// </summary>
        private DateTime _operationOn;
        /// <summary>
        /// Starts at 0 and the setter accepts any int, so zero cannot tell an unset value from an
        /// explicit 0.
        /// </summary>
        private int serviceType = 0;
        private string parameter1 = string.Empty;
        private string parameter2 = string.Empty;
        private string parameter3 = string.Empty;
        private string parameter4 = string.Empty;
        private string _usergroups = string.Empty;
        private string _servergroups = string.Empty;
        private string _username = string.Empty;
        private string _password = string.Empty;
        /// <summary>
        /// Starts at 0 like ServiceType, with no range check in the setter.
        /// </summary>
        private int _onBoardingType = 0;

        /// <summary>
        /// Returns the Domain value directly: a mapping with Domain "abc" prints as "abc", and an
        /// untouched instance prints as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Domain;
        }
        /// <summary>
        /// The setter performs no null check, so assigning null replaces the empty default and
        /// ToString then returns null.
        /// </summary>
        public string Domain { get => domain; set => domain = value; }
        public string UserExt { get => userExt; set => userExt = value; }
        public string UserGroupExt { get => userGroupExt; set => userGroupExt = value; }
        public string ServerGroupExt { get => serverGroupExt; set => serverGroupExt = value; }
        public string Separator { get => separator; set => separator = value; }
        public string LOB { get => lob; set => lob = value; }
        public bool IsActive { get => isActive; set => isActive = value; }
        public bool IsPrefix { get => isPrefix; set => isPrefix = value; }
        public string Freefield1 { get => freefield1; set => freefield1 = value; }
        public string Freefield2 { get => freefield2; set => freefield2 = value; }
        public string Freefield3 { get => freefield3; set => freefield3 = value; }
        public string Freefield4 { get => freefield4; set => freefield4 = value; }
        public string Freefield5 { get => freefield5; set => freefield5 = value; }
        public int ConfigID { get => configID; set => configID = value; }
        public string OperationBy { get => _operationBy; set => _operationBy = value; }
        public DateTime OperationOn { get => _operationOn; set => _operationOn = value; }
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
