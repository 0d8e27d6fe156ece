/*
 * Holds the shared session state for a Windows Forms client (logged-in user, startup path,
 * database connection object, privilege settings) and the routines that fill and use it. Startup
 * goes through the string overload of InitializeCommonFunctions. It checks a fixed token and the
 * command-line argument count, decrypts connection settings from the arguments, and tries a
 * forwarded gateway route with retries. It then creates the shared objects, loads key lists when
 * the configured encryption level is 2, sets TLS 1.2, and calls LoadARCOSConfig to copy
 * configuration rows into shared flags and check a server manager session. The remaining members
 * run stored-procedure lookups, write and read user contact records, queue a new-user mail, format
 * status text, and decrypt DataTable columns in place. Most of them read LoggedInUser or
 * UserPrivileges, which stay null until that initialization has succeeded.
 */
using ARCOSDataAccess;
using EvdaNia;
using IxleVel;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using OleDb = System.Data.OleDb;

namespace TalveRel
{
    public static partial class CommonFunctions
    {
        #region Private Variables

        /// <summary>
        /// Null until the string overload of InitializeCommonFunctions creates it.
        /// IsCurrentSessionValidForSM writes session fields into it, and LoadARCOSConfig replaces
        /// it with a fresh instance when its server manager check throws.
        /// </summary>
        public static LoginUserDetail LoggedInUser;
 
        /// <summary>
        /// Set from Application.StartupPath once the command-line arguments are accepted; the
        /// parameterless reset sets it back to null.
        /// </summary>
        public static string ApplicationPath;

        /// <summary>
        /// Created during initialization after the arguments pass their checks; the parameterless
        /// reset clears it.
        /// </summary>
        private static IPMACManager _ipmacman;
        /// <summary>
        /// Created during initialization alongside the other shared objects and cleared by the
        /// parameterless reset.
        /// </summary>
        public static MSSqlDBConnection gDBConnection;
        /// <summary>
        /// Returned by UserPrivileges, so that property yields null until initialization has run.
        /// </summary>
        private static UserAccessPrivilegeSetting uaps;
        /// <summary>
        /// Created on the first read of UserPrivilegesGroupAdmin rather than during initialization.
        /// </summary>
        private static UserAccessPrivilegeSetting uapsGroupAdmin;
        #endregion

        #region Public Methods
        
        #region Initialization
        
        /// <summary>
        /// Sets the shared fields back to null or empty and shows an error box. It initializes
        /// nothing, so members that dereference LoggedInUser or UserPrivileges afterwards need the
        /// string overload to run again.
        /// </summary>
        public static void InitializeCommonFunctions()
        {
            LoggedInUser = null;            
            _ipmacman = null;
            gDBConnection = null;
            uaps = null;
            ApplicationPath = null;
            ApplicationUpdateFolder = "";
            MessageBox.Show("1 You are trying enter into restricted area." +
                            "\nWhich cause SELLERIX PAM to operate inproperly.", "Error.....",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns 1 on success and -1 after showing an error box. Exceptions from
        /// GetUDFKeyFromDatabase and LoadARCOSConfig are not caught here and reach the caller
        /// instead of producing -1.
        /// </summary>
        public static int InitializeCommonFunctions(string pValue)
        {
            // The caller must pass exactly this token; any other value falls to the final else
            // branch, which returns -1 without touching shared state.
            if (pValue == "n+JSndjby1NV1qtM5n5NvDawrKlMFt3Ltsgjk2t6N5s=")
            {
                // Element 0 of GetCommandLineArgs is the program path, so arguments[1] is the
                // first value actually passed on the command line.
                string[] arguments = System.Environment.GetCommandLineArgs();
                // Accepts 9 to 16 elements, that is 8 to 15 passed values. Any other count shows
                // the second message and returns -1 before any shared object is created.
                if ((pValue == "n+JSndjby1NV1qtM5n5NvDawrKlMFt3Ltsgjk2t6N5s=")
                     && (arguments.Length == 9 || arguments.Length == 10 || arguments.Length == 11
                            || arguments.Length == 12 || arguments.Length == 13 || arguments.Length == 14
                            || arguments.Length == 15 || arguments.Length == 16))
                {
                    ApplicationPath = Application.StartupPath;
                    CommonFunctionsUtils.Initialize();
                    // Arguments 1 to 4 go through DecryptText_F, while 5 to 8 (user name, password
                    // and the two database names) are stored exactly as passed.
                    ParamSessionID = DecryptText_F(arguments[1]);
                    DraraRel.ConnectionParam.ServerIP = DecryptText_F(arguments[2]);
                    DraraRel.ConnectionParam.ServerPort = DecryptText_F(arguments[3]);
                    DraraRel.ConnectionParam.DataSource = DecryptText_F(arguments[4]);
                    DraraRel.ConnectionParam.UserName = arguments[5];
                    DraraRel.ConnectionParam.UserPassword = arguments[6];
                    DraraRel.ConnectionParam.DataBaseName = arguments[7];
                    DraraRel.ConnectionParam.DataBaseNameRDP = arguments[8];
                    // Index 11 exists only when there are at least 12 elements. With 9 to 11
                    // elements the out-of-range exception is swallowed and LangType keeps its
                    // earlier value.
                    try
                    {
                        LangType = arguments[11];
                    }
                    catch (Exception)
                    {
                    }
                    // The Original* copies are taken before the gateway step can overwrite
                    // ServerIP, ServerPort and DataSource, so a failed tunnel can restore them.
                    // Indices 12 to 15 need 16 elements. With 14 elements, for example,
                    // VPNServerIP and VPNServerPort are set, reading index 14 throws, and the last
                    // two fields keep their earlier values.
                    try
                    {
                        DraraRel.ConnectionParam.OriginalServerIP = DraraRel.ConnectionParam.ServerIP;
                        DraraRel.ConnectionParam.OriginalServerPort = DraraRel.ConnectionParam.ServerPort;
                        DraraRel.ConnectionParam.OriginalDataSource = DraraRel.ConnectionParam.DataSource;

                        DraraRel.ConnectionParam.VPNServerIP = DecryptText_F(arguments[12]);
                        DraraRel.ConnectionParam.VPNServerPort = DecryptText_F(arguments[13]);
                        DraraRel.ConnectionParam.VPNUserName = DecryptText_F(arguments[14]);
                        DraraRel.ConnectionParam.VPNPassword = DecryptText_F(arguments[15]);
                    }
                    catch (Exception)
                    {
                    }

                    // Counts failed gateway attempts; it is compared against 3 inside the loop
                    // below.
                    int loopCount = 0;
                    LanvaLix.ARCOSVPNDetails vpn = new LanvaLix.ARCOSVPNDetails();
                    // Passes the gateway credentials plus the original server address. A null
                    // result skips the loop entirely, leaving the direct connection values in
                    // place.
                    vpn = GetARCOSVPNDetails_SQL(DraraRel.ConnectionParam.VPNServerIP, DraraRel.ConnectionParam.VPNServerPort, DraraRel.ConnectionParam.VPNUserName, 
                        DraraRel.ConnectionParam.VPNPassword, DraraRel.ConnectionParam.OriginalServerIP, DraraRel.ConnectionParam.OriginalServerPort);

                    if (vpn != null)
                    {
                        // Calls IsComProSecureGatewayServerStart until it reports a connection.
                        // Each failure increments loopCount, and the call is retried while
                        // loopCount is 3 or less, so the fourth failure (loopCount 4) stops the
                        // loop and falls back.
                        while (true)
                        {
                            vpn = IsComProSecureGatewayServerStart(vpn);

                            if (vpn.IsConnected)
                            {
                                // While connected, database traffic goes through the local
                                // forward: DataSource becomes the forwarding IP and port joined by
                                // a comma, the "host,port" form SQL Server data sources use.
                                DraraRel.ConnectionParam.ServerIP = vpn.ForwardingLocalIP;
                                DraraRel.ConnectionParam.ServerPort = vpn.ForwardingLocalPort;
                                DraraRel.ConnectionParam.DataSource = vpn.ForwardingLocalIP + "," + vpn.ForwardingLocalPort;
                                DraraRel.ConnectionParam.IsConnectedThroughVPN = true;
                            }
                            else
                            {
                                loopCount++;
                                if (loopCount <= 3)
                                {
                                    continue;
                                }
                                // After the fourth failed attempt, puts back the direct values
                                // saved before the gateway step.
                                DraraRel.ConnectionParam.ServerIP = DraraRel.ConnectionParam.OriginalServerIP;
                                DraraRel.ConnectionParam.ServerPort = DraraRel.ConnectionParam.OriginalServerPort;
                                DraraRel.ConnectionParam.DataSource = DraraRel.ConnectionParam.OriginalDataSource;
                                DraraRel.ConnectionParam.IsConnectedThroughVPN = false;
                            }
                            // Reached after either a successful connection or the fallback, so the
                            // loop runs only for retries.
                            break;
                        }
                    }

                    // Index 9 is decrypted and parsed by GetBooleanValue only when there are at
                    // least 10 elements. The URL at index 10 needs at least 11.
                    if (arguments.Length >= 10)
                    {
                        IsUseSyneTroDTForDatabase = GetBooleanValue(DecryptText_F(arguments[9]).ToString());

                        if (arguments.Length >= 11)
                        {
                            SyneTroDTURL = DecryptText_F(arguments[10]);
                            Uri SyneTroDTURLVariable = new Uri(SyneTroDTURL);
                            // Strips the path from the decrypted URL: if AbsolutePath is
                            // "/app/svc.asmx", removing that text leaves only the scheme, host and
                            // port in ACMOURL.
                            ACMOURL = SyneTroDTURL.Replace(SyneTroDTURLVariable.AbsolutePath, "");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("2 You are trying enter into restricted area." +
                                    "\nWhich can cause SELLERIX PAM to perform improperly.", "Error.....",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }

                // The shared objects are created only after the arguments and gateway step are
                // settled, so a rejected argument count leaves them null.
                ApplicationUpdateFolder = "ARCOSServer";
                LoggedInUser = new LoginUserDetail();
                _ipmacman = new IPMACManager();
                gDBConnection = new MSSqlDBConnection();
                uaps = new UserAccessPrivilegeSetting();
                
                // Assigned after the gateway step has fixed ConnectionParam, so these reflect
                // whichever route, forwarded or direct, was chosen.
                CommonFunctionsDB.ARCOSConnectionString = GetConnectionString;
                CommonFunctionsDB.ARCOSConnectionStringALT = GetConnectionStringALT;

                // The first row's aps_defaultvalue for config 216 sets EncryptionLevel. A null
                // table or an empty result leaves the previous level in place.
                DataTable dt = GetARCOSConfig("", "216", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        CommonFunctionsUtils.EncryptionLevel = Convert.ToInt32(dt.Rows[0]["aps_defaultvalue"]);
                    }
                }

                // Key lists are loaded only at level 2. For other levels this whole block is
                // skipped.
                if (CommonFunctionsUtils.EncryptionLevel == 2)
                {
                    // Stays 0 when config 228 has no row, which selects the database branch below.
                    int useHsm = 0;
                    DataTable dtu = GetARCOSConfig("", "228", "1");
                    if (dtu != null)
                    {
                        if (dtu.Rows.Count > 0)
                        {
                            useHsm = Convert.ToInt32(dtu.Rows[0]["aps_defaultvalue"]);
                        }
                    }

                    if (useHsm == 1)
                    {
                        // On the HSM path, a null or empty list, or any exception, shows a message
                        // and returns -1. By then the shared objects already exist, but TLS setup
                        // and LoadARCOSConfig do not run.
                        HSMCommonFunction hSMCommonFunction = new HSMCommonFunction();
                        try
                        {
                            CommonFunctionsUtils.ende_2.UDEKList = hSMCommonFunction.GetHSMUDEKList();
                            if (CommonFunctionsUtils.ende_2.UDEKList == null || CommonFunctionsUtils.ende_2.UDEKList.Count == 0)
                            {
                                MessageBox.Show("Unable to fetch data from HSM Device. Please try again.", "Error!.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return -1;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Unable to connect HSM Device.", "Error!.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return -1;
                        }
                    }
                    else
                    {
                        // On the database path each row is appended with Add to whatever UDEKList
                        // already holds. A null table adds nothing and, unlike the HSM path, does
                        // not fail startup. A DBNull EndDate becomes an empty DateTime?; otherwise
                        // the value is cast directly to DateTime.
                        dtu = GetUDFKeyFromDatabase("GETUDFKEYDATA");
                        if (dtu != null)
                        {
                            for (int i = 0; i <= dtu.Rows.Count - 1; i++)
                            {
                                CommonFunctionsUtils.ende_2.UDEKList.Add(new UDEKStorage
                                {
                                    Id = Convert.ToInt32(dtu.Rows[i]["Id"]),
                                    udek1 = dtu.Rows[i]["UDEK1"].ToString(),
                                    udek2 = dtu.Rows[i]["UDEK2"].ToString(),
                                    StartDate = Convert.ToDateTime(dtu.Rows[i]["StartDate"]),
                                    EndDate = dtu.Rows[i]["EndDate"] == DBNull.Value ? new DateTime?() : (DateTime)dtu.Rows[i]["EndDate"]
                                });

                            }

                        }
                    }
                }

                // getTLSProtocol may be called twice. Both "1" and "" force TLS 1.2, and any other
                // value leaves SecurityProtocol unchanged. An exception is shown in a box and
                // startup continues.
                try
                {
                    if (getTLSProtocol() == "1")
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }
                    else if (getTLSProtocol() == "")
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "SecurityProtocol");
                }

                // Runs last because it needs the connection strings, LoggedInUser and
                // ParamSessionID set above. Its exceptions propagate out of this method.
                LoadARCOSConfig();
                return 1;
            }
            else
            {
                // Reached when the token does not match; nothing has been initialized at this
                // point.
                MessageBox.Show("3 You are trying enter into restricted area." +
                                "\nWhich cause SELLERIX PAM to operate inproperly.", "Error!.....",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        /// <summary>
        /// Host, IP, port, domain, user name, password and DB instance are encrypted with
        /// EncryptText before being sent; the service type ID goes as passed and ServiceID is sent
        /// as 0. Indices 9 and 10 keep whatever GetSqlParameter_usp_IsServerAllReadyPresent preset.
        /// An empty strAction uses "HostNameForIpAndServiceType_exists", and an empty SpName uses
        /// usp_IsServerAllReadyPresent. Exceptions are rethrown.
        /// </summary>
        public static DataTable GetHostNameaipandhostname(string strServiceHostName, string strServiceIPAddress, string strServiceUsername, string strServicePortNo, string strServiceTypeID, string strServiceID, string strServiceDBInstanceName, string strServiceDomainName, string strServicePassword, string strAction = "", string SpName = "")
        {
            try
            {
                SqlParameter[] oPara = objUSPSqlParameterMaster.GetSqlParameter_usp_IsServerAllReadyPresent();
                oPara[0].Value = EncryptText(strServiceHostName); //ServiceHostName
                oPara[1].Value = EncryptText(strServiceIPAddress); //ServiceIPAddress
                oPara[2].Value = EncryptText(strServicePortNo); //ServicePortNo
                oPara[3].Value = EncryptText(strServiceDomainName); //ServiceDomainName
                oPara[4].Value = EncryptText(strServiceUsername); //ServiceUsername
                oPara[5].Value = EncryptText(strServicePassword); //ServicePassword
                oPara[6].Value = strServiceTypeID; //ServiceTypeID
                oPara[7].Value = 0; //ServiceID
                oPara[8].Value = EncryptText(strServiceDBInstanceName); //ServiceDBInstanceName
                if (strAction == "")
                {
                    oPara[11].Value = "HostNameForIpAndServiceType_exists"; //ActionType
                }
                else
                {
                    oPara[11].Value = strAction; //ActionType
                }

                if (SpName != "")
                {
                    return ReturnDataTable(CommandType.StoredProcedure, SpName, oPara);
                }
                else
                {
                    return ReturnDataTable(CommandType.StoredProcedure, "usp_IsServerAllReadyPresent", oPara);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same parameters as GetHostNameaipandhostname but always uses the action
        /// "HostName_exists" and the default procedure, matching a call to it with strAction
        /// "HostName_exists" and no SpName.
        /// </summary>
        public static DataTable GetHostName(string strServiceHostName, string strServiceIPAddress, string strServiceUsername,
                                      string strServicePortNo, string strServiceTypeID, string strServiceID, string strServiceDBInstanceName,
                                      string strServiceDomainName, string strServicePassword)
        {
            try
            {
                SqlParameter[] oPara = objUSPSqlParameterMaster.GetSqlParameter_usp_IsServerAllReadyPresent();
                oPara[0].Value = EncryptText(strServiceHostName); //ServiceHostName
                oPara[1].Value = EncryptText(strServiceIPAddress); //ServiceIPAddress
                oPara[2].Value = EncryptText(strServicePortNo); //ServicePortNo
                oPara[3].Value = EncryptText(strServiceDomainName); //ServiceDomainName
                oPara[4].Value = EncryptText(strServiceUsername); //ServiceUsername
                oPara[5].Value = EncryptText(strServicePassword); //ServicePassword
                oPara[6].Value = strServiceTypeID; //ServiceTypeID
                oPara[7].Value = 0; //ServiceID
                oPara[8].Value = EncryptText(strServiceDBInstanceName); //ServiceDBInstanceName
                oPara[11].Value = "HostName_exists"; //ActionType
                return ReturnDataTable(CommandType.StoredProcedure, "usp_IsServerAllReadyPresent", oPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null when no network is available. Otherwise it returns the first IPv4 entry in
        /// the DNS lookup of the local host name, or null if that lookup lists only IPv6 addresses.
        /// </summary>
        public static System.Net.IPAddress LocalIPAddress()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return null;
            }

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            return host
                .AddressList
                .FirstOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
        }

        //  For RDP Client usage for checking UDEK Supports
        public static DataTable GetUDFKeyFromDatabase(string ACtionType)
        {
            // Returns only the first table of the dataset. During initialization it is called with
            // "GETUDFKEYDATA", and each row of the result must carry Id, UDEK1, UDEK2, StartDate
            // and EndDate columns.
            SqlParameter[] oPara = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetUDFKeyDetails();
            oPara[0].Value = ACtionType; //ActionType    
            try
            {
                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure,
                                                       "usp_GetOrSetUDFKeyDetails", oPara).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Common system settings
       
        /// <summary>
        /// Set Configured Other System Settings Automatically Overide Existing one
        /// Must be called after login only as it will overide other settings.
        /// </summary>
        public static void LoadARCOSConfig()
        {
            // Each block copies the first row's aps_defaultvalue for one config ID into a shared
            // setting; a null table or empty result keeps the setting's previous value.
            // gServerManagerLoginMode is read second, so an exception from any later block also
            // triggers the reset in the catch below.
            try
            {
                DataTable dt = GetARCOSConfig("", "37", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The stored integer is cast straight to the enum, so an out-of-range
                        // number becomes an unnamed MacIPFilterMode value and
                        // MacIPFilterModeStatus reports it as "Allow All".
                        gMacIPFilterMode = (MacIPFilterMode)GetInt32Value(dt.Rows[0]["aps_defaultvalue"]);
                    }
                }

                dt = GetARCOSConfig("", "43", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        gServerManagerLoginMode = (ServerManagerLoginMode)GetInt32Value(dt.Rows[0]["aps_defaultvalue"]);
                    }
                }

                dt = GetARCOSConfig("", "69", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        gConfirmationBoxForMapping = GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                dt = GetARCOSConfig("", "169", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        gSelectFromCrystalReports = GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                //new added code for RDP
                dt = GetARCOSConfig("", "234", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        UseRDP = GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                //new added code for RDP

                dt = GetARCOSConfig("", "250", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        UseWebDtImageWebapI = GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                dt = GetARCOSConfig("", "245", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        ImageEncryptionKey = Convert.ToString(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                dt = GetARCOSConfig("", "254", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        ImageEncryptionType = Convert.ToInt32(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                dt = GetARCOSConfig("", "108", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        IsImageLogStaging = GetBooleanFrom1OR0(Convert.ToString(dt.Rows[0]["aps_defaultvalue"]));
                    }
                }

                // Recomputed on every call, independent of the config rows above.
                gIsAllowPermanentlyServiceDeletion = IsAllowPermanentlyServiceDeletionEnabled();
                // When the mode is not None, the session named by ParamSessionID must exist, and
                // its decrypted, upper-cased domain and user must pass IsUserValidForServer with
                // result 1. AutoLogin must then also pass IsCurrentSessionValidForSM, while
                // PromptPassword needs nothing more. Every other outcome throws.
                if (gServerManagerLoginMode != ServerManagerLoginMode.None)
                {
                    ARCOSCommonSelectParameter objARCOSCommonSelectParameter = new ARCOSCommonSelectParameter();
                    objARCOSCommonSelectParameter.ActionType = "LoadARCOSConfig";
                    // ParamSessionID must hold digits; Convert.ToInt32 throws on any other text,
                    // and the catch below then resets the login mode.
                    objARCOSCommonSelectParameter.LOBID = Convert.ToInt32(ParamSessionID); // ServerManagerSessionID
                    dt = GetSelectData(objARCOSCommonSelectParameter);

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            string UserName = DecryptText(dt.Rows[0]["ssu_username"].ToString());
                            string Domain = DecryptText(dt.Rows[0]["ssu_domain"].ToString());
                            int validUser = IsUserValidForServer(Domain.ToUpper(), UserName.ToUpper());
                            if (validUser == 1)
                            {
                                if (gServerManagerLoginMode == ServerManagerLoginMode.AutoLogin)
                                {
                                    // Reading this property updates LoggedInUser and writes the
                                    // session log row as side effects, besides returning the check
                                    // result.
                                    if (!IsCurrentSessionValidForSM)
                                    {
                                        throw new Exception("Can Not Create Server Manager Session.\nPlease, Contact System Administrator.\nError : Invalid Server Manager Session");
                                    }
                                }
                                else if (gServerManagerLoginMode == ServerManagerLoginMode.PromptPassword)
                                {
                                }
                                else
                                {
                                    throw new Exception("Can Not Create Server Manager Session.\nPlease, Contact System Administrator.\nError : Invalid Server Manager Logon Mode");
                                }
                            }
                            else
                            {
                                throw new Exception("Can Not Create Server Manager Session.\nPlease, Contact System Administrator.\nError : Invalid User");
                            }
                        }
                        else
                        {
                            throw new Exception("Can Not Create Server Manager Session.\nPlease, Contact System Administrator.\nError : Invalid Server Manager Session");
                        }
                    }
                    else
                    {
                        throw new Exception("Can Not Create Server Manager Session.\nPlease, Contact System Administrator.\nError : Invalid Server Manager Session");
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure while a server manager mode is set, the mode drops to None and
                // LoggedInUser is replaced with an empty instance before the exception is
                // rethrown.
                if (gServerManagerLoginMode != ServerManagerLoginMode.None)
                {
                    gServerManagerLoginMode = ServerManagerLoginMode.None;
                    LoggedInUser = new LoginUserDetail(); //User Login details
                }
                throw ex;
            }
        }

        /// <summary>
        /// Requires LoggedInUser to be non-null. The first query sets SessionTimeOutTime from
        /// tbv_description when a row exists, and 0 otherwise. It returns true only when the second
        /// query finds a row for ParamSessionID, in which case the start time is set and the log
        /// row is stamped.
        /// </summary>
        private static bool IsCurrentSessionValidForSM
        {
            get
            {
                LoggedInUser.SessionID = ParamSessionID;
                LoggedInUser.SessionTimeOutTime = 0;
                LoggedInUser.IsSessionAlive = true;
                ARCOSCommonSelectParameter objARCOSCommonSelectParameter = new ARCOSCommonSelectParameter();
                objARCOSCommonSelectParameter.ActionType = "IsCurrentSessionValidForSM";
                DataTable dt = GetSelectData(objARCOSCommonSelectParameter);
                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        LoggedInUser.SessionTimeOutTime = Convert.ToInt32(dt.Rows[0]["tbv_description"].ToString());
                    }
                }

                //Current session valid for server manager
                objARCOSCommonSelectParameter = new ARCOSCommonSelectParameter();
                objARCOSCommonSelectParameter.ActionType = "IsCurrentSessionValidForSM_1";
                objARCOSCommonSelectParameter.LOBID = Convert.ToInt32(ParamSessionID);
                dt = GetSelectData(objARCOSCommonSelectParameter);
                if (dt != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        AssemblyDetails ad = new AssemblyDetails(System.Reflection.Assembly.GetExecutingAssembly());

                        LoggedInUser.SessionStartDateTime = Convert.ToDateTime(dt.Rows[0]["sul_active_from"].ToString());
                        // Stores text shaped like IP[MAC][processor][BIOS][ASC plus version].
                        // Single quotes are doubled so the value stays inside its quoted SQL
                        // literal, and the session ID is converted to int before it is appended.
                        ExecuteNonQuery(CommandType.Text, "update sso_user_log set sul_timestamped_on=getdate(), sul_ipaddress='"
                                            + (MyNetwork.GetLocalIPAddress() + "["
                                            + MyNetwork.GetMacAddress() + "]["
                                            + HardwareDetails.GetProcessorID() + "]["
                                            + HardwareDetails.GetBIOSSerialID() + "][ASC"
                                            + ad.AssemblyVersion.ToString() + "]").Replace("'", "''")
                                            + "' where sul_id=" + Convert.ToInt32(ParamSessionID));
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion        

        #region User Contact Details

        /// <summary>
        /// Inserts user details
        /// </summary>
        /// <returns>On Success Returns True</returns>
        public static bool InsertUserContactDetails(Users usrTemp)
        {
            // Writes two records in order: security settings with the email ("insert_ss"), then a
            // dual-factor record of type 4 with the mobile number ("insert_dfotp"). Each helper
            // must return 1. The first failure shows a message and returns false, and a failure in
            // the second step leaves the first record written. objUSS and objUDFOTP are shared
            // fields overwritten on every call.
            try
            {
                String strAction = string.Empty;
                objUSS = new UserSecuritySettings();
                objUSS.UserID = usrTemp.CommonDetails.ID.ToString();
                strAction = "insert_ss";
                objUSS.EmailId = usrTemp.EmailID;
                objUSS.Photo = null;

                if (CreateUpdateUserSecuritySettings(objUSS, strAction, LoggedInUser.UserName) != 1)
                {
                    CommonFunctionsUtils.ShowErrorMessageBox("Error! In Inserting User Email Id", "");
                    return false;
                }

                objUDFOTP = new UserDualFactorOTP();
                objUDFOTP.UserID = usrTemp.CommonDetails.ID.ToString();
                objUDFOTP.DualFactorID = 4;
                objUDFOTP.MobileNo = usrTemp.MobileNo;

                if (CreateUpdateUserDualFactorOTP(objUDFOTP, "insert_dfotp", LoggedInUser.UserName) != 1)
                {
                    CommonFunctionsUtils.ShowErrorMessageBox("Error! In Inserting Users Contact Details", "");
                    return false;
                }

                return true;
            }
            catch (Exception ex1)
            {
                CommonFunctionsUtils.ShowErrorMessageBox("Error! In Inserting Users Contact Details" + ex1.Message.ToString(), "");
                return false;
            }
        }

        /// <summary>
        /// Updates user details
        /// </summary>
        /// <returns>On Success Returns True</returns>
        public static bool UpdateUserContactDetails(Users usrTemp)
        {
            // Same two-step sequence as the insert, using "update_ss" and "update_dfotp". Photo is
            // passed as null on every update.
            try
            {
                String strAction = string.Empty;
                objUSS = new UserSecuritySettings();
                objUSS.UserID = usrTemp.CommonDetails.ID.ToString();
                strAction = "update_ss";
                objUSS.EmailId = usrTemp.EmailID;
                objUSS.Photo = null;

                if (CreateUpdateUserSecuritySettings(objUSS, strAction, LoggedInUser.UserName) != 1)
                {
                    CommonFunctionsUtils.ShowErrorMessageBox("Error! In Updating User Email Id", "");
                    return false;
                }

                objUDFOTP = new UserDualFactorOTP();
                objUDFOTP.UserID = usrTemp.CommonDetails.ID.ToString();
                objUDFOTP.DualFactorID = 4;
                objUDFOTP.MobileNo = usrTemp.MobileNo;

                if (CreateUpdateUserDualFactorOTP(objUDFOTP, "update_dfotp", LoggedInUser.UserName) != 1)
                {
                    CommonFunctionsUtils.ShowErrorMessageBox("Error! In Updating Users Contact Details", "");
                    return false;
                }

                return true;
            }
            catch (Exception ex1)
            {
                CommonFunctionsUtils.ShowErrorMessageBox("Error! In Updating Users Contact Details" + ex1.Message.ToString(), "");
                return false;
            }
        }

        /// <summary>
        /// Get user details
        /// </summary>
        public static void GetUserContactDetails(ref Users lTempUser)
        {
            // Fills EmailID from the security settings and MobileNo from the type "4" dual-factor
            // record. A null result leaves that field on the passed object as it was, and
            // exceptions are shown rather than thrown.
            try
            {
                objUSS = GetUserSecuritySettings(lTempUser.CommonDetails.ID.ToString());
                if (objUSS != null)
                {
                    lTempUser.EmailID = objUSS.EmailId;
                }

                objUDFOTP = GetUserDualFactorOTP(lTempUser.CommonDetails.ID.ToString(), "4");
                if (objUDFOTP != null)
                {
                    lTempUser.MobileNo = objUDFOTP.MobileNo;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), ARCOSUITheme.GetString("Error....."), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Notification

        /// <summary>
        /// The body uses &lt;BR&gt; line breaks and includes ACMOURL, so it depends on the URL
        /// argument having been read at startup. Config 274, when a row exists, updates the shared
        /// send-password setting before it is checked.
        /// </summary>
        public static void SendCreatedUserMail(Users usrTemp)
        {
            String strUserEmail = usrTemp.EmailID;
            String strSUBJECT = "SELLERIX PAM New User Created";
            String strTEXT = usrTemp.UserDisplayName + "(" + usrTemp.UserName + ") has been Created for you in PAM by " + LoggedInUser.UserDisplayName + "(" + LoggedInUser.UserName + ") <BR>";
            strTEXT += "URL: " + ACMOURL + "<BR>";
            strTEXT += "User Id: " + usrTemp.UserName + "<BR>";
            DataTable dt = GetARCOSConfig("", "274", "1");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    CommonFunctionsUtils.SendPasswordOfARCOSAUTHUsersInEmailNotification = Convert.ToInt32(dt.Rows[0]["aps_defaultvalue"]);
                }
            }

            // Only a setting of exactly 1 adds the user's Password value, and only for the
            // ARCOSAUTH domain; other domains get the domain-password line, and any other setting
            // gets the contact-administrator line.
            if (CommonFunctionsUtils.SendPasswordOfARCOSAUTHUsersInEmailNotification == 1)
            {
                if (usrTemp.DomainName == "ARCOSAUTH")
                {
                    strTEXT += "Password: " + usrTemp.Password + "<BR>";
                }
                else
                    strTEXT += "Password: Please Use Your Domain Password" + "<BR>";
            }
            else
                strTEXT += "Password: Please Contact Your Administrator" + "<BR>";
            strTEXT += "Please Change The Password On First Login.<BR>";
            // SendMode 1 marks the message as email. A failure in SetARCOSOutBox shows a warning
            // and is not rethrown, so callers cannot tell whether the message was queued.
            ARCOSOutBox objARCOSOutBox = new ARCOSOutBox();
            objARCOSOutBox.SendMode = 1; //Email
            objARCOSOutBox.SendTo = strUserEmail;
            objARCOSOutBox.SendSubject = strSUBJECT;
            objARCOSOutBox.SendBodytext = strTEXT;
            try
            {
                SetARCOSOutBox("insert", objARCOSOutBox, LoggedInUser.UserName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed To Sent Email Notification to New Created User Error : " + ex.Message.ToString(), ARCOSUITheme.GetString("Error....."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Notification

        #region misc

        /// <summary>
        /// Logout maps to a normal logout, TimerUpdate to an unexpected shutdown, and any other
        /// status to "Error".
        /// </summary>
        public static string GetLogoutStatus()
        {
            if (gLogoutStatus == LogoutStatus.Logout)
                return "Successfully logout";
            else if (gLogoutStatus == LogoutStatus.TimerUpdate)
                return "Unexpectedly shutdown";
            else
                return "Error";
        }

        /// <summary>
        /// AllowOnly and BlockOnly have their own texts; None and any other value report "Allow
        /// All".
        /// </summary>
        public static string MacIPFilterModeStatus
        {
            get
            {
                try
                {
                    if (gMacIPFilterMode == MacIPFilterMode.AllowOnly)
                    {
                        return "Allow Defined Only";
                    }
                    else if (gMacIPFilterMode == MacIPFilterMode.BlockOnly)
                    {
                        return "Block Defined Only";
                    }
                    return "Allow All";
                }
                catch
                {
                    return "Allow All";
                }
            }
        }

        /// <summary>
        /// True for every mode except None.
        /// </summary>
        public static bool ShowMACIPFilter
        {
            get
            {
                try
                {
                    if (gMacIPFilterMode == MacIPFilterMode.None)
                    {
                        return false;
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }       
    
        /// <summary>
        /// Text is cleared first. A group admin then sees the not-selected placeholder, and any
        /// selected group ID other than "0" overrides it with the group name; a non-admin with ID
        /// "0" ends with empty text. UserPrivileges must be non-null.
        /// </summary>
        public static void SetSelectedAdminGroup(System.Windows.Forms.ToolStripLabel pValue)
        {
            pValue.Text = "";
            if (UserPrivileges.bolIsGroupAdmin)
                pValue.Text = "Selected Servers Group : (Not Selected)";
            if (gSelectFromListSelectedGroupID != "0")
                pValue.Text = "Selected Servers Group : " + gSelectFromListSelectedGroupName;
        }

        /// <summary>
        /// Same rules as the label overload, applied to a tool strip text box.
        /// </summary>
        public static void SetSelectedAdminGroup(System.Windows.Forms.ToolStripTextBox pValue)
        {
            pValue.Text = "";
            if (UserPrivileges.bolIsGroupAdmin)
                pValue.Text = "Selected Servers Group : (Not Selected)";
            if (gSelectFromListSelectedGroupID != "0")
                pValue.Text = "Selected Servers Group : " + gSelectFromListSelectedGroupName;
        }

        #endregion misc

        /// <summary>
        /// Returns uaps directly, which is null before initialization or after the parameterless
        /// reset.
        /// </summary>
        public static UserAccessPrivilegeSetting UserPrivileges
        {
            get
            {
                return uaps;
            }
        }

        /// <summary>
        /// Creates the instance on first read, so this property never returns null.
        /// </summary>
        public static UserAccessPrivilegeSetting UserPrivilegesGroupAdmin
        {
            get
            {
                if (uapsGroupAdmin == null)
                    uapsGroupAdmin = new UserAccessPrivilegeSetting();
                return uapsGroupAdmin;
            }
        }

        #region Apply Decryption On Parameters

        /// <summary>
        /// Copies both lists into arrays and delegates; both lists must be non-null because their
        /// Count is read even when Merge is false.
        /// </summary>
        public static DataTable DecryptDataTable(DataTable pDataTable, List<string> ColumnNames, bool Merge, List<string> MergeColumnNames)
        {
            string[] arrColumnNames = new string[ColumnNames.Count];
            for (int i = 0; i <= ColumnNames.Count - 1; i++)
            {
                arrColumnNames[i] = ColumnNames[i].ToString();
            }

            string[] arrMergeColumnNames = new string[MergeColumnNames.Count];
            for (int i = 0; i <= MergeColumnNames.Count - 1; i++)
            {
                arrMergeColumnNames[i] = MergeColumnNames[i].ToString();
            }

            return DecryptDataTable(pDataTable, arrColumnNames, Merge, arrMergeColumnNames);
        }

        /// <summary>
        /// Changes the passed table in place and returns the same instance. On an exception it
        /// shows a box and returns null, while rows already processed stay changed.
        /// </summary>
        public static DataTable DecryptDataTable(DataTable pDataTable, string[] ColumnNames, bool Merge, string[] MergeColumnNames)
        {
            try
            {
                for (int dtRowIndex = 0; dtRowIndex <= pDataTable.Rows.Count - 1; dtRowIndex++)
                {
                    for (int dtColIndex = 0; dtColIndex <= ColumnNames.Length - 1; dtColIndex++)
                    {
                        // Only a column at position 1 whose name contains "sph_new_password" uses
                        // DecryptText_XWD. Rows with a blank sph_startedby use the one-argument
                        // form; others also pass sph_startedon, which must convert to a DateTime.
                        if (dtColIndex == 1 && ColumnNames[dtColIndex].Contains("sph_new_password"))
                        {
                            if (pDataTable.Rows[dtRowIndex]["sph_startedby"].ToString().Trim() == "")
                            {
                                pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]] = CommonFunctionsUtils.DecryptText_XWD(pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]].ToString());
                            }
                            else
                            {
                                pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]]
                                    = CommonFunctionsUtils.DecryptText_XWD(pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]].ToString(),
                                        Convert.ToDateTime(pDataTable.Rows[dtRowIndex]["sph_startedon"]));
                            }
                        }
                        else if (ColumnNames[dtColIndex].Contains("ServiceGroupID"))
                        {
                            // ServiceGroupID columns are rewritten as their own string form
                            // without decryption.
                            pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]] = pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]].ToString();
                        }
                        else
                        {
                            pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]] = DecryptText(pDataTable.Rows[dtRowIndex][ColumnNames[dtColIndex]].ToString());
                        }
                    }
                }

                // Merge requires at least one merge column. The first column receives its own
                // value followed by each later column in parentheses, so "db01" and "Prod" become
                // "db01 (Prod)".
                if (Merge)
                {
                    for (int dtRowIndex = 0; dtRowIndex <= pDataTable.Rows.Count - 1; dtRowIndex++)
                    {
                        string val = pDataTable.Rows[dtRowIndex][MergeColumnNames[0]].ToString();
                        for (int mrrColIdex = 1; mrrColIdex <= MergeColumnNames.Length - 1; mrrColIdex++)
                        {
                            val += " (" + pDataTable.Rows[dtRowIndex][MergeColumnNames[mrrColIdex]].ToString() + ")";
                        }
                        pDataTable.Rows[dtRowIndex][MergeColumnNames[0]] = val;
                    }
                }
                return pDataTable;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        #endregion Apply Decryption On Parameters

        #endregion Public Methods
    }
}
