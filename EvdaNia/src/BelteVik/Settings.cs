/*
 * Groups fixed file names, relative setting-file paths, an identifier and a key as public writable
 * string fields; every path starts with a backslash except FConnectionPath.
 */
namespace BelteVik
{
    public class Settings
    {
        public string TraceLogFile = @"\TraceLog.ini";
        public string Identifier = "783562820";

        public string FConnectionPath = @"dbsetting.ini";
        public string DatabaseSettingFile = @"\DBSetting\dbsetting.ini";
        public string DatabaseSettingFileRA = @"\DBSetting\dbsetting_RA.ini";
        public string SyneTroDTSettingFile = @"\DBSetting\urlsetting.ini";
        public string DatabaseSettingFile_DBVIP = @"\DBSetting\dbsetting_DBVIP.ini";
        public string MyKey = "<KEY_PLACEHOLDER>";
    }
}
