using System.IO;
using System.Reflection;

namespace IxleVel
{
    /// <summary>
    /// Reads a database setting file: one "Name=Value" line per setting, Name being the
    /// ARCONDBSettingDetails field, Value kept as stored (encrypted). Blank lines, "[section]" and
    /// ";" comment lines are skipped.
    /// </summary>
    public class ARCONDBSettingFunctions
    {
        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        public ARCONDBSettingDetails GetDBsetting(string pFile)
        {
            if (!File.Exists(pFile))
                return null;

            ARCONDBSettingDetails objDetails = new ARCONDBSettingDetails();
            foreach (string strLine in File.ReadAllLines(pFile))
            {
                string strText = strLine.Trim();
                int intPos = strText.IndexOf('=');
                if (strText.Length == 0 || strText.StartsWith(";") || strText.StartsWith("[") || intPos <= 0)
                    continue;

                // The value may itself end in '=' (Base64 padding), so only the first '=' splits.
                FieldInfo objField = typeof(ARCONDBSettingDetails).GetField(strText.Substring(0, intPos).Trim());
                if (objField != null)
                    objField.SetValue(objDetails, strText.Substring(intPos + 1).Trim());
            }
            return objDetails;
        }
    }
}
