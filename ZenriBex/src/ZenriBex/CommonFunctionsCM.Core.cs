using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using EvdaNia;
using LanvaLix;

namespace ZenriBex
{
    /// <summary>
    /// The part of CommonFunctionsCM that its other parts call and that was missing: start-up
    /// from the client tool's encrypted command line (arguments 1-8: session log id, database
    /// server IP, port, data source, user, password, database, RDP database; 9-12: the SSH
    /// gateway's IP, port, user, password; 13: the time-based access id), its own database
    /// connection, the converters (from TalveRel where it holds them), logging, termination, the
    /// splash screen and the SSH tunnel helpers.
    /// </summary>
    public static partial class CommonFunctionsCM
    {
        static string _userName = "";
        static string _userPassword = "";
        static bool IsOpenARCOSVPNTunnel = false;
        static ARCOSVPNDetails objARCOSVPNDetailsServer = null;

        #region Start-up
        static bool InitializeCommonFunctionsPrivate(string pValue)
        {
            string[] arguments = Environment.GetCommandLineArgs();
            if (!IsApplicationPasswordValid(pValue) || arguments.Length < 9)
            {
                MessageBox.Show("You are trying enter into restricted area.\nWhich can cause SELLERIX PAM to perform improperly.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            ApplicationPath = Application.StartupPath;
            ARCOSSettings = new BelteVik.Settings();
            ende_f = new IxleVel.EncryptionDecryption_F();
            ende = new IxleVel.EncryptionDecryption(ARCOSSettings.MyKey);
            ende_2 = new IxleVel.ARCOSEncryptionDecryption(UDFKey, EncryptionLevel);
            // TalveRel's helpers that this class calls (DecryptDataTable) decrypt with the same objects.
            TalveRel.CommonFunctionsUtils.ende = ende;
            TalveRel.CommonFunctionsUtils.ende_f = ende_f;
            TalveRel.CommonFunctionsUtils.ende_2 = ende_2;

            // The connection values stay encrypted (_F) until the connection string is built.
            _serverIP = arguments[2];
            _serverPort = arguments[3];
            _dataSource = arguments[4];
            _userName = arguments[5];
            _userPassword = arguments[6];
            _dataBaseName = arguments[7];
            _dataBaseNameRDP = arguments[8];
            ARCOSConnectionString = GetConnectionString;
            ARCOSConnectionStringALT = GetConnectionStringALT;
            IsOpenARCOSVPNTunnel = arguments.Length >= 13 && DecryptText_F(arguments[9]).Length > 0;
            if (arguments.Length >= 14)
            {
                TimeBasedAccessID = DecryptText_F(arguments[13]);
                IsTimeBasedSession = GetInt32Value(TimeBasedAccessID) > 0;
            }

            FillSessionDetails(DecryptText_F(arguments[1]));
            if (!IsCurrentSessionValid)
            {
                MessageBox.Show("Session Is Not Valid.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (getTLSProtocol() == "1" || getTLSProtocol() == "")
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            objServer = GetServerObject(ServerID, true);
            IsServiceObjectLoaded = objServer != null;
            if (!IsServiceObjectLoaded)
            {
                objServer = new Servers();
                return false;
            }
            RestrictedCommands = GetServerRestrictedCommands(UserID, objServer, TimeBasedAccessID);
            CriticalCommands = GetServerCriticalCommands(UserID, objServer);
            CriticalwithApprovalCommands = GetCriticalRestrictedCommands(UserID, objServer, TimeBasedAccessID, "CriticalWithApproval");
            RestrictedCommandErrMsg = GetRestrictedCommandErrorMessage();
            ProcessLevelRestrictionCommand = GetProcessLevelRestriction(UserID, objServer);
            ProcessLevelRestrictionEnabled = ProcessLevelRestrictionCommand.Length > 0;
            FillTextLogSettings();
            FillVideoLogSettings();
            // The staging log server of this machine's address range, if one is active, takes the
            // session's images (RDPImageSessionLog) through its session-log service.
            ARCOSStagingLogServerURL = GetARCOSSStagingLogServerURL("", true);
            IsUseARCOSStagingLogServer = ARCOSStagingLogServerURL != "";
            if (IsUseARCOSStagingLogServer)
                ARCOSStagingLogServerURL += ARCOSStagingLogServerAPI;
            return true;
        }

        static string GetConnectionString
        {
            get { return BuildConnectionString(_dataBaseName); }
        }

        public static string GetConnectionStringALT
        {
            get { return BuildConnectionString(_dataBaseNameRDP); }
        }

        static string BuildConnectionString(string pDataBaseName)
        {
            return "server=tcp:" + DecryptText_F(_serverIP) + "," + DecryptText_F(_serverPort) + ";Data Source=" + DecryptText_F(_dataSource) + ";Initial Catalog=" + DecryptText_F(pDataBaseName) + ";User Id=" + DecryptText_F(_userName) + ";Password=" + DecryptText_F(_userPassword) + ";trusted_connection=false" + ";Connect Timeout=13;";
        }

        public static string getTLSProtocol()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "167", "1");
                return dt.Rows[0]["aps_defaultvalue"].ToString();
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region Database
        public static DataTable ReturnDataTable(CommandType pCommandType, string pCommandText)
        {
            return CGExecuteDataset(GetSqlConnection(), pCommandType, pCommandText).Tables[0];
        }

        public static DataTable ReturnDataTable(CommandType pCommandType, string pCommandText, SqlParameter[] pSqlParameter)
        {
            return CGExecuteDataset(GetSqlConnection(), pCommandType, pCommandText, pSqlParameter).Tables[0];
        }

        public static bool ExecuteNonQuery(CommandType pCommandType, string pCommandText)
        {
            CGExecuteNonQuery(GetSqlConnection(), pCommandType, pCommandText);
            return true;
        }

        public static bool ExecuteNonQuery(CommandType pCommandType, string pCommandText, SqlParameter[] pSqlParameter)
        {
            CGExecuteNonQuery(GetSqlConnection(), pCommandType, pCommandText, pSqlParameter);
            return true;
        }

        /// <summary>
        /// The active service with this id (usp_GetAllActiveServers); null on any error.
        /// </summary>
        public static DataTable GetAllActiveServers(string pServiceID)
        {
            try
            {
                SqlParameter[] spparams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetAllActiveServers();
                spparams[0].Value = "active";
                spparams[1].Value = GetInt32Value(pServiceID);
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetAllActiveServers", spparams);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// As above: usp_GetAllActiveServers takes no user, so the service row is the same for
        /// every user.
        /// </summary>
        public static DataTable GetAllActiveServers(string pServiceID, string pUserID)
        {
            return GetAllActiveServers(pServiceID);
        }

        public static void ShowDatabaseError(Exception ex)
        {
            TalveRel.CommonFunctions.ShowDatabaseError(ex);
        }

        /// <summary>
        /// Appends the error to ARCOS.log (ARCOSLogFileName) in the program's folder; a failed write is ignored.
        /// </summary>
        public static void WriteARCOSLogInFile(string pWhere, Exception ex)
        {
            try
            {
                File.AppendAllText(Path.Combine(Application.StartupPath, ARCOSLogFileName + ".log"), DateTime.Now.ToString("dd MMM yyyy HH:mm:ss") + " - " + pWhere + " - " + ex.Message + Environment.NewLine);
            }
            catch
            {
            }
        }
        #endregion

        #region Converters and encryption
        public static int GetInt32Value(object Value)
        {
            return TalveRel.CommonFunctionsUtils.GetInt32Value(Value);
        }

        public static DateTime ConvertToDateTime(string DateTimeValue)
        {
            return TalveRel.CommonFunctionsUtils.ConvertToDateTime(DateTimeValue);
        }

        public static bool GetBooleanValue(string pValue)
        {
            return TalveRel.CommonFunctionsUtils.GetBooleanValue(pValue);
        }

        public static bool GetBooleanFrom1OR0(string pValue)
        {
            return TalveRel.CommonFunctions.GetBooleanFrom1OR0(pValue);
        }

        /// <summary>
        /// A bit column read as text: "1" or "True" (any case) is true.
        /// </summary>
        public static bool GetBooleanFromBit(string pValue)
        {
            return GetBooleanFrom1OR0(pValue) || GetBooleanValue(pValue);
        }

        public static string EncryptText(string PlainText)
        {
            return ende.EncryptText(PlainText);
        }

        public static string DecryptText(string EncryptedText)
        {
            return ende.DecryptText(EncryptedText);
        }

        public static string DecryptText_F(string EncryptedText)
        {
            return ende_f.Decrypt_F(EncryptedText);
        }

        public static DataTable DecryptDataTable(DataTable pDataTable, string[] ColumnNames, bool Merge, string[] MergeColumnNames)
        {
            return TalveRel.CommonFunctions.DecryptDataTable(pDataTable, ColumnNames, Merge, MergeColumnNames);
        }

        public static DataTable DecryptDataTable(DataTable pDataTable, List<string> ColumnNames, bool Merge, List<string> MergeColumnNames)
        {
            return TalveRel.CommonFunctions.DecryptDataTable(pDataTable, ColumnNames, Merge, MergeColumnNames);
        }
        #endregion

        #region Termination
        public static bool IsUserConfirmedToTerminate
        {
            get
            {
                return MessageBox.Show("Do You Want To Terminate The Session?", "Terminate Session", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
        }

        public static void TerminateApplication()
        {
            TerminateApplication(true, false);
        }

        /// <summary>
        /// Ends the session's log row (pEndConnectionLog), closes the SSH tunnels unless
        /// pKeepVPNTunnel, and ends the client tool.
        /// </summary>
        public static void TerminateApplication(bool pEndConnectionLog, bool pKeepVPNTunnel)
        {
            try
            {
                StopSplashScreen();
                if (pEndConnectionLog)
                    EndConnectionLogID(SessionID);
                if (!pKeepVPNTunnel)
                {
                    TalveRel.CommonFunctions.IsComProSecureGatewayServerDisconnect(objfrmLanvaLixServer, true);
                    TalveRel.CommonFunctions.IsComProSecureGatewayServerDisconnect(objfrmLanvaLixServer2, true);
                    TalveRel.CommonFunctions.IsComProSecureGatewayServerDisconnect(objfrmLanvaLixDB, true);
                }
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("TerminateApplication", ex);
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// Ends the session closed by the administrator: its log row with the administrator's
        /// reason, the tunnels and the client program, without asking.
        /// </summary>
        public static void TerminateApplication_Forcefully(string pReason)
        {
            try
            {
                new ServerSessionLogger().EndSessionDB(SessionID, pReason);
                if (objfrmLanvaLixServer != null && objfrmLanvaLixServer.ProcessDetails != null && !objfrmLanvaLixServer.ProcessDetails.HasExited)
                    objfrmLanvaLixServer.ProcessDetails.Kill();
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("TerminateApplication_Forcefully", ex);
            }
            TerminateApplication(false, false);
        }
        #endregion

        #region Splash screen
        public static void SetSplashScreen(string pMessage)
        {
            if (!IsEnableSplashScreen)
                return;
            if (SplashScreen == null || SplashScreen.IsDisposed)
            {
                SplashScreen = new frmSplashScreen();
                SplashScreen.Show();
            }
            SplashScreen.SetMessage(pMessage);
            Application.DoEvents();
        }

        public static void StopSplashScreen()
        {
            frmSplashScreen lSplashScreen = SplashScreen;
            SplashScreen = null;
            if (lSplashScreen == null || lSplashScreen.IsDisposed)
                return;
            if (lSplashScreen.InvokeRequired)
                lSplashScreen.Invoke(new MethodInvoker(lSplashScreen.Close));
            else
                lSplashScreen.Close();
        }
        #endregion

        #region SSH tunnel ("VPN") to the target
        /// <summary>
        /// Opens the tunnel of pValue and keeps its form as the session's tunnel.
        /// </summary>
        public static ARCOSVPNDetails IsVPNClientStartedForServer(ARCOSVPNDetails pValue)
        {
            pValue = IsComProSecureGatewayServerStart(pValue);
            if (pValue.IsConnected)
            {
                objfrmLanvaLixServer = pValue.ARCOSVPNServerObject as frmLanvaLixV4;
                objARCOSVPNDetailsServer = pValue;
            }
            return pValue;
        }

        /// <summary>
        /// Forwards one more port of the session's target through the same SSH gateway;
        /// pProgress is shown on the tunnel form.
        /// </summary>
        public static bool IsVPNClientStartedForServerOnlyPort(string pLocalPort, string pRemotePort, string pProgress)
        {
            if (objARCOSVPNDetailsServer == null)
                return false;
            if (objfrmLanvaLixServer != null)
                objfrmLanvaLixServer.Text = "Connecting To SELLERIX PAM Secured Server " + pProgress;
            Application.DoEvents();
            ARCOSVPNDetails vpn = new ARCOSVPNDetails();
            vpn.SSHServerIPAddress = objARCOSVPNDetailsServer.SSHServerIPAddress;
            vpn.SSHServerPort = objARCOSVPNDetailsServer.SSHServerPort;
            vpn.SSHServerUserName = objARCOSVPNDetailsServer.SSHServerUserName;
            vpn.SSHServerUserPassword = objARCOSVPNDetailsServer.SSHServerUserPassword;
            vpn.ForwardingLocalIP = objARCOSVPNDetailsServer.ForwardingLocalIP;
            vpn.ForwardingLocalPort = pLocalPort;
            vpn.ForwardingRemoteIPAddress = objARCOSVPNDetailsServer.ForwardingRemoteIPAddress;
            vpn.ForwardingRemotePort = pRemotePort;
            return IsComProSecureGatewayServerStart(vpn).IsConnected;
        }

        /// <summary>
        /// A TCP port free on this machine's loopback.
        /// </summary>
        public static string GetRandomPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The loopback address the forwarded ports listen on.
        /// </summary>
        public static string GetRandomLocalhostIP()
        {
            return IPAddress.Loopback.ToString();
        }

        /// <summary>
        /// The AS400 session goes over SSL when its telnet port is the SSL one (992).
        /// </summary>
        static bool IsPortSSLForAS400
        {
            get { return objServer.Port == "992"; }
        }

        /// <summary>
        /// IBM i host servers: port mapper, central, database, data queue, remote command, sign-on, file.
        /// </summary>
        static string[] GetAS400PortList
        {
            get { return new[] { "449", "8470", "8471", "8472", "8473", "8474", "8475", "8476" }; }
        }

        static string[] GetAS400PortListSSL
        {
            get { return new[] { "449", "9470", "9471", "9472", "9473", "9474", "9475", "9476" }; }
        }

        static string[] GetAppVMwarevSphereClientPortList
        {
            get { return new[] { "443", "902", "903" }; }
        }

        static string[] GetAppCheckPointPortList
        {
            get { return new[] { "18190", "18264", "19009" }; }
        }
        #endregion
    }
}
