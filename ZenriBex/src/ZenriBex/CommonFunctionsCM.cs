/*
 * Loads and holds the client's session state: the logged-in user, the privilege flags, timeouts,
 * log and recording settings, and the server connection. A session id is resolved through the
 * sso_service_log and sso_user_log tables into user, server and timeout data, with the decrypt
 * helpers turning stored values into plain text. InitializeCommonFunctions(string) then optionally
 * routes the target server through a VPN tunnel. It rewrites the shared objServer to point at a
 * local forwarding endpoint and opens extra forwarded ports for some service types. Queries that
 * must reach the restricted database set ARCOSModeConn just before running and reset it to empty
 * right after.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Drawing.Drawing2D;

using EvdaNia;
using LanvaLix;

namespace ZenriBex
{
    static public partial class CommonFunctionsCM
    {
        static BelteVik.Settings ARCOSSettings = null;
        public static string ApplicationPath;        
        public static DataTable lDTServiceTypeReferences;
        /// <summary>
        /// Cached encryption helpers used by the encrypt and decrypt wrappers. The parameterless
        /// InitializeCommonFunctions sets all three back to null.
        /// </summary>
        static IxleVel.EncryptionDecryption ende = null;
        static IxleVel.EncryptionDecryption_F ende_f = null;
       static IxleVel.ARCOSEncryptionDecryption ende_2 = null;
       
        /// <summary>
        /// Built by the FillSessionDetails methods; each call replaces it with a new instance, so
        /// references held from an earlier call keep the old values.
        /// </summary>
        public static EvdaNia.LoginUserDetail LoggedInUser;

        public static string[] RestrictedCommands;
        public static DataTable lDTRestrictedCommands;
        public static string[] CriticalCommands;
        public static string[] CriticalwithApprovalCommands;
        public static DataTable ARCOSConfigDT;
        /// <summary>
        /// Win32 call: passing true blocks keyboard and mouse input to applications, and false
        /// unblocks it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern bool BlockInput(bool fBlockIt);

        /// <summary>
        /// Returns the current uaps object. LoadUserAccessPrivilegeSettingClientManager replaces it
        /// rather than changing it, so read this again after each load.
        /// </summary>
        public static UserAccessPrivilegeSetting UserPrivileges { get { return uaps; } }

        /// <summary>
        /// Hands the given process to the shared objfrmLanvaLixServer form through its
        /// ProcessDetails property.
        /// </summary>
        public static void IsSetProcess(System.Diagnostics.Process Process)
        {
            try
            {
                objfrmLanvaLixServer.ProcessDetails = Process;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds a new privilege object whose flags all start at their defaults. It then sets a
        /// flag for each assigned privilege row whose upm_id is 31 to 35. A user with rows 31 and
        /// 33 gets bolCreateNewScript and bolRunScript set, and other ids are ignored.
        /// </summary>
        public static void LoadUserAccessPrivilegeSettingClientManager(string userid)
        {
            try
            {
                uaps = new UserAccessPrivilegeSetting();
                // Passes -1 and 0 for the group-admin and server-side arguments. A non-numeric
                // userid goes through GetInt32Value before reaching the stored procedure.
                DataTable dtuserprivileges = GetUserAssignedORAvailablePrivileges("assigned", GetInt32Value(userid), -1, 0);
                if (dtuserprivileges != null)
                {

                    // Rows are compared as strings, so a duplicate id only sets the same flag
                    // again.
                    for (int i = 0; i <= dtuserprivileges.Rows.Count - 1; i++)
                    {
                        if (dtuserprivileges.Rows[i]["upm_id"].ToString() == "31")
                        {
                            uaps.bolCreateNewScript = true;
                        }
                        else if (dtuserprivileges.Rows[i]["upm_id"].ToString() == "32")
                        {
                            uaps.bolEditScript = true;
                        }
                        else if (dtuserprivileges.Rows[i]["upm_id"].ToString() == "33")
                        {
                            uaps.bolRunScript = true;
                        }
                        else if (dtuserprivileges.Rows[i]["upm_id"].ToString() == "34")
                        {
                            uaps.bolViewServerAccessLog = true;
                        }
                        else if (dtuserprivileges.Rows[i]["upm_id"].ToString() == "35")
                        {
                            uaps.bolViewServerAccessLogDetails = true;
                        }

                    }
                }
                dtuserprivileges = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs the stored procedure with four typed parameters and returns only the first result
        /// table. Any failure is rethrown to the caller.
        /// </summary>
        public static DataTable GetUserAssignedORAvailablePrivileges(string OperationType, int UserID, int IsServiceGroupAdmin, int IsServerSide)
        {
            try
            {
                SqlParameter[] param ={         new SqlParameter("@OperationType",SqlDbType.VarChar,50),
                new SqlParameter("@UserID",SqlDbType.BigInt),
                new SqlParameter("@IsServiceGroupAdmin",SqlDbType.Int),
                new SqlParameter("@IsServerSide", SqlDbType.Int)
                };

                param[0].Value = OperationType;
                param[1].Value = UserID;
                param[2].Value = IsServiceGroupAdmin;
                param[3].Value = IsServerSide;

                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetUserAssignedORAvailablePrivileges", param).Tables[0];
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Ordinal, case-sensitive equality with ApplicationPassword; a null pValue matches only
        /// when ApplicationPassword is also null.
        /// </summary>
        public static bool IsApplicationPasswordValid(string pValue)
        {
            if (ApplicationPassword == pValue)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drops the cached encryption helpers, the server object and the settings, then shows an
        /// error dialog. Encrypt and decrypt calls need the helpers assigned again before they
        /// work.
        /// </summary>
        public static void InitializeCommonFunctions()
        {
            ende = null;
            ende_f = null;
            ende_2 = null;
            objServer = null;
            ARCOSSettings = null;
            MessageBox.Show("You are trying enter into restricted area.\nWhich can cause SELLERIX PAM to perform improperly.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Turns a value into an invariant-culture integer literal for building SQL text. For
        /// example, "42" gives "42", while "4x", "" or null give the word NULL instead of the raw
        /// text.
        /// </summary>
        static string ToSqlNumber(string pValue)
        {
            long lValue;
            if (long.TryParse(pValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out lValue))
            {
                return lValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        /// <summary>
        /// True only when the session's log row exists and its logged-in time still equals its
        /// timestamp. On success the timestamp is moved to the current server time.
        /// </summary>
        static bool IsCurrentSessionValid
        {
            get
            {
                // ARCOSModeConn mirrors the restricted mode only while the lookup runs; it is
                // cleared on both return paths.
                if (ARCOSMode == "RESTRICTED")
                {
                    ARCOSModeConn = "RESTRICTED";
                }
                else
                {
                    ARCOSModeConn = "";
                }
                DataTable getSessionDetails = ReturnDataTable(CommandType.Text, "select ssl_service_id from sso_service_log where ssl_log_id=" + ToSqlNumber(SessionID) + " and ssl_service_logged_in=ssl_timestamped_on");
                if (getSessionDetails != null && getSessionDetails.Rows.Count >= 1)
                {
                    //Execute Update To Keep Session Alive !!
                    ExecuteNonQuery(CommandType.Text, "update sso_service_log set ssl_timestamped_on=getdate() where ssl_log_id=" + ToSqlNumber(SessionID));
                    ARCOSModeConn = "";
                    return true;
                }
                ARCOSModeConn = "";
                return false;
            }
        }

        /// <summary>
        /// Resolves a service-log id into the target ServerID and the logged-in user, then works
        /// out the session timeout in milliseconds. Each query depends on the previous one finding
        /// a row; if one finds nothing, the remaining fields keep their defaults.
        /// </summary>
        static void FillSessionDetails(string pValue)
        {
            try
            {
                SessionID = pValue;
                LoggedInUser = new LoginUserDetail();
                if (ARCOSMode == "RESTRICTED")
                {
                    ARCOSModeConn = "RESTRICTED";
                }
                else
                {
                    ARCOSModeConn = "";
                }
                // ARCOSModeConn is reset straight after this lookup so that later queries are not
                // run in restricted mode by accident.
                DataTable getSessionDetails = ReturnDataTable(CommandType.Text, "select ssl_service_id,ssl_id from sso_service_log where ssl_log_id=" + ToSqlNumber(SessionID));
                ARCOSModeConn = "";
                if (getSessionDetails != null && getSessionDetails.Rows.Count >= 1)
                {
                    ServerID = getSessionDetails.Rows[0]["ssl_service_id"].ToString();

                    // In restricted mode the user view is reached through a four-part name built
                    // from decrypted server, port and database values, for example
                    // [host,port].[db].dbo.sso_users_v. Otherwise the prefix is empty and the
                    // local view is used.
                    String AfterWowDBObject = null;
                    if (ARCOSMode == "RESTRICTED")
                    {
                        ARCOSModeConn = "RESTRICTED";
                        AfterWowDBObject = "[" + DecryptText_F(_serverIP) + "," + DecryptText_F(_serverPort) + "].[" + DecryptText_F(_dataBaseName) + "].dbo.";
                    }
                    else
                    {
                        ARCOSModeConn = "";
                        AfterWowDBObject = "";
                    }

                    getSessionDetails = ReturnDataTable(CommandType.Text, "select su.ssu_id,su.ssu_displayname,su.ssu_username,su.ssu_domain,sul.sul_id from sso_service_log ssl inner join" +
                        " sso_user_log sul on sul.sul_id = ssl.ssl_id inner join " + AfterWowDBObject + "sso_users_v su on su.ssu_id = sul.sul_user_id" +
                        " where ssl.ssl_log_id = " + ToSqlNumber(SessionID));
                    ARCOSModeConn = "";
                    if (getSessionDetails != null && getSessionDetails.Rows.Count >= 1)
                    {
                        UserID = getSessionDetails.Rows[0]["ssu_id"].ToString();

                        LoggedInUser.UserID = UserID;
                        // Name fields are stored encrypted and are decrypted one by one into the
                        // user detail.
                        LoggedInUser.UserDisplayName = DecryptText(getSessionDetails.Rows[0]["ssu_displayname"].ToString());
                        LoggedInUser.UserName = DecryptText(getSessionDetails.Rows[0]["ssu_username"].ToString());
                        LoggedInUser.DomainName = DecryptText(getSessionDetails.Rows[0]["ssu_domain"].ToString());
                        // Zero means no timeout chosen yet; the steps below fill it in order.
                        LoggedInUser.SessionTimeOutTime = 0;
                        LoggedInUser.IsSessionAlive = true;
                        LoggedInUser.SessionID = getSessionDetails.Rows[0]["sul_id"].ToString();

                        //Individual Configuration

                        try
                        {
                            // A per-user lockout, in minutes, applies only when the user is not on
                            // the global setting; 15 becomes 900000 ms. Errors here are swallowed,
                            // so a bad value falls through to the global default.
                            getSessionDetails = ReturnDataTable(CommandType.Text, "SELECT sua_session_locakout_isglobal,sua_session_lockout FROM sso_users_accesscontrol WHERE sua_user_id=" + ToSqlNumber(UserID));
                            if (getSessionDetails != null && getSessionDetails.Rows.Count >= 1)
                            {
                                if (GetBooleanFromBit(getSessionDetails.Rows[0]["sua_session_locakout_isglobal"].ToString()) == false)
                                {
                                    LoggedInUser.SessionTimeOutTime = Convert.ToInt32(getSessionDetails.Rows[0]["sua_session_lockout"].ToString()) * 60000;
                                }
                            }
                        }
                        catch { }

                        // The global value from sso_table_values is taken as stored, with no
                        // minute conversion.
                        if (LoggedInUser.SessionTimeOutTime <= 0)
                        {
                            getSessionDetails = ReturnDataTable(CommandType.Text, "select tbv_description from sso_table_values where tbv_code='ses_tim'");
                            if (getSessionDetails != null && getSessionDetails.Rows.Count > 0)
                            {
                                LoggedInUser.SessionTimeOutTime = Convert.ToInt32(getSessionDetails.Rows[0]["tbv_description"].ToString());
                            }
                        }
                        // The current timeout is passed as the third argument. If the service
                        // policy result equals it, nothing changes; any other value is treated as
                        // minutes, so 10 becomes 600000.
                        int IACPolicy = GetInt32Value(GetServiceParamConfig(GetInt32Value(ServerID), ConfigParameter.ServiceIACPolicy, LoggedInUser.SessionTimeOutTime.ToString()));
                        if (IACPolicy != LoggedInUser.SessionTimeOutTime) // Overrid SessionTimeOutTime if Policy is Different Switch For Scheduler 
                        {
                            LoggedInUser.SessionTimeOutTime = IACPolicy * 60000;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Clears the restricted connection flag on every exit, including when an exception
                // is thrown.
                ARCOSModeConn = "";
            }
        }

        /// <summary>
        /// Loads the allowed access duration for a time-based grant. For example, HH=2 and MM=30
        /// give TimeBasedAccessMM_Total=150. When no row matches, the previous values are kept.
        /// </summary>
        private static void FillSessionDetails_TimeBased(String pValue)
        {
            try
            {
                DataTable getSessionDetails = ReturnDataTable(CommandType.Text, "select ust_access_duration_HH,ust_access_duration_MM,ust_access_duration_SS from ssR_Users_Services_timebased where ust_id=" + ToSqlNumber(pValue));
                if (getSessionDetails != null && getSessionDetails.Rows.Count >= 1)
                {
                    TimeBasedAccessHH = GetInt32Value(getSessionDetails.Rows[0]["ust_access_duration_HH"].ToString());
                    TimeBasedAccessMM = GetInt32Value(getSessionDetails.Rows[0]["ust_access_duration_MM"].ToString());
                    TimeBasedAccessMM_Total = (TimeBasedAccessHH * 60) + TimeBasedAccessMM;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Variant used by the script manager: here pValue is matched against sso_user_log.sul_id
        /// directly, not a service-log id. Only the user name and domain are decrypted, and the
        /// user's privileges are then loaded.
        /// </summary>
        static void FillSessionDetailsScriptManager(string pValue)
        {
            try
            {
                SessionID = pValue;
                LoggedInUser = new LoginUserDetail();
                DataTable getSessionDetails = ReturnDataTable(CommandType.Text, "select ssu_id,ssu_username,ssu_domain from sso_users where ssu_id in(select sul_user_id from sso_user_log where sul_id=" + ToSqlNumber(SessionID) + ")");
                if (getSessionDetails != null && getSessionDetails.Rows.Count >= 1)
                {
                    UserID = getSessionDetails.Rows[0]["ssu_id"].ToString();

                    LoggedInUser.UserID = UserID;
                    LoggedInUser.UserName = DecryptText(getSessionDetails.Rows[0]["ssu_username"].ToString());
                    LoggedInUser.DomainName = DecryptText(getSessionDetails.Rows[0]["ssu_domain"].ToString());
                    LoggedInUser.SessionTimeOutTime = 0;
                    LoggedInUser.IsSessionAlive = true;
                    LoadUserAccessPrivilegeSettingClientManager(UserID);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Only records the web server session id; no lookup is made.
        /// </summary>
        static void FillWebServerSessionDetails(string pValue)
        {
            try
            {
                WebServerSessionID = pValue;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Checks the EnableTextLog entry for an explicitly given service id and type.
        /// </summary>
        public static bool checkTextLogSettings(long ServiceID, int ServiceType)
        {
            return (GetTableValues(ServiceID, ServiceType, (long)SystemList.EnableTextLog));
        }

        /// <summary>
        /// Uses the current session: ServerID must be numeric and objServer must be set, or this
        /// throws.
        /// </summary>
        static bool checkTextLogSettings()
        {
            return (GetTableValues(Convert.ToInt64(ServerID), (int)objServer.ServerServiceType, (long)SystemList.EnableTextLog));
        }

        public static bool checkVideoLogSettings(long ServiceID, int ServiceType)
        {
            return (GetTableValues(ServiceID, ServiceType, (long)SystemList.EnableVideoLog));
        }

        static bool checkVideoLogSettings()
        {
            return (GetTableValues(Convert.ToInt64(ServerID), (int)objServer.ServerServiceType, (long)SystemList.EnableVideoLog));
        }

        /// <summary>
        /// Caches the text-log flag for the current server; needs the same state as
        /// checkTextLogSettings().
        /// </summary>
        static void FillTextLogSettings()
        {
            TextLogIsEnabled = checkTextLogSettings();
        }

        /// <summary>
        /// Reads video recording settings for the current server. Image size, quality and
        /// compression are read only when image config is enabled, so otherwise they keep earlier
        /// values. A per-service SSM value of "1" or "0" overrides the global SSM setting, and any
        /// other value falls back to it. rdp_csr defaults to "0"; a non-numeric stored value makes
        /// Convert.ToInt32 throw.
        /// </summary>
        static void FillVideoLogSettings()
        {
            try
            {
                if (IsVideoLogImageConfigEnabled())
                {
                    IsRDPRecordCompression = IsVideoLogImageCompressionEnabled();
                    RDPImageWidthInDB = VideoLogImageWidth();
                    RDPImageHeightInDB = VideoLogImageHeight();
                    RDPRecordQuality = VideoLogImageQuality();
                }
                RDPRecordIsEnabled = checkVideoLogSettings();
                string param6 = GetServiceParamConfig(GetInt32Value(ServerID), ConfigParameter.SSMConfiguration, null);
                if (param6 == "1")
                {
                    SSMIsEnabled = true;
                }
                else if (param6 == "0")
                {
                    SSMIsEnabled = false;
                }
                else
                {
                    SSMIsEnabled = IsSSMEnabled();
                }
                RDPSessionLogInterval = Convert.ToInt32(GetTableValues("rdp_csr", "0"));
                ARCOSWindowMinWidth = GetARCOSWindowMinWidth();
                ARCOSWindowMinHeight = GetARCOSWindowMinHeight();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Builds VPN details from command-line arguments 9 to 12, where index 0 is the program
        /// path, decrypting each value. On any error, such as too few arguments, it shows a dialog
        /// and returns the object with whatever was filled so far.
        /// </summary>
        public static ARCOSVPNDetails GetARCOSVPNDetails
        {
            get
            {
                ARCOSVPNDetails objARCOSVPNDetails = new ARCOSVPNDetails();

                try
                {
                    string[] arrArgs = Environment.GetCommandLineArgs();
                    objARCOSVPNDetails.SSHServerIPAddress = DecryptText_F(arrArgs[9]).ToString();
                    objARCOSVPNDetails.SSHServerPort = DecryptText_F(arrArgs[10]).ToString();
                    objARCOSVPNDetails.SSHServerUserName = DecryptText_F(arrArgs[11]).ToString();
                    objARCOSVPNDetails.SSHServerUserPassword = DecryptText_F(arrArgs[12]).ToString();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message + " " + Ex.StackTrace);
                }
                return objARCOSVPNDetails;
            }
        }

        /// <summary>
        /// Runs private initialisation and then, when tunnelling is on, redirects objServer through
        /// a local forwarding endpoint. It returns false if initialisation fails, the channel
        /// cannot be opened, or an exception occurs, with a dialog shown for the last two. The
        /// finally block runs on every return, including the early ones, so the splash screen is
        /// always stopped.
        /// </summary>
        public static bool InitializeCommonFunctions(string pValue)
        {
            try
            {
                if (InitializeCommonFunctionsPrivate(pValue))
                {
                    if (IsOpenARCOSVPNTunnel)
                    {
                        SetSplashScreen("Connecting To SELLERIX PAM Secured Server");
                        // No usable port means no tunnel is made, yet the call still counts as a
                        // success.
                        if (objServer.Port == "0" || objServer.Port.Length <= 0)
                        {//if not valid port then return !!
                            return true;
                        }
                        if (objServer.ServerServiceType == ServiceType.WebApplicationForm && objServer.IsUserLockToConsole)
                        {
                            return true;
                        }
                        ARCOSVPNDetails objARCOSVPNDetails = GetARCOSVPNDetails;
                        objARCOSVPNDetails.ForwardingLocalIP = GetRandomLocalhostIP();
                        // The local forwarding port keeps the remote port when Field3 is "sp" in
                        // any case, when Field4 holds the <USP> marker (which is removed so later
                        // users of Field4 do not see it), for the terminal, SSH and MySQL types,
                        // or when the port is 5985. Every other case gets a random port.
                        if (objServer.Field3.ToLower() == "sp")
                        {
                            objARCOSVPNDetails.ForwardingLocalPort = objServer.Port;
                        }
                        else if (objServer.Field4.IndexOf("<USP>") >= 0)
                        {
                            objARCOSVPNDetails.ForwardingLocalPort = objServer.Port;
                            objServer.Field4 = objServer.Field4.Replace("<USP>", "");
                        }
                        else if (objServer.ServerServiceType == ServiceType.TelnetApplication ||
                            objServer.ServerServiceType == ServiceType.Telnet ||
                            objServer.ServerServiceType == ServiceType.MySQLServer ||
                            objServer.ServerServiceType == ServiceType.SecureShell ||
                            objServer.ServerServiceType == ServiceType.Tectia)
                        {
                            objARCOSVPNDetails.ForwardingLocalPort = objServer.Port;
                        }
                        else if (objServer.Port == "5985")
                            objARCOSVPNDetails.ForwardingLocalPort = objServer.Port;
                        else
                        {
                            objARCOSVPNDetails.ForwardingLocalPort = GetRandomPort();
                        }
                        objARCOSVPNDetails.ForwardingRemoteIPAddress = objServer.IPAddress;
                        objARCOSVPNDetails.ForwardingRemotePort = objServer.Port;
                        // The returned details replace the local ones, so IsConnected and the
                        // endpoints reflect what the VPN client actually set up.
                        objARCOSVPNDetails = IsVPNClientStartedForServer(objARCOSVPNDetails);
                        if (!objARCOSVPNDetails.IsConnected)
                        {
                            MessageBox.Show("Unable To Create Channel With VPN Server.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // From here on, clients of objServer connect to the local forward instead
                        // of the remote host.
                        objServer.IPAddress = objARCOSVPNDetails.ForwardingLocalIP;
                        objServer.Port = objARCOSVPNDetails.ForwardingLocalPort;
                        // For SQL Server Management Studio, a fixed port uses the local IP as the
                        // instance name. With a dynamic port the remote address is put back, since
                        // the forwarded port alone cannot reach it.
                        if (objServer.ServerServiceType == ServiceType.MSSQLServerManagementStudio)
                        {
                            if (objServer.DynamicPort == false)
                            {
                                objServer.DBInstanceName = objARCOSVPNDetails.ForwardingLocalIP;
                            }
                            if (objServer.DynamicPort)
                            {
                                objServer.IPAddress = objARCOSVPNDetails.ForwardingRemoteIPAddress;
                            }
                        }
                        if (objServer.ServerServiceType == ServiceType.IBMAS400 ||
                            objServer.ServerServiceType == ServiceType.OraclePLSQL)
                        {
                            if (objARCOSVPNDetails.IsConnected)
                            {
                                string[] arrAS400PortList = null;
                                // Chooses the SSL or plain list of additional AS400 ports, each
                                // forwarded to the same port number locally.
                                if (IsPortSSLForAS400 == false)
                                {
                                    arrAS400PortList = GetAS400PortList;
                                }
                                else
                                {
                                    arrAS400PortList = GetAS400PortListSSL;
                                }
                                objfrmLanvaLixServer.Show();

                                for (int i = 0; i <= arrAS400PortList.Length - 1; i++)
                                {
                                    // The percentage is computed with integer division before the
                                    // conversion to decimal. With three ports the labels are 33 %,
                                    // 66 % and 100 %.
                                    decimal Count = (((i + 1) * 100) / arrAS400PortList.Length);
                                    IsVPNClientStartedForServerOnlyPort(arrAS400PortList[i], arrAS400PortList[i], Math.Ceiling(Count) + " %");
                                }
                                objfrmLanvaLixServer.Hide();
                            }
                        }
                        else if (objServer.ServerServiceType == ServiceType.WebApplicationForm)//Impact Of VMWARE
                        {
                            if (objARCOSVPNDetails.IsConnected)
                            {
                                string[] arrAppVMwarevSphereClientPortList = GetAppVMwarevSphereClientPortList;
                                for (int i = 0; i <= arrAppVMwarevSphereClientPortList.Length - 1; i++)
                                {
                                    decimal Count = (((i + 1) * 100) / arrAppVMwarevSphereClientPortList.Length);
                                    IsVPNClientStartedForServerOnlyPort(arrAppVMwarevSphereClientPortList[i], arrAppVMwarevSphereClientPortList[i], Math.Ceiling(Count) + " %");
                                }
                            }
                        }
                        else if (objServer.ServerServiceType == ServiceType.PFSenseManagementInterface)
                        {
                            if (objARCOSVPNDetails.IsConnected)
                            {
                                string[] arrAppCheckPointPortList = GetAppCheckPointPortList;
                                for (int i = 0; i <= arrAppCheckPointPortList.Length - 1; i++)
                                {
                                    decimal Count = (((i + 1) * 100) / arrAppCheckPointPortList.Length);
                                    IsVPNClientStartedForServerOnlyPort(arrAppCheckPointPortList[i], arrAppCheckPointPortList[i], Math.Ceiling(Count) + " %");
                                }
                            }
                        }
                        else if (objServer.ServerServiceType == ServiceType.Spart || objServer.ServerServiceType == ServiceType.File)
                        {
                            if (objARCOSVPNDetails.IsConnected)
                            {
                                // File transfer types also forward 21, 23 and 9003 under the same
                                // local port numbers.
                                string[] FtpPortList = new[] { "21", "23", "9003" };
                                for (int i = 0; i <= FtpPortList.Length - 1; i++)
                                {
                                    decimal Count = (((i + 1) * 100) / FtpPortList.Length);
                                    IsVPNClientStartedForServerOnlyPort(FtpPortList[i], FtpPortList[i], Math.Ceiling(Count) + " %");
                                }
                            }
                        }
                        else if (objServer.ServerServiceType == ServiceType.VNCClientV2 && objARCOSVPNDetails.IsConnected)
                        {
                            // VNC forwards both 5900 and 5901 while the server form is shown as a
                            // progress display.
                            string[] arrVNCClientPortList = new[] { "5900", "5901" };
                            objfrmLanvaLixServer.Show();
                            for (int i = 0; i <= arrVNCClientPortList.Length - 1; i++)
                            {
                                decimal Count = (((i + 1) * 100) / arrVNCClientPortList.Length);
                                IsVPNClientStartedForServerOnlyPort(arrVNCClientPortList[i], arrVNCClientPortList[i], Math.Ceiling(Count) + " %");
                            }
                            objfrmLanvaLixServer.Hide();
                        }
                    }
                    else if (IsServiceObjectLoaded)
                    {
                        SetSplashScreen("Resolving Hostname");
                        objServer = ReplaceIPAddressWithHostName(objServer);
                    }
                    return true;
                }
                return false;

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message.ToString(), "Error! ICF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;

            }
            finally
            {
                System.GC.Collect();
                StopSplashScreen();
            }
        }


        /// <summary>
        /// Encrypts with the third helper, using UDFKey and EncryptionLevel. A null start or end
        /// date becomes the current local time, so plain calls pass the same moment twice. ende_2
        /// has to be assigned beforehand.
        /// </summary>
        public static string EncryptText_XWD(string PlainText, System.DateTime? startdate = null, System.DateTime? Enddate = null)
        {
            startdate = startdate == null ? DateTime.Now : startdate;
            Enddate = Enddate == null ? DateTime.Now : Enddate;
            return ende_2.EncryptText(PlainText, UDFKey, EncryptionLevel, startdate, Enddate);
        }

        /// <summary>
        /// Mirror of EncryptText_XWD with the same date defaults, key and level; results match only
        /// when the same dates are given.
        /// </summary>
        public static string DecryptText_XWD(string EncryptedText, System.DateTime? startdate = null, System.DateTime? Enddate = null)
        {
            startdate = startdate == null ? DateTime.Now : startdate;
            Enddate = Enddate == null ? DateTime.Now : Enddate;
            return ende_2.DecryptText(EncryptedText, UDFKey, EncryptionLevel, startdate, Enddate);
        }

        /// <summary>
        /// Returns the last password change time from the first matching service parameter row. It
        /// throws if no row matches or the column holds DBNull.
        /// </summary>
        public static DateTime GetLastPwdChanged(string ServiceID)
        {
            DataTable mDt = null;
            try
            {
                mDt = ReturnDataTable(System.Data.CommandType.Text, "select ssp_last_pwd_change_on,* from  sso_services_param Where ssp_sso_services_id =" + ToSqlNumber(ServiceID));
            }
            catch (System.Exception)
            {
                throw;
            }
            return Convert.ToDateTime(mDt.Rows[0]["ssp_last_pwd_change_on"]);
        }
    }
}
