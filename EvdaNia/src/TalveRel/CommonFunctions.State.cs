using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ARCOSDataAccess;
using EllaVex;
using EvdaNia;

namespace TalveRel
{
    /// <summary>
    /// The shared state of CommonFunctions (session, settings read by LoadARCOSConfig, web-service
    /// switch) and the small members the other parts call: the data-access forwarders and the
    /// lookups that no other part holds.
    /// </summary>
    public static partial class CommonFunctions
    {
        #region State

        public static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();

        public static string ParamSessionID = "0";
        public static string LangType = "";
        public static string ApplicationUpdateFolder = "";
        public static string RegistUsers = "";
        public static string ACMOURL = "";

        public static MacIPFilterMode gMacIPFilterMode = MacIPFilterMode.None;
        public static ServerManagerLoginMode gServerManagerLoginMode = ServerManagerLoginMode.None;
        public static LogoutStatus gLogoutStatus;
        public static bool gConfirmationBoxForMapping = false;
        public static bool gSelectFromCrystalReports = false;
        public static bool UseRDP = false;
        public static bool UseWebDtImageWebapI = false;
        public static bool IsImageLogStaging = false;
        public static bool gIsAllowPermanentlyServiceDeletion = false;
        public static string ImageEncryptionKey = "";
        public static int ImageEncryptionType = 0;

        /// <summary>
        /// Session images are encrypted when an image encryption key is configured (setting 245).
        /// </summary>
        public static bool IsImageEncryption
        {
            get { return !string.IsNullOrEmpty(ImageEncryptionKey); }
        }

        public static string gSelectFromListSelectedGroupID = "0";
        public static string gSelectFromListSelectedGroupName = "";
        public static string gSelectedLOBID = "0";
        public static string gSelectedLOBName = "";
        public static long _MstFileID = 0;

        private static UserSecuritySettings objUSS = null;
        private static UserDualFactorOTP objUDFOTP = null;
        private static SyneTro.IARCOSWebAPI objIARCOSWebAPI = null;

        /// <summary>
        /// The data-service switch, URL, caller key and mode are kept by CommonFunctionsDB, which
        /// is where the database calls read them.
        /// </summary>
        public static bool IsUseSyneTroDTForDatabase
        {
            get { return CommonFunctionsDB.IsUseSyneTroDTForDatabase; }
            set { CommonFunctionsDB.IsUseSyneTroDTForDatabase = value; }
        }

        public static string SyneTroDTURL
        {
            get { return CommonFunctionsDB.SyneTroDTURL; }
            set { CommonFunctionsDB.SyneTroDTURL = value; }
        }

        public static string SyneTroDTWHO
        {
            get { return CommonFunctionsDB.SyneTroDTWHO; }
            set { CommonFunctionsDB.SyneTroDTWHO = value; }
        }

        public static string ARCOSModeConn
        {
            get { return CommonFunctionsDB.ARCOSModeConn; }
            set { CommonFunctionsDB.ARCOSModeConn = value; }
        }

        #endregion

        #region Forwarders

        public static DataTable GetARCOSConfig(string ActionType, string aps_id, string aps_id_subid)
        {
            return ARCOSWorkflowFunctions.GetARCOSConfig(ActionType, aps_id, aps_id_subid);
        }

        public static DataTable GetSelectData(ARCOSCommonSelectParameter commonSelectParameter)
        {
            return ARCOSWorkflowFunctions.GetSelectData(commonSelectParameter);
        }

        public static DataTable ReturnDataTable(CommandType pCommandType, string pCommandText, SqlParameter[] pSQLParam)
        {
            return CommonFunctionsDB.ReturnDataTable(pCommandType, pCommandText, pSQLParam);
        }

        public static DataTable ReturnDataTable(CommandType pCommandType, string pCommandText)
        {
            return CommonFunctionsDB.ReturnDataTable(pCommandType, pCommandText);
        }

        public static bool ExecuteNonQuery(CommandType pCTPValue, string QueryToExecute, SqlParameter[] pSQLParam)
        {
            return CommonFunctionsDB.ExecuteNonQuery(pCTPValue, QueryToExecute, pSQLParam);
        }

        public static bool ExecuteNonQuery(CommandType pCTPValue, string QueryToExecute)
        {
            return CommonFunctionsDB.ExecuteNonQuery(pCTPValue, QueryToExecute);
        }

        public static UserSecuritySettings GetUserSecuritySettings(string pUserID)
        {
            return ARCOSWorkflowFunctions.GetUserSecuritySettings(pUserID);
        }

        public static int CreateUpdateUserSecuritySettings(UserSecuritySettings objUSSValue, string strActionType, string AssignedBy)
        {
            return ARCOSWorkflowFunctions.CreateUpdateUserSecuritySettings(objUSSValue, strActionType, AssignedBy);
        }

        public static int CreateUpdateUserDualFactorOTP(UserDualFactorOTP objUDFOTPValue, string strActionType, string AssignedBy)
        {
            return ARCOSWorkflowFunctions.CreateUpdateUserDualFactorOTP(objUDFOTPValue, strActionType, AssignedBy);
        }

        #endregion

        /// <summary>
        /// Shows a database error to the user.
        /// </summary>
        public static void ShowDatabaseError(Exception ex)
        {
            MessageBox.Show(ex.Message, "Database Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The TLS setting (167,1): "1" or "" means TLS 1.2; "" too when it can't be read.
        /// </summary>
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

        public static EvdaNia.UserDualFactorOTP GetUserDualFactorOTP(string pUserID, string pDualFactorID)
        {
            EvdaNia.UserDualFactorOTP objOTP = null;
            SqlParameter[] objSqlParameter = new SqlParameter[12];
            objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
            objSqlParameter[0].Value = "select_dfotp";
            objSqlParameter[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
            objSqlParameter[1].Value = pUserID;
            objSqlParameter[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
            objSqlParameter[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
            objSqlParameter[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
            objSqlParameter[4].Value = pDualFactorID;
            objSqlParameter[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
            objSqlParameter[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
            objSqlParameter[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
            objSqlParameter[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
            objSqlParameter[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
            objSqlParameter[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
            objSqlParameter[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);

            DataTable dt = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", objSqlParameter).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                objOTP = new EvdaNia.UserDualFactorOTP();
                objOTP.UserID = pUserID;
                if (dt.Rows[0]["sud_isenabled"].ToString().ToLower() == "true")
                {
                    objOTP.IsEnabled = true;
                }
                objOTP.DualFactorID = GetInt32Value(dt.Rows[0]["sud_sad_id"]);
                objOTP.MobileNo = DecryptText(dt.Rows[0]["sud_mobileno"].ToString());
                objOTP.IMEIMAC = DecryptText(dt.Rows[0]["sud_imeimacno"].ToString());
                objOTP.ValidationKey = DecryptText(dt.Rows[0]["sud_validatetionkey"].ToString());
                objOTP.ValidationPassword = DecryptText(dt.Rows[0]["sud_validatetionpassword"].ToString());
                objOTP.ValidationCode = DecryptText(dt.Rows[0]["sud_validatetioncode"].ToString());
                objOTP.CommonDetails.CreatedBy = dt.Rows[0]["sud_created_by"].ToString();
                objOTP.CommonDetails.ModifiedBy = dt.Rows[0]["sud_modified_by"].ToString();
                objOTP.CommonDetails.CreatedOn = ConvertToDateTime(dt.Rows[0]["sud_created_on"].ToString());
                objOTP.CommonDetails.ModifiedOn = ConvertToDateTime(dt.Rows[0]["sud_modified_on"].ToString());
            }
            return objOTP;
        }

        /// <summary>
        /// The settings row of one application code (slot 9); an error gives the table as it stood.
        /// </summary>
        public static DataTable GetorSetAppSettings(string ActionType, string AppCode)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetandSetAppSettings();
                sqlParameter[0].Value = ActionType;
                sqlParameter[9].Value = AppCode;
                dt = ReturnDataTable(CommandType.StoredProcedure, "usp_GetandSetAppSettings", sqlParameter);
                return dt;
            }
            catch (Exception)
            {
                return dt;
            }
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
                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetAllActiveServers", spparams).Tables[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The SSH tunnel to the database server from the VPN arguments, or null when none was given.
        /// The tunnel listens on a free local port and forwards to the original server and port.
        /// </summary>
        public static LanvaLix.ARCOSVPNDetails GetARCOSVPNDetails_SQL(string pVPNServerIP, string pVPNServerPort, string pVPNUserName,
            string pVPNPassword, string pRemoteIP, string pRemotePort)
        {
            if (string.IsNullOrEmpty(pVPNServerIP) || string.IsNullOrEmpty(pVPNServerPort))
                return null;

            LanvaLix.ARCOSVPNDetails vpn = new LanvaLix.ARCOSVPNDetails();
            vpn.SSHServerIPAddress = pVPNServerIP;
            vpn.SSHServerPort = pVPNServerPort;
            vpn.SSHServerUserName = pVPNUserName;
            vpn.SSHServerUserPassword = pVPNPassword;
            vpn.ForwardingLocalIP = "127.0.0.1";
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            vpn.ForwardingLocalPort = ((System.Net.IPEndPoint)l.LocalEndpoint).Port.ToString();
            l.Stop();
            vpn.ForwardingRemoteIPAddress = pRemoteIP;
            vpn.ForwardingRemotePort = pRemotePort;
            return vpn;
        }

        /// <summary>
        /// 1 when the Server Manager user (domain, user name) may use the server; 0 otherwise.
        /// </summary>
        public static int IsUserValidForServer(string pDomain, string pUserName)
        {
            ARCOSCommonSelectParameter objSelect = new ARCOSCommonSelectParameter();
            objSelect.ActionType = "IsUserValidForServer";
            objSelect.sad_domain_name = pDomain;
            objSelect.UserName = pUserName;
            DataTable dt = GetSelectData(objSelect);
            if (dt != null && dt.Rows.Count > 0)
                return GetInt32Value(dt.Rows[0][0]);
            return 0;
        }

        public static bool IsAllowPermanentlyServiceDeletionEnabled()
        {
            ARCOSCommonSelectParameter objSelect = new ARCOSCommonSelectParameter();
            objSelect.ActionType = "IsAllowPermanentlyServiceDeletionEnabled";
            DataTable dt = GetSelectData(objSelect);
            if (dt != null && dt.Rows.Count > 0)
                return GetBooleanFrom1OR0(dt.Rows[0][0].ToString());
            return false;
        }

        /// <summary>
        /// Writes a failure alert row for a password reset and, when the procedure returns an id,
        /// queues its alert e-mails (as CreateSSHKeyHistoryIDAlert does for SSH keys).
        /// </summary>
        public static int CreatePasswordHistoryIDAlert(ServerConnectionProperties pValue, int PasswordHistoryLogID)
        {
            int sphaid = 0;
            SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetPasswordResetFailure();
            sqlparameter[0].Value = "CreatePasswordHistoryLogAlert";
            sqlparameter[1].Value = PasswordHistoryLogID;
            sqlparameter[2].Value = pValue.ID;
            sqlparameter[3].Value = EncryptText(pValue.UserName);
            sqlparameter[6].Value = LoggedInUser.UserName;
            ExecuteNonQuery(CommandType.StoredProcedure, "usp_CreatePasswordHistoryLogAlert", sqlparameter);
            if (Convert.ToInt32(sqlparameter[9].Value) != 0)
            {
                sphaid = Convert.ToInt32(sqlparameter[9].Value);
                SetPasswordResetFailureAlertEmail(sphaid);
            }
            return sphaid;
        }

        public static string GetServiceSessionVideoFileName(string pSessionLogID)
        {
            SqlParameter[] sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServiceLogRealTime();
            sqlParam[0].Value = "select_video_filename_only";
            sqlParam[2].Value = pSessionLogID;
            DataTable pDtbl = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetServiceLogRealTime", sqlParam).Tables[0];
            if (pDtbl != null && pDtbl.Rows.Count > 0)
            {
                if (GetBooleanFrom1OR0(pDtbl.Rows[0]["IsValidForVideoLog"].ToString()))
                {
                    return pDtbl.Rows[0]["FileName"].ToString();
                }
                return "";
            }
            throw (new Exception("Unable To Log File Name"));
        }

        /// <summary>
        /// The "en"/"enable" account of a telnet router (usp_GetTelnetRouterENPassword); "" when
        /// none or on error. When several rows match, the last one wins.
        /// </summary>
        public static String GetTelnetRouterENUserName(int ServerID)
        {
            String RouteENUserName = "";
            try
            {
                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                objParams[0].Value = ServerID;
                ARCOSModeConn = "";
                DataTable pDt = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetTelnetRouterENPassword", objParams).Tables[0];
                if (pDt != null)
                {
                    for (int l = 0; l <= pDt.Rows.Count - 1; l++)
                    {
                        string strUser = DecryptText(pDt.Rows[l]["ss_username"].ToString().Trim());
                        if (strUser == "en" || strUser == "enable")
                        {
                            RouteENUserName = DecryptText(pDt.Rows[l]["ss_username"].ToString());
                        }
                    }
                }
                return RouteENUserName;
            }
            catch (Exception)
            {
                return RouteENUserName;
            }
        }

        /// <summary>
        /// The enable password of that account (user names compared without case); "" when none or
        /// on error.
        /// </summary>
        public static String GetTelnetRouterENPassword(int ServerID, string pUserName)
        {
            String RouteENPassword = "";
            try
            {
                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                objParams[0].Value = ServerID;
                DataSet e = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetTelnetRouterENPassword", objParams);
                DataTable pDt = new DataTable();
                if (e.Tables.Count > 0)
                {
                    pDt = e.Tables[0];
                }
                for (int l = 0; l <= pDt.Rows.Count - 1; l++)
                {
                    if (DecryptText(pDt.Rows[l]["ss_username"].ToString()).ToLower() == pUserName.ToLower())
                    {
                        RouteENPassword = CommonFunctionsUtils.DecryptText_XWD(pDt.Rows[l]["ss_password"].ToString(), null, null);
                    }
                }
                return RouteENPassword;
            }
            catch
            {
                return RouteENPassword;
            }
        }
    }
}
