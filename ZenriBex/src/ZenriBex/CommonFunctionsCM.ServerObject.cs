/*
 * Builds Servers objects from database rows and runs the lookups a connection needs around them:
 * command lists, process rules, startup commands, alternate credentials and settings tied to a
 * service and user. GetServersEntityObject maps one service row, decrypting most text columns, and
 * the GetServerObject overloads fetch that row, add the service version, and may replace the
 * credentials through a modal dialog. The query helpers fill SqlParameters, call a stored
 * procedure or parameterised text query through ReturnDataTable or CGExecuteDataset, and reshape
 * the rows into arrays, delimited strings or decrypted tables. Most of them catch failures and
 * return null, empty or default values, often after showing a message box, so callers check
 * results rather than catch. Some read or set shared static state such as objServer, UserID and
 * IsCommandWhitelisting.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using EvdaNia;
using TalveRel;
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.Mail;
using System.Net;
using System.Web.Security;

using System.Web.UI.WebControls;
using System.Linq;
using Microsoft.Win32;
using System.Runtime.Caching;

namespace ZenriBex
{
    public static partial class CommonFunctionsCM
    {
        #region Get Object for KeySystem
        /// <summary>
        /// Maps one sso_services row to a Servers object, decrypting host, IP, port, domain,
        /// instance, user name and the extra fields with DecryptText and the password with
        /// DecryptText_XWD. Any failure, such as a missing required column or a DBNull in one of
        /// the Convert.ToBoolean columns, makes the whole result null rather than a partly filled
        /// object.
        /// </summary>
        public static Servers GetServersEntityObject(DataRow pDataRow)
        {
            Servers objServers = new Servers();
            try
            {
                objServers.ServiceUserName = CommonFunctionsCM.DecryptText(pDataRow["ss_username"].ToString());
                objServers.ServiceId = pDataRow["ss_service_id"].ToString();
                // Keeps the stored, still encrypted password next to the decrypted one, so both
                // forms travel with the object.
                objServers.EncryptSP = pDataRow["ss_password"].ToString();
                objServers.ServicePassword = CommonFunctionsCM.DecryptText_XWD(pDataRow["ss_password"].ToString());
                objServers.ServerServiceType = (ServiceType)CommonFunctionsCM.GetInt32Value(pDataRow["ss_service_type_id"].ToString());
                objServers.CommonDetails.GetRecordStatus = RecordStatus.None;
                objServers.Domain = CommonFunctionsCM.DecryptText(pDataRow["ss_domain_name"].ToString());
                objServers.CommonDetails.ID = CommonFunctionsCM.GetInt32Value(pDataRow["ss_service_id"].ToString());
                objServers.HostName = CommonFunctionsCM.DecryptText(pDataRow["ss_server_host"].ToString());
                objServers.IPAddress = CommonFunctionsCM.DecryptText(pDataRow["ss_server_ip"].ToString());
                // Snapshots the decrypted address and port so later code can change IPAddress and
                // Port and still see what the row held.
                objServers.IPAddress_Original = objServers.IPAddress;
                objServers.Port = CommonFunctionsCM.DecryptText(pDataRow["ss_port"].ToString());
                objServers.Port_Original = objServers.Port;
                objServers.DBInstanceName = CommonFunctionsCM.DecryptText(pDataRow["ss_instance"].ToString());
                objServers.RDPEnetrpriseManager = false;
                // Only the text "true", in any letter case, turns the option on; "1", empty or any
                // other value leaves it false.
                if (pDataRow["ss_RDP_options"].ToString().ToLower() == "true")
                {
                    objServers.RDPEnetrpriseManager = true;
                }

                objServers.CommonDetails.CreatedBy = pDataRow["ss_created_by"].ToString();
                objServers.CommonDetails.ModifiedBy = pDataRow["ss_modified_by"].ToString();
                objServers.CommonDetails.CreatedOn = CommonFunctionsCM.ConvertToDateTime(pDataRow["ss_created_on"].ToString());
                objServers.CommonDetails.ModifiedOn = CommonFunctionsCM.ConvertToDateTime(pDataRow["ss_modified_on"].ToString());
                objServers.CommonDetails.ValidUntil = CommonFunctionsCM.ConvertToDateTime(pDataRow["ss_valid_until"].ToString());
                objServers.LastLoggedIn = CommonFunctionsCM.ConvertToDateTime(pDataRow["ss_last_logged_in"].ToString());
                objServers.LastLoggedOut = CommonFunctionsCM.ConvertToDateTime(pDataRow["ss_last_logged_out"].ToString());
                objServers.IsUserLockToConsole = false;
                if (pDataRow["ss_is_user_lock_to_console"].ToString().ToLower() == "true")
                {
                    objServers.IsUserLockToConsole = true;
                }

                objServers.Field1 = CommonFunctionsCM.DecryptText(pDataRow["ss_field_1"].ToString());
                objServers.Field2 = CommonFunctionsCM.DecryptText(pDataRow["ss_field_2"].ToString());
                objServers.Field3 = CommonFunctionsCM.DecryptText(pDataRow["ss_field_3"].ToString());
                objServers.Field4 = CommonFunctionsCM.DecryptText(pDataRow["ss_field_4"].ToString());
                objServers.DynamicPort = Convert.ToBoolean(pDataRow["ss_dynamic_port"]);
                objServers.IsKeyEnabled = Convert.ToBoolean(pDataRow["ss_iskey_enabled"]);
                objServers.IsRoboticProcess = Convert.ToBoolean(pDataRow["ss_is_imagebased_sso"]);
                objServers.RoboticImageId = CommonFunctionsCM.GetInt32Value(pDataRow["ss_image_id"].ToString());
                objServers.UseServerID = CommonFunctionsCM.GetInt32Value(pDataRow["ss_use_service_id"].ToString());

                // These two columns are optional: DataColumnCollection returns null for an unknown
                // name, so rows from queries without them leave LOBID and atsID at their defaults.
                if (pDataRow.Table.Columns["lsg_sls_id"] != null)
                {
                    objServers.LOBID = CommonFunctionsCM.GetInt32Value(pDataRow["lsg_sls_id"].ToString());
                }
                if (pDataRow.Table.Columns["ss_ats_id"] != null)
                {
                    objServers.atsID = CommonFunctionsCM.GetInt32Value(pDataRow["ss_ats_id"].ToString());
                }

                // Runs last because the description is built from the object's already filled
                // fields.
                objServers.Description = ToString_Description(objServers);
                return objServers;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Get SSO Service Object By Service ID
        /// <summary>
        /// Same as the two-argument overload with the credential prompt allowed.
        /// </summary>
        public static Servers GetServerObject(string ServiceID)
        {
            return GetServerObject(ServiceID, true);
        }
        /// <summary>
        /// Loads the active service row for ServiceID, adds its service version and settles which
        /// credentials and authentication mode to use. Returns null after a message box when no row
        /// is found, and null when mapping fails, because the next member access on the null object
        /// throws into the catch.
        /// </summary>
        public static Servers GetServerObject(string ServiceID, bool pCheckPROMPT_USER)
        {
            Servers objServers = null;
            try
            {
                DataTable dtSSOServices = GetAllActiveServers(ServiceID);
                if (dtSSOServices == null)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objServers;
                }

                if (dtSSOServices.Rows.Count == 0)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objServers;
                }

                objServers = GetServersEntityObject(dtSSOServices.Rows[0]);
                SqlParameter[] spServiceParams = new SqlParameter[1];
                spServiceParams[0] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                spServiceParams[0].Value = ServiceID;
                // The version comes from the first matching sso_services_param row; with no row
                // ServiceVersion keeps its default.
                dtSSOServices = CommonFunctionsCM.ReturnDataTable(CommandType.Text, "select ssp_stv_id from sso_services_param where ssp_sso_services_id=@ServiceID", spServiceParams);
                if (dtSSOServices != null && dtSSOServices.Rows.Count > 0)
                {
                    objServers.ServiceVersion = GetInt32Value(dtSSOServices.Rows[0]["ssp_stv_id"]);
                }


                // Windows authentication starts from the row's RDP option and is then overridden
                // by the branches below.
                objServers.IsWindowsAuth = objServers.RDPEnetrpriseManager;

                // A stored user name of PROMPT_USER asks the operator for credentials, but only
                // when pCheckPROMPT_USER is true; with false the literal PROMPT_USER stays as the
                // user name and neither branch runs.
                if (objServers.ServiceUserName == "PROMPT_USER" && pCheckPROMPT_USER != false)
                {
                    objServers.IsPromptUser = true;
                    frmUserCredentials_Service objUserCredentials = new frmUserCredentials_Service(objServers.Domain, LoggedInUser.UserName, Convert.ToInt32(SessionID));
                    objUserCredentials.ShowDialog();
                    DialogResult dlgResult = objUserCredentials.DialogResult;
                    // OK without the skip box takes the typed user, password, domain and
                    // Windows-auth choice; OK with the skip box blanks the credentials and turns
                    // SSO off while keeping the domain; Cancel turns SSO off and ends the
                    // application; any other dialog result leaves the database values in place.
                    if (dlgResult == DialogResult.OK && !objUserCredentials.chkIsDoNotPerformSSO.Checked)
                    {
                        objServers.ServiceUserName = objUserCredentials.txtUserName.Text;
                        objServers.ServicePassword = objUserCredentials.txtPassword.Text;
                        objServers.Domain = objUserCredentials.txtDomain.Text;
                        objServers.IsWindowsAuth = objUserCredentials.chkWindowsAuthentication.Checked;
                    }
                    else if (dlgResult == DialogResult.OK && objUserCredentials.chkIsDoNotPerformSSO.Checked)
                    {
                        objServers.ServiceUserName = "";
                        objServers.ServicePassword = "";
                        objServers.IsWindowsAuth = false;
                        objServers.IsPerformSSO = false;
                    }
                    else if (dlgResult == DialogResult.Cancel)
                    {
                        objServers.IsPerformSSO = false;
                        //Close session
                        TerminateApplication();
                    }
                }
                else if (objServers.ServiceUserName == "WINATH_USER")
                {
                    // A stored user name of WINATH_USER forces Windows authentication, again only
                    // when the check flag is set; the user name itself is not replaced.
                    if (pCheckPROMPT_USER)
                    {
                        objServers.IsWindowsAuth = true;
                    }
                }
                return objServers;
            }
            catch (Exception)
            {
                return objServers;
            }
        }
        /// <summary>
        /// Same flow as the two-argument overload, except the active-service lookup is filtered by
        /// UserID and the credentials dialog is opened without the session ID.
        /// </summary>
        public static Servers GetServerObject(string ServiceID, bool pCheckPROMPT_USER, string UserID)
        {
            Servers objServers = null;
            try
            {
                DataTable dtSSOServices = GetAllActiveServers(ServiceID, UserID);
                if (dtSSOServices == null)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objServers;
                }

                if (dtSSOServices.Rows.Count == 0)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objServers;
                }

                objServers = GetServersEntityObject(dtSSOServices.Rows[0]);
                SqlParameter[] spServiceParams = new SqlParameter[1];
                spServiceParams[0] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                spServiceParams[0].Value = ServiceID;
                dtSSOServices = CommonFunctionsCM.ReturnDataTable(CommandType.Text, "select ssp_stv_id from sso_services_param where ssp_sso_services_id=@ServiceID", spServiceParams);
                if (dtSSOServices != null && dtSSOServices.Rows.Count > 0)
                {
                    objServers.ServiceVersion = GetInt32Value(dtSSOServices.Rows[0]["ssp_stv_id"]);
                }


                objServers.IsWindowsAuth = objServers.RDPEnetrpriseManager;

                if (objServers.ServiceUserName == "PROMPT_USER" && pCheckPROMPT_USER != false)
                {
                    objServers.IsPromptUser = true;
                    frmUserCredentials_Service objUserCredentials = new frmUserCredentials_Service(objServers.Domain, LoggedInUser.UserName);
                    objUserCredentials.ShowDialog();
                    DialogResult dlgResult = objUserCredentials.DialogResult;
                    if (dlgResult == DialogResult.OK && !objUserCredentials.chkIsDoNotPerformSSO.Checked)
                    {
                        objServers.ServiceUserName = objUserCredentials.txtUserName.Text;
                        objServers.ServicePassword = objUserCredentials.txtPassword.Text;
                        objServers.Domain = objUserCredentials.txtDomain.Text;
                        objServers.IsWindowsAuth = objUserCredentials.chkWindowsAuthentication.Checked;
                    }
                    else if (dlgResult == DialogResult.OK && objUserCredentials.chkIsDoNotPerformSSO.Checked)
                    {
                        objServers.ServiceUserName = "";
                        objServers.ServicePassword = "";
                        objServers.IsWindowsAuth = false;
                        objServers.IsPerformSSO = false;
                    }
                    else if (dlgResult == DialogResult.Cancel)
                    {
                        objServers.IsPerformSSO = false;
                        //Close session
                        TerminateApplication();
                    }
                }
                else if (objServers.ServiceUserName == "WINATH_USER")
                {
                    if (pCheckPROMPT_USER)
                    {
                        objServers.IsWindowsAuth = true;
                    }
                }
                return objServers;
            }
            catch (Exception)
            {
                return objServers;
            }
        }
        #endregion

        #region Get Server Restricted commands
        /// <summary>
        /// Returns the restricted command texts for this server, user and time-based access ID. The
        /// parameter array comes from objUSPSqlParameterMaster, so indices 0 to 3 must match the
        /// order it builds; any failure shows a database error and yields an empty array.
        /// </summary>
        private static string[] GetServerRestrictedCommands(string pUserID, Servers pConProperties, string pTimeBasedAccessID)
        {
            try
            {
                SqlParameter[] spParams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServerRestrictedCommands();
                #region Setting parameter values
                spParams[0].Value = pConProperties.CommonDetails.ID;
                spParams[1].Value = pUserID;
                spParams[2].Value = (int)pConProperties.ServerServiceType;
                spParams[3].Value = pTimeBasedAccessID;
                #endregion
                try
                {
                    DataTable dtResult = CommonFunctionsCM.ReturnDataTable(CommandType.StoredProcedure, "usp_GetServerRestrictedCommands", spParams);
                    string[] strResult = new string[dtResult.Rows.Count];
                    for (int i = 0; i <= dtResult.Rows.Count - 1; i++)
                    {
                        strResult[i] = dtResult.Rows[i]["ssh_command"].ToString();
                        // A row whose first pipe-separated field equals the whitelisting token,
                        // ignoring case, switches the shared IsCommandWhitelisting flag on;
                        // nothing here switches it back off.
                        if (strResult[i].Split('|')[0].ToLower() == "arcos-command-white-listing") IsCommandWhitelisting = true;

                    }
                    return strResult;

                }
                catch (Exception sqlDbException)
                {
                    CommonFunctionsCM.ShowDatabaseError(sqlDbException);
                    return new string[0];
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return new string[0];
            }

        }
        #endregion

        #region Get Critical commands
        /// <summary>
        /// Like GetServerRestrictedCommands but calls usp_Get_Critical_Resticted_Cmds with a fifth
        /// parameter, cmdType, at index 4; it also sets IsCommandWhitelisting on the same token.
        /// </summary>
        private static string[] GetCriticalRestrictedCommands(string pUserID, Servers pConProperties, string pTimeBasedAccessID, string cmdType)
        {
            try
            {
                SqlParameter[] spParams = objUSPSqlParameterMaster.GetSqlParameter_usp_Get_Critical_Restricted_Cmds();
                #region Setting parameter values
                spParams[0].Value = pConProperties.CommonDetails.ID;
                spParams[1].Value = pUserID;
                spParams[2].Value = (int)pConProperties.ServerServiceType;
                spParams[3].Value = pTimeBasedAccessID;
                spParams[4].Value = cmdType;
                #endregion
                try
                {
                    DataTable dtResult = CommonFunctionsCM.ReturnDataTable(CommandType.StoredProcedure, "usp_Get_Critical_Resticted_Cmds", spParams);
                    string[] strResult = new string[dtResult.Rows.Count];
                    for (int i = 0; i <= dtResult.Rows.Count - 1; i++)
                    {
                        strResult[i] = dtResult.Rows[i]["ssh_command"].ToString();
                        if (strResult[i].Split('|')[0].ToLower() == "arcos-command-white-listing") IsCommandWhitelisting = true;
                    }
                    return strResult;

                }
                catch (Exception sqlDbException)
                {
                    CommonFunctionsCM.ShowDatabaseError(sqlDbException);
                    return new string[0];
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return new string[0];
            }
        }
        #endregion

        #region Get ServerTime
        /// <summary>
        /// Runs the same procedure and parameters as GetServerRestrictedCommands but returns only
        /// the first column of the first row, or an empty string when there are no rows or the call
        /// fails.
        /// </summary>
        private static string GetServerTime(string pUserID, Servers pConProperties, string pTimeBasedAccessID)
        {
            try
            {
                SqlParameter[] spParams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServerRestrictedCommands();
                #region Setting parameter values
                spParams[0].Value = pConProperties.CommonDetails.ID;
                spParams[1].Value = pUserID;
                spParams[2].Value = (int)pConProperties.ServerServiceType;
                spParams[3].Value = pTimeBasedAccessID;

                #endregion
                try
                {
                    DataTable dtResult = CommonFunctionsCM.ReturnDataTable(CommandType.StoredProcedure, "usp_GetServerRestrictedCommands", spParams);
                    if (dtResult.Rows.Count > 0)
                    {
                        return dtResult.Rows[0][0].ToString();
                    }
                }
                catch (Exception sqlDbException)
                {
                    CommonFunctionsCM.ShowDatabaseError(sqlDbException);
                }

            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
            }
            return string.Empty;
        }
        #endregion

        #region Common functions confirmation enabled
        /// <summary>
        /// Reads the aps_defaultvalue of one fixed configuration entry and converts it with
        /// GetBooleanFrom1OR0. A missing entry means enabled (true); an exception shows a message
        /// and means disabled (false).
        /// </summary>
        public static bool IsCriticalCommandsConfirmationEnabled()
        {
            try
            {
                DataTable dtautherization = GetARCOSConfig("", "125", "1");
                if (dtautherization != null && dtautherization.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dtautherization.Rows[0]["aps_defaultvalue"].ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Get Server Critical commands
        /// <summary>
        /// Returns the acc_command texts for this server type, or an empty array without touching
        /// the database when critical-command confirmation is turned off.
        /// </summary>
        private static string[] GetServerCriticalCommands(string pUserID, Servers pConProperties)
        {
            try
            {
                bool isConfirmationEnabled = CommonFunctionsCM.IsCriticalCommandsConfirmationEnabled();
                if (!isConfirmationEnabled) return new string[0];

                SqlParameter[] spParams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetCriticalCommands();
                #region Setting parameter values
                // Only the action at index 0 and the service type at index 3 are set; the other
                // parameters keep whatever values GetSqlParameter_usp_GetORSetCriticalCommands
                // gives them.
                spParams[0].Value = "select_critical_commands";
                spParams[3].Value = (int)pConProperties.ServerServiceType;

                #endregion
                try
                {
                    DataTable dtResult = CommonFunctionsCM.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetCriticalCommands", spParams);
                    string[] strResult = new string[dtResult.Rows.Count];
                    for (int i = 0; i <= dtResult.Rows.Count - 1; i++)
                    {
                        strResult[i] = dtResult.Rows[i]["acc_command"].ToString();
                    }
                    return strResult;

                }
                catch (Exception sqlDbException)
                {
                    CommonFunctionsCM.ShowDatabaseError(sqlDbException);
                    return new string[0];
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return new string[0];
            }
        }
        #endregion

        #region Get From SSO_ProcessControl_Level_Applications
        /// <summary>
        /// Packs the process rules for this user and server into one string: five comma lists
        /// (name, title, elevated flag, path, description) joined by "~", with one entry per row in
        /// the same order across the lists, so position i in each list belongs to row i.
        /// </summary>
        private static string GetProcessLevelRestriction(string pUserID, Servers pConProperties)
        {
            try
            {
                string Result = string.Empty;
                string ProcessNameIDs = string.Empty;
                string ProcessTitleIDs = string.Empty;
                string AllowElevatedProcessIDs = string.Empty;
                string ProcessPathIDs = string.Empty;
                string ProcessDescriptionIDs = string.Empty;

                SqlParameter[] spParams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServerRestrictedCommandsToUser();
                #region Setting parameter values
                spParams[0].Value = "select_pprofiles_process";
                spParams[1].Value = pUserID;
                spParams[2].Value = pConProperties.CommonDetails.ID;
                spParams[3].Value = (int)pConProperties.ServerServiceType;
                #endregion
                DataTable dtResult = CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetServerRestrictedCommandsToUser", spParams).Tables[0];
                // With no rows the result stays empty; an exception shows a database error and
                // also returns an empty string.
                if (dtResult.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtResult.Rows)
                    {

                        // Each list gets a leading comma per row, and Convert.ToString turns
                        // DBNull into an empty entry so positions stay aligned.
                        ProcessNameIDs = ProcessNameIDs + "," + Convert.ToString(dr["scw_process_name"]);
                        ProcessTitleIDs = ProcessTitleIDs + "," + Convert.ToString(dr["scw_process_title"]);
                        AllowElevatedProcessIDs = AllowElevatedProcessIDs + "," + Convert.ToString(dr["IsElevatedListed"]);
                        ProcessPathIDs = ProcessPathIDs + "," + Convert.ToString(dr["scw_process_path"]);
                        ProcessDescriptionIDs = ProcessDescriptionIDs + "," + Convert.ToString(dr["scw_description"]);
                    }
                    Result = ProcessNameIDs + "~" + ProcessTitleIDs + "~" + AllowElevatedProcessIDs + "~" + ProcessPathIDs + "~" + ProcessDescriptionIDs;
                    // Substring(1) strips only the very first comma. Two rows a and b with titles
                    // x and y give ",a,b~,x,y~..." before this line and "a,b~,x,y~..." after, so
                    // the second to fifth lists still begin with a comma.
                    Result = Result.Substring(1);

                }
                return Result;
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return "";
            }
        }

        #endregion

        #region Get RDP Startup command
        /// <summary>
        /// Returns the raw startup-command table for this server, user and server type. On failure
        /// it shows a database error and returns an empty DataTable rather than null, so callers
        /// can read Rows without a null check.
        /// </summary>
        public static DataTable GetRDPStartupCommands(string pUserID, Servers pConProperties)
        {
            try
            {
                SqlParameter[] spParams = new SqlParameter[3];
                spParams[0] = new SqlParameter("@ServerConnectionID", SqlDbType.VarChar, 50);
                spParams[0].Value = pConProperties.CommonDetails.ID;
                spParams[1] = new SqlParameter("@UserID", SqlDbType.VarChar, 50);
                spParams[1].Value = pUserID;
                spParams[2] = new SqlParameter("@ServerTypeID", SqlDbType.VarChar, 50);
                spParams[2].Value = (int)pConProperties.ServerServiceType;
                try
                {
                    return CommonFunctionsCM.ReturnDataTable(CommandType.StoredProcedure, "usp_GetRDPStartupCommands", spParams);
                }
                catch (Exception sqlDbException)
                {
                    CommonFunctionsCM.ShowDatabaseError(sqlDbException);
                    return new DataTable();
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return new DataTable();
            }

        }
        #endregion

        #region Get Restricted Command Error Message
        /// <summary>
        /// Returns the configured message for a blocked command, or a fixed fallback text when the
        /// configuration entry is missing or the lookup throws.
        /// </summary>
        private static string GetRestrictedCommandErrorMessage()
        {
            try
            {
                DataTable dtautherization = GetARCOSConfig("", "44", "1");
                if (dtautherization != null && dtautherization.Rows.Count > 0)
                {
                    return dtautherization.Rows[0]["aps_defaultvalue"].ToString();
                }
                return "Contact SELLERIX PAM Administrator To Get Access On Restricted Command.";
            }
            catch
            {
                return "Contact SELLERIX PAM Administrator To Get Access On Restricted Command.";
            }
        }
        #endregion

        #region ExtractEmbeddedResource

        /// <summary>
        /// Copies a manifest resource of the running assembly to a file and reports success as a
        /// bool. File.Create creates or truncates the destination before copying starts, so a copy
        /// that fails can leave that file behind; errors are shown through ShowDatabaseError.
        /// </summary>
        private static bool ExtractEmbeddedResource(string destinationfilepath, string resourcesPath)
        {
            try
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (System.IO.Stream inputStream = assembly.GetManifestResourceStream(resourcesPath))
                {
                    using (System.IO.Stream outputStream = System.IO.File.Create(destinationfilepath))
                    {
                        CopyStream(inputStream, outputStream);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.ShowDatabaseError(ex);
                return false;
            }
        }
        #endregion

        #region GetServersSupportingServer

        /// <summary>
        /// Calls usp_GetORSetServersSupportingServer with the given action and service ID and
        /// returns its first table, or null on any error without a message.
        /// </summary>
        public static DataTable GetServersSupportingServer(string Action, string ServerID)
        {
            try
            {
                SqlParameter[] spParams = new SqlParameter[3];
                spParams[0] = new SqlParameter("@Action", SqlDbType.VarChar, 20);
                spParams[0].Value = Action;
                spParams[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                spParams[1].Value = ServerID;
                spParams[2] = new SqlParameter("@RemoteIP", SqlDbType.VarChar, 100);
                spParams[2].Value = EncryptText("");
                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetServersSupportingServer", spParams).Tables[0];
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region GetSuUsersFromIP

        public static DataTable GetSuUsersFromIP(string pServerID, string pUserID)
        {
            try
            {
                SqlParameter[] spParams = new SqlParameter[3];
                spParams[0] = new SqlParameter("@Action", SqlDbType.VarChar, 20);
                // The action depends on the shared objServer, so it must be set before this call;
                // its RDPS connection flag picks the desktop variant.
                if (objServer.RDPSServerDetails.IsRDPSConnection)
                {
                    spParams[0].Value = "getsuusers_Desk"; //super user with differentuser login for desktop app
                }
                else
                {
                    spParams[0].Value = "getsuusersfromip";
                }
                spParams[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                spParams[1].Value = pServerID;
                spParams[2] = new SqlParameter("@RemoteIP", SqlDbType.VarChar, 100);
                spParams[2].Value = pUserID;
                DataTable dtResult = ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetServersSupportingServer", spParams);
                string[] column = { "ss_username", "ss_password", "ss_domain_name" };
                return DecryptDataTable(dtResult, column, false, column);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        public static DataTable GetUserToElevateProcessTsMonitor(string pServerID, string pUserID)
        {
            try
            {
                SqlParameter[] spParams = new SqlParameter[3];
                // This @Action is declared VarChar(100) because the 27-character action name would
                // be cut off by the VarChar(20) used in the sibling methods.
                spParams[0] = new SqlParameter("@Action", SqlDbType.VarChar, 100);
                spParams[0].Value = "get_user_to_elevate_process"; //added new action  for getting user to elevate  
                spParams[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                spParams[1].Value = pServerID;
                spParams[2] = new SqlParameter("@RemoteIP", SqlDbType.VarChar, 100);
                spParams[2].Value = pUserID;
                DataTable dtResult = ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetServersSupportingServer", spParams);
                string[] column = { "ss_username", "ss_password", "ss_domain_name" };
                return DecryptDataTable(dtResult, column, false, column);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        #endregion

        #region GetAPCRUserFromIP
        /// <summary>
        /// Returns two "&lt;AP&gt;"-separated strings, user names at index 0 and passwords at index
        /// 1, for the users GetSuUsersFromIP finds with the class-level UserID; ServerIP and
        /// ServiceLogID do not take part.
        /// </summary>
        public static string[] GetAPCRUserFromIP(string ServerIP, string ServiceID, string ServerLogID)
        {
            string[] result = new string[2];
            try
            {
                result[0] = "";
                result[1] = "";
                DataTable SUUsersFromIP = GetSuUsersFromIP(ServiceID, UserID);
                if (SUUsersFromIP != null)
                {
                    for (int i = 0; i <= SUUsersFromIP.Rows.Count - 1; i++)
                    {
                        new ToolStripMenuItem();
                        // Each user name gets a double quote, "apcr" and a space in front. Users
                        // u1 and u2 build "\"apcr u1<AP>\"apcr u2<AP>", and the trim below removes
                        // the final four-character "<AP>".
                        result[0] = result[0] + "\"apcr " + SUUsersFromIP.Rows[i]["ss_username"].ToString() + "<AP>";
                        result[1] = result[1] + SUUsersFromIP.Rows[i]["ss_password"].ToString() + "<AP>";
                    }
                    // With zero rows the strings are still empty and Substring is given length -4,
                    // which throws; the empty catch then returns both entries as "". A null table
                    // also returns two empty strings.
                    result[0] = result[0].ToString().Substring(0, result[0].Length - 4);
                    result[1] = result[1].ToString().Substring(0, result[1].Length - 4);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        #endregion

        #region GetSuUserFromIP
        /// <summary>
        /// Same as GetAPCRUserFromIP but without the prefix: users u1 and u2 give "u1&lt;AP&gt;u2"
        /// and their passwords joined the same way; no rows or a failure give two empty strings.
        /// </summary>
        public static string[] GetSuUserFromIP(string ServerIP, string ServiceID, string ServerLogID)
        {
            string[] result = new string[2];
            try
            {
                result[0] = "";
                result[1] = "";
                DataTable SUUsersFromIP = GetSuUsersFromIP(ServiceID, UserID);
                if (SUUsersFromIP != null)
                {
                    for (int i = 0; i <= SUUsersFromIP.Rows.Count - 1; i++)
                    {
                        new ToolStripMenuItem();
                        result[0] = result[0] + SUUsersFromIP.Rows[i]["ss_username"].ToString() + "<AP>";
                        result[1] = result[1] + SUUsersFromIP.Rows[i]["ss_password"].ToString() + "<AP>";
                    }
                    result[0] = result[0].ToString().Substring(0, result[0].Length - 4);
                    result[1] = result[1].ToString().Substring(0, result[1].Length - 4);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        #endregion

        #region GetSuWindowsUsersForUser
        /// <summary>
        /// Lists distinct user, password, host and domain rows from services of service type id 1
        /// that are linked to the user in ssR_Users_Services, with all four columns decrypted.
        /// Returns null on any error.
        /// </summary>
        public static DataTable GetSuWindowsUsersForUser(string pUserID)
        {
            try
            {
                SqlParameter[] spParams = new SqlParameter[1];
                spParams[0] = new SqlParameter("@UserID", SqlDbType.VarChar, 50);
                spParams[0].Value = pUserID;
                DataTable Result = ReturnDataTable(CommandType.Text, "select distinct s_s.ss_username,s_s.ss_password,ss_server_host,s_s.ss_domain_name from sso_services s_s where ss_service_type_id=1 and s_s.ss_service_id in (select sus_service_id from ssR_Users_Services where sus_sud_id=@UserID)", spParams);
                string[] column = { "ss_username", "ss_password", "ss_domain_name", "ss_server_host" };
                return DecryptDataTable(Result, column, false, column);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region GetLogValues

        /// <summary>
        /// Reads isLogEnabled from the first row of usp_GetLogSettings. Logging defaults to on: no
        /// row, a null table or an exception all return true.
        /// </summary>
        public static bool GetTableValues(long ServiceId, long ServiceTypeId, long spmId)
        {
            SqlParameter[] spParams = new SqlParameter[3];
            spParams[0] = new SqlParameter("@ServiceId", SqlDbType.BigInt);
            spParams[0].Value = ServiceId;
            spParams[1] = new SqlParameter("@ServiceTypeId", SqlDbType.BigInt);
            spParams[1].Value = ServiceTypeId;
            spParams[2] = new SqlParameter("@spmId", SqlDbType.BigInt);
            spParams[2].Value = spmId;
            try
            {
                DataTable dtResult = ReturnDataTable(CommandType.StoredProcedure, "usp_GetLogSettings", spParams);
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    return Convert.ToBoolean(dtResult.Rows[0]["isLogEnabled"]);
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Returns tbv_description from the first row matching the code description and value, or
        /// an empty string when nothing matches or the call fails.
        /// </summary>
        public static string GetTableValues(string CodeDecription, string CodeValue)
        {
            SqlParameter[] spParams = new SqlParameter[2];
            spParams[0] = new SqlParameter("@CodeDescription", SqlDbType.VarChar, 50);
            spParams[0].Value = CodeDecription;
            spParams[1] = new SqlParameter("@CodeValue", SqlDbType.VarChar, 50);
            spParams[1].Value = CodeValue;
            try
            {
                DataTable dtResult = ReturnDataTable(CommandType.StoredProcedure, "usp_GetFromTableValues", spParams);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.Rows[0]["tbv_description"].ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region GetEMRDPConnection Excute the Session Creation from Email link
        /// <summary>
        /// Builds a reduced Servers object from usp_GetEMRDPConnection with only the address,
        /// credential, type, domain, instance and port fields. It returns null when no row is
        /// found; if an exception occurs the object as filled so far is returned instead.
        /// </summary>
        public static Servers GetEMRDPConnection(string ServiceID)
        {
            Servers objSSOService = new Servers();

            try
            {

                DataTable dtSSOServices;
                SqlParameter[] spParams = new SqlParameter[1];
                spParams[0] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                spParams[0].Value = ServiceID;

                dtSSOServices = ReturnDataTable(CommandType.StoredProcedure, "usp_GetEMRDPConnection", spParams);

                if (dtSSOServices.Rows.Count > 0)
                {
                    objSSOService.CommonDetails.ID = GetInt32Value(dtSSOServices.Rows[0]["ss_service_id"].ToString());
                    objSSOService.HostName = DecryptText(dtSSOServices.Rows[0]["ss_server_host"].ToString());
                    objSSOService.IPAddress = DecryptText(dtSSOServices.Rows[0]["ss_server_ip"].ToString());
                    objSSOService.ServiceUserName = DecryptText(dtSSOServices.Rows[0]["ss_username"].ToString());
                    // ServiceId is left empty even though CommonDetails.ID holds the numeric
                    // service ID read from the row.
                    objSSOService.ServiceId = "";
                    objSSOService.EncryptSP = dtSSOServices.Rows[0]["ss_password"].ToString();
                    objSSOService.ServicePassword = DecryptText_XWD(dtSSOServices.Rows[0]["ss_password"].ToString());
                    objSSOService.ServerServiceType = (ServiceType)GetInt32Value(dtSSOServices.Rows[0]["ss_service_type_id"].ToString());
                    objSSOService.Domain = DecryptText(dtSSOServices.Rows[0]["ss_domain_name"].ToString());
                    objSSOService.DBInstanceName = DecryptText(dtSSOServices.Rows[0]["ss_instance"].ToString());
                    objSSOService.Port = DecryptText(dtSSOServices.Rows[0]["ss_port"].ToString());
                }
                else
                {
                    objSSOService = null;
                }
                return objSSOService;
            }
            catch
            {
                return objSSOService;
            }
        }
        #endregion

        #region Get DefaultPath
        /// <summary>
        /// Returns the stored working-directory preference for the user, falling back to the
        /// desktop folder when it is empty or only whitespace. Unlike the other helpers here,
        /// exceptions are passed on to the caller, and a full garbage collection runs on every
        /// exit.
        /// </summary>
        public static string GetUserDefaultWorkingDirectory(string pUserID)
        {
            try
            {
                string Result = CommonFunctionsCM.GetUserPreference(72, pUserID, false);
                if (Result.Trim().Length <= 0)
                {
                    Result = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
           
                return Result;

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        #endregion
    }
}
