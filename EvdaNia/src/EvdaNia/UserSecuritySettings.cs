/*
 * Holds a user's ID, email, photo and common details behind pass-through properties.
 */
namespace EvdaNia
{
    /// <summary>
    /// This User Security Structure holds the particular user values.
    /// </summary>

    public class UserSecuritySettings
    {
        string strUserID = string.Empty;
        string strEmailId = string.Empty;
        /// <summary>
        /// A Bitmap is IDisposable and this class has no disposal code, so whoever assigns Photo
        /// decides when it is disposed; it is null by default.
        /// </summary>
        System.Drawing.Bitmap bmpPhoto = null;
        ObjectCommonProperties ocpCommonDetails = new ObjectCommonProperties();

        public string UserID { get { return strUserID; } set { strUserID = value; } }
        public string EmailId { get { return strEmailId; } set { strEmailId = value; } }
        public System.Drawing.Bitmap Photo { get { return bmpPhoto; } set { bmpPhoto = value; } }
        public ObjectCommonProperties CommonDetails { get { return ocpCommonDetails; } set { ocpCommonDetails = value; } }
    }
}
