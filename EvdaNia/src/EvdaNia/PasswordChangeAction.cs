/*
 * Describes one action taken when a service password changes: the services it touches, its
 * encryption setting, where the password sits in up to two files, the email to send, and extra
 * settings for network paths, Windows services and IIS sites. All members are public fields that
 * default to zero, false or an empty string, so a fresh instance has IsActive false until a caller
 * sets it.
 */
namespace EvdaNia
{
    public class PasswordChangeAction
    {
        public int ID = 0;
        public int ServiceID = 0;
        public string Description = string.Empty;
        public int PasswordChangeTypeID = 0;
        public int PasswordChangeActionTypeID = 0;
        public int EncryptionTypeID = 0;
        public string EncryptionPassword = "";
        public string PasswordChangeActionTypeDescription = string.Empty;
        public int ServiceID1 = 0;
        public int ServiceID2 = 0;
        public string File1Path = string.Empty;
        public bool IsFile1IdentifyOLDPassword = false;
        /// <summary>
        /// Line and character positions are stored as strings for both files; this class does no
        /// parsing or range checking.
        /// </summary>
        public string File1LineNo = string.Empty;
        public string File1CharFrom = string.Empty;
        public string File1CharTo = string.Empty;
        public string File2Path = string.Empty;
        public bool IsFile2IdentifyOLDPassword = false;
        public string File2LineNo = string.Empty;
        public string File2CharFrom = string.Empty;
        public string File2CharTo = string.Empty;
        public string EmailTo = string.Empty;
        public string EmailSubject = string.Empty;
        public string EmailBody = string.Empty;
        public string ConfigValue1 = string.Empty;
        public string ConfigValue2 = string.Empty;
        public string ConfigValue3 = string.Empty;
        public string ConfigValue4 = string.Empty;
        public string ConfigValue5 = string.Empty;
        public string ConfigValue6 = string.Empty;
        public string ConfigValue7 = string.Empty;
        public string ConfigValue8 = string.Empty;
        public bool IsActive = false;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

        /// <summary>
        /// These lowercase fields sit outside CommonDetails and, like the rest, start empty with no
        /// validation here.
        /// </summary>
        public string networkpath = string.Empty;
        public string networkDrive = string.Empty;
        public string filepathkey = string.Empty;
        public string filepathvalue = string.Empty;
        public string serviceName = string.Empty;
        public string iisWebsiteName = string.Empty;
        public bool IsApptoApp = false;

    }
}
