using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Web;
using System.Net.Mail;
using System.Net.Sockets;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using System.Net.NetworkInformation;
using System.DirectoryServices;
using Newtonsoft.Json;


using Microsoft.Win32;

using BelteVik;
using IxleVel;
using EllaVex;
using TalveRel;

namespace TalveRel
{
    /// <summary>
    /// All state is static. Initialize must run before any encrypt, decrypt or key call, because
    /// ende, ende_f, ende_web, ende_2 and ARCOSSettings stay null until then.
    /// </summary>
    public static class CommonFunctionsUtils
    {
        /// <summary>
        /// ARCOS Settings
        /// </summary>
        static Settings ARCOSSettings;

        #region Encryption Decryption Properties
        /// <summary>
        /// Encryption and Decryption for Data
        /// </summary>
        public static EncryptionDecryption ende;

        /// <summary>
        /// Encryption and Decryption for ARCOS.config files
        /// </summary>
        public static EncryptionDecryption_F ende_f;

        /// <summary>
        /// Encryption and Decryption for Web
        /// </summary>
        public static EncryptionDecryption_Web ende_web;

        /// <summary>
        /// Encryption and Decryption with date range
        /// </summary>
        public static ARCOSEncryptionDecryption ende_2;
        
        /// <summary>
        /// ARCOS Mode
        /// </summary>
        public static string ARCOSMode = string.Empty;

        /// <summary>
        /// UDF Key
        /// </summary>
        static string UDFKey = string.Empty;
        #endregion

        #region Properties

        /// <summary>
        /// Get Send Password Of ARCOSAUTH Users In Email Notification
        /// </summary>
        public static int SendPasswordOfARCOSAUTHUsersInEmailNotification { get; internal set; }

        /// <summary>
        /// Encryption Level
        /// </summary>
        public static int EncryptionLevel = 1;

        #endregion

        #region NumericValue - Number conversion function

        /// <summary>
        /// Convert value to Int32, returns -1 if conversion fails
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static int GetInt32Value(object Value)
        {
            try
            {
                // Goes through ToString, so null throws and yields -1. DBNull gives an empty
                // string, which also yields -1, and so does a decimal text such as "1.5". An input
                // of "-1" returns -1 too, so the result alone cannot tell failure from a real -1.
                return Convert.ToInt32(Value.ToString());
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns Value converted to bit from boolean
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static int GetBitValue(bool Value)
        {
            try
            {
                if (Value)
                    return 1;
                else 
                    return 0;                 
            }
            catch
            {
                return -1;
            }
        }

        #endregion

        /// <summary>
        /// Convert String value to DateTime value
        /// </summary>
        /// <param name="DateTimeValue"></param>
        /// <returns></returns>
        public static DateTime ConvertToDateTime(string DateTimeValue)
        {
            try
            {
                // Parsing uses the current culture, so a day/month string can be read differently
                // on machines with different regional settings. A null string gives
                // DateTime.MinValue rather than the fallback.
                return (Convert.ToDateTime(DateTimeValue));
            }
            catch
            {
                // The fallback round-trips the current local time through text in the current
                // culture, which drops the fraction of a second.
                return (Convert.ToDateTime(DateTime.Now.ToString()));
            }
        }

        /// <summary>
        /// Function to GetBooleanValue. 
        /// Returns Boolean value of string 
        /// Returns false if some excpetion occurs
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static bool GetBooleanValue(string pValue)
        {
            try
            {
                // Only "true" or "false" are accepted, ignoring case and surrounding whitespace.
                // "1", "yes", empty and null all give false.
                return Convert.ToBoolean(pValue);
            }
            catch
            {
                return false;
            }
        }
            
        #region GenerateUniqueKeyCode - Generate Unique UniqueIdentity
        /// <summary>
        /// Generate Unique UniqueIdentity
        /// </summary>
        /// <returns></returns>
        public static string GenerateUniqueKeyCode()
        {
            try
            {
                Guid guid = Guid.NewGuid();
                return guid.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Initialize - Initialize settings and encryption objects
        /// <summary>
        /// Initialize settings and encryption objects
        /// </summary>
        public static void Initialize()
        {
            // Order matters: Settings must exist before GetMyKey reads MyKey for ende, and ende_f
            // must exist before DecryptText_F is used for ARCOSMode.
            ARCOSSettings = new Settings();
            ende_f = new EncryptionDecryption_F();
            ende = new EncryptionDecryption(GetMyKey());
            ende_web = new EncryptionDecryption_Web();
            // UDFKey and EncryptionLevel are read at this moment. The XWD methods pass both fields
            // again on every call, so later changes to EncryptionLevel reach those calls.
            ende_2 = new ARCOSEncryptionDecryption(UDFKey, EncryptionLevel);

            // The ARCOSMode app setting is stored encrypted with the _F cipher. It is upper-cased
            // so comparisons elsewhere can use upper-case values.
            ARCOSMode = DecryptText_F(System.Web.Configuration.WebConfigurationManager.AppSettings["ARCOSMode"]).ToUpper();

        }

        #endregion

        #region Encryption/Decryption functions

        /// <summary>
        /// Get the Identifier. Identifier is used to encrypt the data. 
        /// </summary>
        /// <returns></returns>
        public static string GetIdentifier()
        {
            return ARCOSSettings.Identifier;
        }

        /// <summary>
        /// Get the Key. Key is used to encrypt the data. 
        /// </summary>
        /// <returns></returns>
        public static string GetMyKey()
        {
            return ARCOSSettings.MyKey;
        }


        /// <summary>
        /// EncryptText function to encrypt the string
        /// </summary>
        /// <param name="PlainText"></param>
        /// <returns></returns>
        public static string EncryptText(string PlainText)
        {
            return ende.EncryptText(PlainText);
        }

        /// <summary>
        /// DecryptText Function to Decrypt the string
        /// </summary>
        /// <param name="EncryptedText"></param>
        /// <returns></returns>
        public static string DecryptText(string EncryptedText)
        {
            return ende.DecryptText(EncryptedText);
        }

        /// <summary>
        /// XWD Encryption
        /// </summary>
        /// <param name="PlainText"></param>
        /// <returns></returns>
        public static string EncryptText_XWD(string PlainText, DateTime? startdate = null, DateTime? Enddate = null)
        {
            // Each missing date defaults separately to the current time, so with neither given,
            // start and end are both "now". The decrypt side takes its own "now" at the moment it
            // runs.
            startdate = startdate == null ? DateTime.Now : startdate;
            Enddate = Enddate == null ? DateTime.Now : Enddate;
            return (ende_2.EncryptText(PlainText, UDFKey, EncryptionLevel, startdate, Enddate));
        }


        /// <summary>
        /// XWD Decryption
        /// </summary>
        /// <param name="EncryptedText"></param>
        /// <returns></returns>
        public static string DecryptText_XWD(string EncryptedText, DateTime? startdate = null, DateTime? Enddate = null)
        {
            startdate = startdate == null ? DateTime.Now : startdate;
            Enddate = Enddate == null ? DateTime.Now : Enddate;
            return (ende_2.DecryptText(EncryptedText, UDFKey, EncryptionLevel, startdate, Enddate));
        }

        /// <summary>
        /// EncryptText_F Function
        /// </summary>
        /// <param name="PlainText"></param>
        /// <returns></returns>
        public static string EncryptText_F(string PlainText)
        {
            return ende_f.Encrypt_F(PlainText);
        }

        /// <summary>
        /// DecryptText_F Function
        /// </summary>
        /// <param name="EncryptedText"></param>
        /// <returns></returns>
        public static string DecryptText_F(string EncryptedText)
        {
            return ende_f.Decrypt_F(EncryptedText);
        }

        /// <summary>
        /// EncryptText_WebDT Function
        /// </summary>
        /// <param name="PlainText"></param>
        /// <returns></returns>
        public static string EncryptText_WebDT(string PlainText)
        {
            return ende_web.Encrypt(PlainText);
        }

        /// <summary>
        /// DecryptText_WebDT Function
        /// </summary>
        /// <param name="EncryptedText"></param>
        /// <returns></returns>
        public static string DecryptText_WebDT(string EncryptedText)
        {
            return ende_web.Decrypt(EncryptedText);
        }

        /// <summary>
        /// Encrypt Bytes
        /// </summary>
        /// <param name="byteArray"></param>
        /// <returns></returns>
        public static byte[] EncryptBytes(byte[] byteArray)
        {
            // The second argument 0 must match the one used in DecryptBytes for the round trip to
            // line up.
            return SELLERIX.EncryptDescryptFile.EncryptBytes(byteArray, 0);
        }

        /// <summary>
        /// Decrypt Bytes
        /// </summary>
        /// <param name="encryptedByteArray"></param>
        /// <returns></returns>
        public static byte[] DecryptBytes(byte[] encryptedByteArray)
        {
            // Uses the same second argument 0 as EncryptBytes.
            return SELLERIX.EncryptDescryptFile.DecryptBytes(encryptedByteArray, 0);
        }

        #endregion

        #region Hash value functions
        /// <summary>
        /// Get Hash value of a string with the given salt. 
        /// CryptoHashType could be Sha512/Sha384/Sha256
        /// </summary>
        /// <param name="pValue"></param>
        /// <param name="pCryptoHashType"></param>
        /// <returns></returns>
        public static string GetCryptoHashValue(string pValue, string pSalt, CryptoHashType pCryptoHashType)
        {
            // A new CryptoHash is created on every call, so no state is kept between calls.
            CryptoHash objCryptoHash = new CryptoHash();
            return (objCryptoHash.GetCryptoHash(pValue, pSalt, pCryptoHashType));
        }
        #endregion
       
        #region GetFormatedDateAsString : Returns formatted date string
        /// <summary>
        /// Returns formatted date string
        /// </summary>
        /// <returns></returns>
        public static string GetFormatedDateAsString(DateTime dt)
        {

            // The round trip through text drops seconds and fractions (14:07:33 becomes 14:07).
            // The output always uses English three-letter month names, such as "Mar", whatever the
            // UI culture.
            string dt1 = dt.ToString("dd-MM-yyyy HH:mm");

            DateTime formatdt = DateTime.ParseExact(dt1, "dd-MM-yyyy HH:mm",System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            string newdt = formatdt.ToString("dd MMM yyyy HH:mm", System.Globalization.CultureInfo.GetCultureInfo("en-US"));

            return (newdt);
        }
        #endregion

        #region GetFormatedDateAsString_Culturewise :Return formatted date string culture wised

        /// <summary>
        /// Return formatted date string culture wised
        /// </summary>
        /// <returns></returns>
        public static string GetFormatedDateAsString_Culturewise(DateTime dt)
        {
            string dateResult = string.Empty;
            try
            {
                // The invariant culture gives month first, a 24-hour clock and seconds included,
                // the same on every machine despite the method name.
                dateResult = Convert.ToString(dt, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dateResult;
        }
        #endregion
       
        #region MessageBoxes - MessageBoxes shown in all SELLERIX applications
        /// <summary>
        /// Show Message Box with Question Message icon
        /// </summary>
        /// <param name="strMessage"></param>
        public static DialogResult ShowQuestionMessageBox(string strMessage, string caption)
        {
            // Message and caption are both passed through ARCOSUITheme.GetString as lookup keys.
            // The user's Yes/No choice is returned.
            return MessageBox.Show(ARCOSUITheme.GetString(strMessage), ARCOSUITheme.GetString(caption), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Show Message Box with normal icon
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowMessageBox(string strMessage)
        {
            MessageBox.Show(ARCOSUITheme.GetString(strMessage));
        }

        /// <summary>
        /// Show Message Box with Information icon
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowInfoMessageBox(string strMessage, string caption)
        {
            MessageBox.Show(ARCOSUITheme.GetString(strMessage), ARCOSUITheme.GetString(caption), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show Message Box with Error icon
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowErrorMessageBox(string strMessage, string caption)
        {
            MessageBox.Show(ARCOSUITheme.GetString(strMessage), ARCOSUITheme.GetString(caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show Message Box with Warning icon
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowWarningMessageBox(string strMessage, string caption)
        {
            MessageBox.Show(ARCOSUITheme.GetString(strMessage), ARCOSUITheme.GetString(caption), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Show Message Box with normal icon without converting strMessage to localized value
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowMessageBoxWithoutConversion(string strMessage)
        {
            // The text is shown exactly as given, for messages already localized or built at
            // runtime.
            MessageBox.Show(strMessage);
        }

        /// <summary>
        /// Show Message Box with Information icon without converting strMessage to localized value
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowInfoMessageBoxWithoutConversion(string strMessage, string caption)
        {
            MessageBox.Show(strMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show Message Box with Error icon without converting strMessage to localized value
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowErrorMessageBoxWithoutConversion(string strMessage, string caption)
        {
            MessageBox.Show(strMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Show Message Box with Warning icon without converting strMessage to localized value
        /// </summary>
        /// <param name="strMessage"></param>
        public static void ShowWarningMessageBoxWithoutConversion(string strMessage, string caption)
        {
            MessageBox.Show(strMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region ContextMenuStripChangeText - This method will help in changing context menu strip text based on seleted language
        /// <summary>
        /// Change Text of ContextMenuStrip
        /// </summary>
        /// <param name="contextMenuStrip">contextMenuStrip object</param>
        public static void ContextMenuStripChangeText(ContextMenuStrip contextMenuStrip)
        {
            // Only top-level items are translated; submenus are not visited. Each item's current
            // Text is the lookup key, so a second call looks up text that is already translated.
            for (int i=0; i < contextMenuStrip.Items.Count; i++)
            {
                contextMenuStrip.Items[i].Text = ARCOSUITheme.GetString(contextMenuStrip.Items[i].Text);
            }
        }
        #endregion

        #region ToolStripMenuItemChangeText - This method will help in changing tool strip menu item text based on seleted language, in sub levels
        /// <summary>
        /// Change Text of ToolStripMenuItem in sub levels
        /// </summary>
        /// <param name="toolStripMenuItem">toolStripMenuItem object</param>
        public static void ToolStripMenuItemChangeText(ToolStripMenuItem toolStripMenuItem)
        {
            // Only direct DropDownItems are translated. Deeper levels and the item's own Text are
            // left as they are.
            for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
            {
                toolStripMenuItem.DropDownItems[i].Text = ARCOSUITheme.GetString(toolStripMenuItem.DropDownItems[i].Text);
            }
        }
        #endregion
        
    }
}
