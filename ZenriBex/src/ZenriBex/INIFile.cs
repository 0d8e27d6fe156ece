/*
 * Wraps the Windows kernel32 profile-string functions so any value can be written as text and read
 * back as a string, int or bool, with each read falling back to a supplied default. Every call
 * uses the path stored by the constructor.
 */
using System;
using System.Text;
using System.Web;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace ZenriBex
{
    public class INIFile
    {
        public string gFilePath = "";

        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public INIFile(string pFilePath)
        {
            gFilePath = pFilePath;
        }

        // Write values into INI file ...
        public void WriteValue(string pSection, string pKey, object pValue)
        {
            // The stored text is pValue.ToString(), so a bool is written as True or False, which
            // Convert.ToBoolean in ReadBooleanValue accepts.
            WritePrivateProfileString(pSection, pKey, pValue.ToString(), gFilePath);
        }       

        // Reads string from INI file ...
        public string ReadValue(string pSection, string pKey, string pDefaultValue)
        {
            StringBuilder Temp = new StringBuilder((255));
            // With an empty default, a missing key or an empty value copies 0 characters, so the
            // returned count alone picks between the file text and pDefaultValue.
            int i = GetPrivateProfileString(pSection, pKey, "", Temp, (255), gFilePath);
            if (i > 0) { return Temp.ToString(); }
            else { return pDefaultValue; }
        }

        // Reads Int value from INI file ..
        public int ReadIntValue(string pSection, string pKey, int pDefaultValue)
        {
            StringBuilder Temp = new StringBuilder((255));
            int i = GetPrivateProfileString(pSection, pKey, "", Temp, (255), gFilePath);
            // Non-numeric text makes Convert.ToInt32 throw; pDefaultValue is used only when
            // nothing was read.
            if (i > 0) { return Convert.ToInt32(Temp.ToString()); }
            else { return pDefaultValue; }
        }

        // Reads Boolean value from INI file ..
        public bool ReadBooleanValue(string pSection, string pKey, bool pDefaultValue)
        {
            StringBuilder Temp = new StringBuilder((255));
            int i = GetPrivateProfileString(pSection, pKey, "", Temp, (255), gFilePath);
            if (i > 0) { return Convert.ToBoolean(Temp.ToString()); }
            else { return pDefaultValue; }
        }
    }
}
