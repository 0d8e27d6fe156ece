/*
 * Holds the database and web-service connection settings as process-wide static state that the
 * rest of the program reads and may overwrite through public setters. ReadDBSettingFile fills that
 * state from a settings file by asking IxleVel.ARCONDBSettingFunctions.GetDBsetting for the stored
 * details and passing most values through Decrypt_F. The two GetDBServerDetails methods are the
 * public entry points and differ only in how they build the file path. Properties that no
 * successful read touches keep their defaults or earlier values, so call one of the entry points
 * before reading server details.
 */
namespace DraraRel
{
    public static class ConnectionParam
    {

        /// <summary>
        /// Primary server details start empty and stay empty until a settings read finds ServerIP,
        /// UserName and UserPassword all present.
        /// </summary>
        private static string _serverIP = "";
        public static string ServerIP { get { return _serverIP; } set { _serverIP = value; } }

        private static string _serverPort = "";
        public static string ServerPort { get { return _serverPort; } set { _serverPort = value; } }

        private static string _dataSource = "";
        public static string DataSource { get { return _dataSource; } set { _dataSource = value; } }

        /// <summary>
        /// This initial value lasts only until a successful ReadDBSettingFile, which always
        /// overwrites it with the decrypted PrimaryDatabase value.
        /// </summary>
        private static string _dataBaseName = "WL37+Tv5QDVT30WJTslu9A==";
        public static string DataBaseName { get { return _dataBaseName; } set { _dataBaseName = value; } }

        /// <summary>
        /// Overwritten the same way, from the decrypted RDPDatabase value, on every successful
        /// settings read.
        /// </summary>
        private static string _dataBaseNameRDP = "MSVTcDdpY7hclW8x52EJ8Tuzu6O2dh3RexQMEjpdSw8=";
        public static string DataBaseNameRDP { get { return _dataBaseNameRDP; } set { _dataBaseNameRDP = value; } }

        /// <summary>
        /// Exposed through SyneTroDTWHO below; ReadDBSettingFile never changes it.
        /// </summary>
        private static string _syneTroDTWHO = "<web-service-secret>";

        private static string _userName = "";
        public static string UserName { get { return _userName; } set { _userName = value; } }

        private static string _userPasswrd = "";
        public static string UserPassword { get { return _userPasswrd; } set { _userPasswrd = value; } }

        /// <summary>
        /// Relative path of an ASMX web service; like SyneTroDTWHO it is not loaded from the
        /// settings file.
        /// </summary>
        private static string _syneTroDTWSDL = "MIVENIAWebAPI/MIVENIAWebDT.asmx";
        public static string SyneTroDTWSDL { get { return _syneTroDTWSDL; } set { _syneTroDTWSDL = value; } }

        /// <summary>
        /// Each alternate server group (fallback, DR, DR fallback) is a flag plus IP, port and data
        /// source, and ReadDBSettingFile sets all four together from the file.
        /// </summary>
        private static bool _bolFallBackServerAvailable = false;
        public static bool IsFallBackServerAvailable { get { return _bolFallBackServerAvailable; } set { _bolFallBackServerAvailable = value; } }

        private static string _serverIPFallBackServer = "";
        public static string ServerIPFallBack { get { return _serverIPFallBackServer; } set { _serverIPFallBackServer = value; } }

        private static string _serverPortFallBackServer = "";
        public static string ServerPortFallBack { get { return _serverPortFallBackServer; } set { _serverPortFallBackServer = value; } }

        private static string _dataSourceFallBackServer = "";
        public static string DataSourceFallBack { get { return _dataSourceFallBackServer; } set { _dataSourceFallBackServer = value; } }

        private static bool _bolDRServerAvailable = false;
        public static bool IsDRServerAvailable { get { return _bolDRServerAvailable; } set { _bolDRServerAvailable = value; } }

        private static string _serverIPDRServer = "";
        public static string ServerIPDRServer { get { return _serverIPDRServer; } set { _serverIPDRServer = value; } }

        private static string _serverPortDRServer = "";
        public static string ServerPortDRServer { get { return _serverPortDRServer; } set { _serverPortDRServer = value; } }

        private static string _dataSourceDRServer = "";
        public static string DataSourceDRServer { get { return _dataSourceDRServer; } set { _dataSourceDRServer = value; } }

        private static bool _bolDRFallBackServerAvailable = false;
        public static bool IsDRFallBackServerAvailable { get { return _bolDRFallBackServerAvailable; } set { _bolDRFallBackServerAvailable = value; } }

        private static string _serverIPDRFallBackServer = "";
        public static string ServerIPDRFallBackServer { get { return _serverIPDRFallBackServer; } set { _serverIPDRFallBackServer = value; } }

        private static string _serverPortDRFallBackServer = "";
        public static string ServerPortDRFallBackServer { get { return _serverPortDRFallBackServer; } set { _serverPortDRFallBackServer = value; } }

        private static string _dataSourceDRFallBackServer = "";
        public static string DataSourceDRFallBackServer { get { return _dataSourceDRFallBackServer; } set { _dataSourceDRFallBackServer = value; } }

        private static bool _bolDBVIPServerAvailable = false;
        public static bool IsDBVIPServerAvailable { get { return _bolDBVIPServerAvailable; } set { _bolDBVIPServerAvailable = value; } }

        /// <summary>
        /// These four get-only properties return the stored list object itself, so callers change
        /// its contents in place and all readers see the change; the list reference cannot be
        /// replaced.
        /// </summary>
        private static System.Collections.ArrayList _remoteIPDBVIPServer = new System.Collections.ArrayList();
        public static System.Collections.ArrayList RemoteIPDBVIPServer { get { return _remoteIPDBVIPServer; } }

        private static System.Collections.ArrayList _serverIPDBVIPServer = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ServerIPDBVIPServer { get { return _serverIPDBVIPServer; } }

        private static System.Collections.ArrayList _serverPortDBVIPServer = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ServerPortDBVIPServer { get { return _serverPortDBVIPServer; } }

        private static System.Collections.ArrayList _dataSourceDBVIPServer = new System.Collections.ArrayList();
        public static System.Collections.ArrayList DataSourceDBVIPServer { get { return _dataSourceDBVIPServer; } }

        private static bool _bolSyneTroDTURLAvailable = false;
        public static bool IsSyneTroDTURLAvailable { get { return _bolSyneTroDTURLAvailable; } set { _bolSyneTroDTURLAvailable = value; } }

        /// <summary>
        /// Starts null rather than empty, unlike the other string settings.
        /// </summary>
        private static string _syneTroDTURL = null;
        public static string SyneTroDTURL { get { return _syneTroDTURL; } set { _syneTroDTURL = value; } }

        public static string SyneTroDTWHO { get { return _syneTroDTWHO; } set { _syneTroDTWHO = value; } }
       
        /// <summary>
        /// Public field that starts true; nothing in this class sets it back.
        /// </summary>
        public static bool IsConnectionFirstTime = true;

        /// <summary>
        /// When the database is reached through the SSH tunnel, ServerIP/ServerPort/DataSource point
        /// at the tunnel and the Original* values keep the server's own; the VPN* values are the
        /// tunnel's gateway.
        /// </summary>
        public static bool IsConnectedThroughVPN { get; set; } = false;
        public static string OriginalServerIP { get; set; } = "";
        public static string OriginalServerPort { get; set; } = "";
        public static string OriginalDataSource { get; set; } = "";
        public static string VPNServerIP { get; set; } = "";
        public static string VPNServerPort { get; set; } = "";
        public static string VPNUserName { get; set; } = "";
        public static string VPNPassword { get; set; } = "";

        /// <summary>
        /// Returns true once GetDBsetting yields non-null details and every decryption and flag
        /// parse succeeds; any exception makes it return false, but properties assigned before the
        /// throw keep their new values.
        /// </summary>
        private static bool ReadDBSettingFile(string pFile)
        {
            try
            {
                BelteVik.Settings objSetting = new BelteVik.Settings();
                IxleVel.EncryptionDecryption_F objEncDecF = new IxleVel.EncryptionDecryption_F();
                IxleVel.ARCONDBSettingFunctions objDBSetting = new IxleVel.ARCONDBSettingFunctions();
                IxleVel.ARCONDBSettingDetails objDBSettingDetails = new IxleVel.ARCONDBSettingDetails();

                // Fetch DataBase setting
                objDBSettingDetails = objDBSetting.GetDBsetting(pFile);
                if (objDBSettingDetails != null)
                {
                    // The primary server group is set only when all three checked values are
                    // non-null; otherwise the previous primary values stay. UserName and
                    // UserPassword are stored as read, not passed through Decrypt_F.
                    if (objDBSettingDetails.ServerIP != null && objDBSettingDetails.UserName != null && objDBSettingDetails.UserPassword != null)
                    {
                        ServerIP = objEncDecF.Decrypt_F(objDBSettingDetails.ServerIP);
                        // ServerPort and ServerName are not part of the null check above; only
                        // ServerIP, UserName and UserPassword are.
                        ServerPort = objEncDecF.Decrypt_F(objDBSettingDetails.ServerPort);                     
                        DataSource = objEncDecF.Decrypt_F(objDBSettingDetails.ServerName);                        
                        UserName = objDBSettingDetails.UserName;
                        UserPassword = objDBSettingDetails.UserPassword;
                    }

                    // Each flag is decrypted and parsed with Convert.ToBoolean only when
                    // non-empty: "true" or "False" in any letter case parses, while "yes" throws
                    // FormatException, which makes the method return false. When the flag is
                    // empty, the whole group keeps its earlier values.
                    string strTemp = "";
                    strTemp =   objEncDecF.Decrypt_F(objDBSettingDetails.UseFallBackServer);
                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        IsFallBackServerAvailable = System.Convert.ToBoolean(strTemp);
                        // Addresses are loaded whenever the flag text is present, even if it
                        // parses to false, so callers must test IsFallBackServerAvailable before
                        // using them.
                        ServerIPFallBack = objEncDecF.Decrypt_F(objDBSettingDetails.ServerIPFallbackServer);
                        ServerPortFallBack = objEncDecF.Decrypt_F(objDBSettingDetails.ServerPortFallbackServer);
                        DataSourceFallBack = objEncDecF.Decrypt_F(objDBSettingDetails.ServerNameFallbackServer);
                    }

                    strTemp = objEncDecF.Decrypt_F(objDBSettingDetails.UseDRServer);
                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        // DR group follows the same rule as the fallback group: present flag text
                        // loads all three values regardless of the parsed result.
                        IsDRServerAvailable = System.Convert.ToBoolean(strTemp);
                        ServerIPDRServer = objEncDecF.Decrypt_F(objDBSettingDetails.ServerIPDRServer);
                        ServerPortDRServer = objEncDecF.Decrypt_F(objDBSettingDetails.ServerPortDRServer);
                        DataSourceDRServer = objEncDecF.Decrypt_F(objDBSettingDetails.ServerNameDRServer);
                    }

                    // Unlike the server groups, both database names are overwritten on every read
                    // that gets this far, with whatever Decrypt_F returns.
                    DataBaseName = objEncDecF.Decrypt_F(objDBSettingDetails.PrimaryDatabase);
                    DataBaseNameRDP = objEncDecF.Decrypt_F(objDBSettingDetails.RDPDatabase);

                    strTemp = objEncDecF.Decrypt_F(objDBSettingDetails.chkUseDRFallbackServer);
                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        // The DR fallback flag comes from chkUseDRFallbackServer and, like the
                        // other groups, loads its three values whenever that text is non-empty.
                        IsDRFallBackServerAvailable = System.Convert.ToBoolean(strTemp);
                        ServerIPDRFallBackServer = objEncDecF.Decrypt_F(objDBSettingDetails.ServerIPDRFallbackServer);
                        ServerPortDRFallBackServer = objEncDecF.Decrypt_F(objDBSettingDetails.ServerPortDRFallbackServer);
                        DataSourceDRFallBackServer = objEncDecF.Decrypt_F(objDBSettingDetails.ServerNameDRFallbackServer);
                    }

                    return true;
                }
                else { return false; }
            }
            catch { return false; }
        }
        /// <summary>
        /// Inserts a backslash between the folder and FConnectionPath, so for pValue C:\App and a
        /// file name conn.xml the path read is C:\App\conn.xml.
        /// </summary>
        public static bool GetDBServerDetails(string pValue)
        {
            BelteVik.Settings objSetting = new BelteVik.Settings();
           return ReadDBSettingFile(pValue + "\\" + objSetting.FConnectionPath);
        }

        /// <summary>
        /// Adds no separator: pApplicationPath must end with one or DatabaseSettingFile must start
        /// with one, for example C:\App\ plus db.ini giving C:\App\db.ini.
        /// </summary>
        public static bool GetDBServerDetails_INI(string pApplicationPath)
        {
            BelteVik.Settings objSetting = new BelteVik.Settings();
            return ReadDBSettingFile(pApplicationPath + objSetting.DatabaseSettingFile);
        }
    }
}
