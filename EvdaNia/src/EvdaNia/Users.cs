/*
 * Describes one user account: identity and login data, email and mobile, LOB and group, user type,
 * a set of P-prefixed permission flags, audit fields, aliases, an OU, four named description slots
 * and an ATSPin value. Every public property is a direct get and set over one private field with
 * no validation, and ToString combines the user name and display name.
 */
using System;

namespace EvdaNia
{
    public class Users
    {
        //Variable Declaration
        string strUserDisplayName=string.Empty;
        /// <summary>
        /// Backs the int UserGroup property; StrUgroup below is a separate string field, and
        /// nothing here keeps the two in step.
        /// </summary>
        int strUserGroup = 0;
        string stremailID = string.Empty;
        string strLOB = string.Empty;
        string strUgroup = string.Empty;
        string strUserName = string.Empty;
        string strPassword = string.Empty;
        /// <summary>
        /// New users default to UserType.Client.
        /// </summary>
        UserType ustUserType = EvdaNia.UserType.Client;
        string strDomainName = string.Empty;
        /// <summary>
        /// These flags start false, so every P permission is off until set.
        /// </summary>
        bool bolIsPDropUser = false;
        bool bolIsPPasswordChange = false;
        bool bolIsPShowPassword = false;
        bool bolIsPNewServices = false;
        bool bolIsPGroup = false;
        bool bolIsPTemplate = false;
        bool bolIsPProfile = false;
        string strPLastModifiedBy = string.Empty;
        string strCheckedBy = string.Empty;
        /// <summary>
        /// CheckedOn and PLastModifiedOn have no initializer and read as DateTime.MinValue until
        /// set.
        /// </summary>
        DateTime dtpCheckedOn;
        DateTime dtPLastModifiedOn;
        /// <summary>
        /// The CommonDetails setter can replace this default instance with null.
        /// </summary>
        ObjectCommonProperties ocpCommonDetails = new ObjectCommonProperties();
        int accountStatus = 0;
        int lobID = 0;
        string strUserNameAlias = string.Empty;
        string strUserPasswordAlias = string.Empty;
        string strUserDomainAlias = string.Empty;
        bool bolIsAssignAllServices = false;
        string strOU = string.Empty;
        string strMobileNo = string.Empty;
        bool bolIsDescription1Active = false;
        /// <summary>
        /// Each description slot has an active flag, a label defaulting to "Description N" and a
        /// value; values 1 and 2 start null while 3 and 4 start empty, so readers must handle both.
        /// </summary>
        string strDescription1Name = "Description 1";
        string strDescription1Value = null;
        bool bolIsDescription2Active = false;
        string strDescription2Name = "Description 2";
        string strDescription2Value = null;
        bool bolIsDescription3Active = false;
        string strDescription3Name = "Description 3";
        string strDescription3Value = string.Empty;
        bool bolIsDescription4Active = false;
        string strDescription4Name = "Description 4";
        string strDescription4Value = string.Empty;
        //Variable Description

        public override string ToString()
        {
            // Builds "name (display)"; for example UserName "admin" and UserDisplayName
            // "Administrator" give "admin (Administrator)", and an empty or null display name
            // gives "admin ()" because string concatenation treats null as empty.
            return (UserName + " (" + UserDisplayName + ")");
        }
        public string UserDisplayName { get { return strUserDisplayName; } set { strUserDisplayName = value; } }
        public int UserGroup { get { return strUserGroup; } set { strUserGroup = value; } }
        public string EmailID { get { return stremailID; } set { stremailID = value; } }
        public string MobileNo { get { return strMobileNo; } set { strMobileNo = value; } }
        /// <summary>
        /// StrLOB holds a string LOB value alongside the int LOBID; the two are set independently.
        /// </summary>
        public string StrLOB { get { return strLOB; } set { strLOB = value; } }
        public string StrUgroup { get { return strUgroup; } set { strUgroup = value; } }
        public string UserName { get { return strUserName; } set { strUserName = value; } }
        public string Password { get { return strPassword; } set { strPassword = value; } }
        public UserType UserType { get { return ustUserType; } set { ustUserType = value; } }
        public string DomainName { get { return strDomainName; } set { strDomainName = value; } }
        public bool PDropUser { get { return bolIsPDropUser; } set { bolIsPDropUser = value; } }
        public bool PPasswordChange { get { return bolIsPPasswordChange; } set { bolIsPPasswordChange = value; } }
        public bool PShowPassword { get { return bolIsPShowPassword; } set { bolIsPShowPassword = value; } }
        public bool PNewServices { get { return bolIsPNewServices; } set { bolIsPNewServices = value; } }
        public bool PGroup { get { return bolIsPGroup; } set { bolIsPGroup = value; } }
        public bool PTemplate { get { return bolIsPTemplate; } set { bolIsPTemplate = value; } }
        public bool PProfile { get { return bolIsPProfile; } set { bolIsPProfile = value; } }
        public ObjectCommonProperties CommonDetails { get { return ocpCommonDetails; } set { ocpCommonDetails = value; } }
        public string PLastModifiedBy { get { return strPLastModifiedBy; } set { strPLastModifiedBy = value; } }
        public string CheckedBy { get { return strCheckedBy; } set { strCheckedBy = value; } }
        public DateTime CheckedOn { get { return dtpCheckedOn; } set { dtpCheckedOn = value; } }
        public DateTime PLastModifiedOn { get { return dtPLastModifiedOn; } set { dtPLastModifiedOn = value; } }

        /// <summary>
        /// AccountStatus and LOBID are plain ints that default to 0; their codes are not checked
        /// here.
        /// </summary>
        public int AccountStatus { get { return accountStatus; } set { accountStatus = value; } }
        public int LOBID { get { return lobID; } set { lobID = value; } }
        /// <summary>
        /// The three alias values start empty and are stored apart from UserName, Password and
        /// DomainName.
        /// </summary>
        public string UserNameAlias { get { return strUserNameAlias; } set { strUserNameAlias = value; } }
        public string UserPasswordAlias { get { return strUserPasswordAlias; } set { strUserPasswordAlias = value; } }
        public string UserDomainAlias { get { return strUserDomainAlias; } set { strUserDomainAlias = value; } }
        /// <summary>
        /// Wraps bolIsAssignAllServices, default false.
        /// </summary>
        public bool PAssignAllServices { get { return bolIsAssignAllServices; } set { bolIsAssignAllServices = value; } }
        public string OU { get { return strOU; } set { strOU = value; } }
        public string Description1Name { get { return strDescription1Name; } set { strDescription1Name = value; } }
        public string Description1Value { get { return strDescription1Value; } set { strDescription1Value = value; } }
        public string Description2Name { get { return strDescription2Name; } set { strDescription2Name = value; } }
        public string Description2Value { get { return strDescription2Value; } set { strDescription2Value = value; } }
        public string Description3Name { get { return strDescription3Name; } set { strDescription3Name = value; } }
        public string Description3Value { get { return strDescription3Value; } set { strDescription3Value = value; } }
        public string Description4Name { get { return strDescription4Name; } set { strDescription4Name = value; } }
        public string Description4Value { get { return strDescription4Value; } set { strDescription4Value = value; } }

        /// <summary>
        /// Description1 to Description4 expose the active flags of the four description slots,
        /// separate from their Name and Value properties.
        /// </summary>
        public bool Description1 { get { return bolIsDescription1Active; } set { bolIsDescription1Active = value; } }
        public bool Description2 { get { return bolIsDescription2Active; } set { bolIsDescription2Active = value; } }
        public bool Description3 { get { return bolIsDescription3Active; } set { bolIsDescription3Active = value; } }
        public bool Description4 { get { return bolIsDescription4Active; } set { bolIsDescription4Active = value; } }

        string _atspin = string.Empty;
        /// <summary>
        /// Backed by _atspin, declared just above; starts empty.
        /// </summary>
        public string ATSPin { get { return _atspin; } set { _atspin = value; } }
        
    }
}
