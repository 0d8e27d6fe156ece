/*
 * Per-user access-control settings keyed by ID and UserID: switches for IsDevoidSecurity, logon,
 * logon periods and EPBA, one logon-period string per weekday, a session lock-out time and four
 * free fields.
 */
namespace EvdaNia
{
    public class UserAccessControlSettings
    {
        public int ID = 0;
        public int UserID = 0;
        public bool IsDevoidSecurity = false;
        public bool IsDisableLogon = false;
        public bool IsEnableLogonPeriod = false;
        public bool IsEnableEPBA = false;
        public string LogonPeriod_Sun = string.Empty;
        public string LogonPeriod_Mon = string.Empty;
        public string LogonPeriod_Tue = string.Empty;
        public string LogonPeriod_Wed = string.Empty;
        public string LogonPeriod_Thu = string.Empty;
        public string LogonPeriod_Fri = string.Empty;
        public string LogonPeriod_Sat = string.Empty;
        /// <summary>
        /// Defaults to true while SessionLockOutTime starts at 0; both are stored as given, with no
        /// checking here.
        /// </summary>
        public bool IsSessionLockOutTimeGlobal = true;
        public int SessionLockOutTime = 0;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
