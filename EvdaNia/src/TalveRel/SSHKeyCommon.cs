/*
 * Handles SSH key envelope printing, the envelope print log, SSH key reset failure alerts and
 * per-service parameter lookups, all through stored procedures. The envelope methods and the log
 * search open a connection through GetSqlConnection, whose connection string is rebuilt from
 * ConnectionParam on each use. The alert and parameter methods go through CommonFunctions helpers
 * instead. CreateSSHKeyHistoryIDAlert creates an alert and, once the procedure returns its id,
 * attaches recipient rows through SetSSHKeyResetFailureAlertEmail.
 * StartManualSSHKeyResetFailureAlert reads alert details, queues one email per row and marks the
 * rows as handled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using EllaVex;
using DraraRel;
using ARCOSDataAccess;
using EvdaNia;
using TalveRel;

namespace TalveRel
{
    #region SSHKeyCommon
    /// <summary>
    /// Contains all common functions of SSHKeyCommon.
    /// </summary>
    public class SSHKeyCommon
    {

        static MSSqlDBConnection DBConnection = new MSSqlDBConnection();
        /// <summary>
        /// Shared by the alert and parameter methods to get the parameter arrays for
        /// usp_GetOrSetSSHkeyResetFailure and usp_GetOrSetServiceParam.
        /// </summary>
        static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();
        #region SSHKeyCommon Members
        #region SSHKeys Envelope print
        /// <summary>
        /// Asks usp_IsSSHKeyEnvelopPrintAvailable about the service and maps its output to 0 when
        /// no record is found, -2 when a user has already printed, and -1 when printing is allowed.
        /// Any other output, such as 7, also gives -1, and any exception gives 0, so a database
        /// failure returns the same value as a missing record.
        /// </summary>
        public int IsSSHKeyEnvelopPrintAvailable(int ServerID)
        {
            try
            {
                SqlParameter[] sqlParameters = new SqlParameter[2];

                sqlParameters[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                sqlParameters[0].Value = ServerID;

                sqlParameters[1] = new SqlParameter("@OutPut", SqlDbType.BigInt);
                // The output parameter starts at 0 and is read back after the call; its text form
                // is compared, not its numeric value.
                sqlParameters[1].Value = 0;
                sqlParameters[1].Direction = ParameterDirection.Output;

                SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_IsSSHKeyEnvelopPrintAvailable", sqlParameters);

                if (sqlParameters[1].Value.ToString() == "0") // Record Not Found
                    return 0;
                else if (sqlParameters[1].Value.ToString() == "-2") // Printed Already By A User
                    return -2;
                else // found and permitted to print
                    return -1;

            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Records a print through usp_NewSSHKeyEnvelopPrint and returns the procedure's output
        /// when it is non-zero; for example, 15 gives 15. An output of 0 or any exception gives -1,
        /// so callers cannot tell a zero result from a failure.
        /// </summary>
        public int NewSSHKeyEnvelopPrint(int ServerID, int PrintedBy)
        {
            try
            {

                SqlParameter[] sqlParameters = new SqlParameter[3];

                sqlParameters[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                sqlParameters[0].Value = ServerID;

                sqlParameters[1] = new SqlParameter("@PrintedByID", SqlDbType.BigInt);
                sqlParameters[1].Value = PrintedBy;


                sqlParameters[2] = new SqlParameter("@OutPut", SqlDbType.BigInt);
                sqlParameters[2].Value = 0;
                sqlParameters[2].Direction = ParameterDirection.Output;


                SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_NewSSHKeyEnvelopPrint", sqlParameters);

                if (sqlParameters[2].Value.ToString() != "0")
                    return CommonFunctions.GetInt32Value(sqlParameters[2].Value);
                else
                    return -1;

            }
            catch
            {
                return -1;
            }
        }

        #endregion

        #region Database Methods
        /// <summary>
        /// Opens a new connection from GetConnectionString on each call; the catch rethrows with
        /// `throw;`, keeping the original stack trace.
        /// </summary>
        private static SqlConnection GetSqlConnection()
        {
            try
            {
                return MSSqlDBConnection.GetSqlConnection(GetConnectionString);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Recomputed on every read from ConnectionParam. Server address and port are joined as
        /// "address,port", so ServerIP "dbhost" and port 1433 give "server=tcp:dbhost,1433". The
        /// database name, user id and password pass through DecryptText_F first. Integrated
        /// security is turned off and the connect timeout is 13 seconds.
        /// </summary>
        private static string GetConnectionString
        {
            get
            {
                return "server=tcp:" + ConnectionParam.ServerIP + "," + ConnectionParam.ServerPort + ""
                    + ";Data Source=" + ConnectionParam.DataSource + ";" + "Initial Catalog=" + DecryptText_F(ConnectionParam.DataBaseName) + ""
                    + ";User Id=" + DecryptText_F(ConnectionParam.UserName) + ";Password=" + DecryptText_F(ConnectionParam.UserPassword) + ""
                    + ";trusted_connection=false;Connect Timeout=13;";
            }
        }



        #endregion
        /// <summary>
        /// Searches the envelope print log, sending the search text both as given and as
        /// EncryptText output, and limits results by CommonFunctions.SelectedLOBID; how those
        /// values are matched is left to the procedure. Only the first table of the returned data
        /// set is given back.
        /// </summary>
        public DataTable GetAllSSHKeyEnvelopLog(string SearchData)
        {
            try
            {
                SqlParameter[] sqlParameters = new SqlParameter[4];

                sqlParameters[0] = new SqlParameter("@SearchData", SqlDbType.VarChar, 1000);
                sqlParameters[1] = new SqlParameter("@SearchDataEN", SqlDbType.VarChar, 1000);
                sqlParameters[2] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                sqlParameters[2].Direction = ParameterDirection.Output;

                sqlParameters[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                sqlParameters[3].Value = CommonFunctions.SelectedLOBID;

                sqlParameters[0].Value = SearchData;
                sqlParameters[1].Value = EncryptText(SearchData);

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetAllSSHKeyEnvelopLog", sqlParameters).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Creates a key reset failure alert through usp_CreateSSHKeyHistoryLogAlert and returns
        /// its new id, or 0 when the output id is 0. The user name is passed through EncryptText,
        /// the starting user comes from CommonFunctions.LoggedInUser, and the new key and
        /// passphrase are sent as empty strings.
        /// </summary>
        public int CreateSSHKeyHistoryIDAlert(ServerConnectionProperties ConProperties, int PasswordHistoryLogID, DataTable dtsshkey)
        {
            int sskhaid = 0;
            SqlParameter[] sqlParameters = new SqlParameter[14];
            sqlParameters[0] = new SqlParameter("@sskha_ActionType", SqlDbType.VarChar, 1000);
            sqlParameters[0].Value = "CreateSshkeyHistoryLogAlert";
            sqlParameters[1] = new SqlParameter("@sskha_sph_id", SqlDbType.BigInt);
            sqlParameters[1].Value = PasswordHistoryLogID;
            sqlParameters[2] = new SqlParameter("@sskha_service_id", SqlDbType.BigInt);
            sqlParameters[2].Value = ConProperties.ID;
            sqlParameters[3] = new SqlParameter("@sskha_username", SqlDbType.VarChar, 1000);
            sqlParameters[3].Value = EncryptText(ConProperties.UserName);
            // The current key and passphrase come only from the first row of dtsshkey, read from
            // ssv_sshkey_putty_encrypted and ssv_passphrase; a table with no rows sends empty
            // strings instead.
            if (dtsshkey != null)
            {
                if (dtsshkey.Rows.Count > 0)
                {
                    sqlParameters[4] = new SqlParameter("@sskha_curr_sshkey", SqlDbType.VarChar, 8000);
                    sqlParameters[4].Value = dtsshkey.Rows[0]["ssv_sshkey_putty_encrypted"];
                    sqlParameters[6] = new SqlParameter("@sskha_curr_passphrase", SqlDbType.VarChar, 1000);
                    sqlParameters[6].Value = dtsshkey.Rows[0]["ssv_passphrase"];
                }
                else
                {
                    sqlParameters[4] = new SqlParameter("@sskha_curr_sshkey", SqlDbType.VarChar, 8000);
                    sqlParameters[4].Value = "";
                    sqlParameters[6] = new SqlParameter("@sskha_curr_passphrase", SqlDbType.VarChar, 1000);
                    sqlParameters[6].Value ="";
                }

            }


            sqlParameters[5] = new SqlParameter("@sskha_new_sshkey", SqlDbType.VarChar, 8000);
            sqlParameters[5].Value = "";
            sqlParameters[7] = new SqlParameter("@sskha_new_passphrase", SqlDbType.VarChar, 1000);
            sqlParameters[7].Value = "";

            sqlParameters[8] = new SqlParameter("@sskha_startedby", SqlDbType.VarChar, 1000);
            sqlParameters[8].Value = CommonFunctions.LoggedInUser.UserName;
            sqlParameters[9] = new SqlParameter("@sskha_alert_emailID", SqlDbType.VarChar, 1000);
            sqlParameters[10] = new SqlParameter("@sskha_freefield1", SqlDbType.VarChar, 1000);
            sqlParameters[11] = new SqlParameter("@sskha_freefield2", SqlDbType.VarChar, 1000);
            sqlParameters[12] = new SqlParameter("@sskha_freefield3", SqlDbType.VarChar, 1000);
            sqlParameters[13] = new SqlParameter("@sskha_id", SqlDbType.BigInt);
            sqlParameters[13].Direction = ParameterDirection.Output;
            try
            {
                CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_CreateSSHKeyHistoryLogAlert", sqlParameters);
                // Recipient emails are attached only when a non-zero id comes back, after the
                // alert row exists, because SetSSHKeyResetFailureAlertEmail links each email to
                // that id.
                if (Convert.ToInt32(sqlParameters[13].Value) != 0)
                {
                    sskhaid = Convert.ToInt32(sqlParameters[13].Value);
                    SetSSHKeyResetFailureAlertEmail(sskhaid);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Stays 0 unless the procedure returned a non-zero id.
            return sskhaid;
        }
        /// <summary>
        /// Fetches the recipient list for the alert with the action GetEmailIDForSshkeyAlert, then
        /// inserts one email row per recipient. Returns 1 whenever no exception occurs, even when
        /// the list is empty.
        /// </summary>
        public int SetSSHKeyResetFailureAlertEmail(int SSHKeyHistoryID)
        {
            try
            {
                DataTable DTEmail = GetManualSSHkeyResetFailureAlert("GetEmailIDForSshkeyAlert", SSHKeyHistoryID, "select");
                foreach (DataRow dr in DTEmail.Rows)
                {
                    // A parameter array is requested for each recipient, then filled with the
                    // action, the alert id and that recipient's address.
                    SqlParameter[] sqlParameters = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetSSHkeyResetFailure();
                    sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.pActionType].Value = "CreateSShkeyHistoryLogAlertEmail";
                    sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.psskha_id].Value = SSHKeyHistoryID;
                    // Rows whose Encrypted column reads "true" in any letter case are decrypted
                    // first, and a row whose decrypted address is empty is skipped. Addresses in
                    // other rows are sent as stored, even when empty.
                    if (dr["Encrypted"].ToString().ToLower() == "true")
                    {
                        sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.psskha_alert_emailID].Value = DecryptText(dr["aca_alertto_email"].ToString());
                        if (sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.psskha_alert_emailID].Value.ToString() == "")
                        {
                            continue;
                        }
                    }
                    else
                    {
                        sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.psskha_alert_emailID].Value = dr["aca_alertto_email"].ToString();
                    }
                    CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_CreateSSHKeyHistoryLogAlert", sqlParameters);
                }
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Runs usp_CreateSSHKeyHistoryLogAlert with the given action and alert id. A
        /// pOperationType of exactly "update" executes without reading results and returns null;
        /// any other value, such as "select", returns the result table.
        /// </summary>
        public DataTable GetManualSSHkeyResetFailureAlert(string pActionType, int SSHKeyHistoryID, string pOperationType)
        {
            try
            {
                SqlParameter[] sqlParameters = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetSSHkeyResetFailure();
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.pActionType].Value = pActionType;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param.psskha_id].Value = SSHKeyHistoryID;

                if (pOperationType == "update")
                {
                    CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_CreateSSHKeyHistoryLogAlert", sqlParameters);
                    return null;
                }
                else
                {
                    DataTable dt = CommonFunctions.ReturnDataTable(CommandType.StoredProcedure, "usp_CreateSSHKeyHistoryLogAlert", sqlParameters);

                    return dt;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Sends the manual alert emails for one alert by reading its details, decrypting four
        /// columns, building an HTML body per row and queuing it in the outbox. Errors are shown in
        /// a message box and not rethrown, so callers get a normal return either way.
        /// </summary>
        public void StartManualSSHKeyResetFailureAlert(int SSHKeyHistoryID)
        {
            try
            {
                DataTable dtAlertDetails = GetManualSSHkeyResetFailureAlert("GetManualSshkeyResetFailureAlert", SSHKeyHistoryID, "select");

                // The column list tells CommonFunctions.DecryptDataTable which columns to decrypt;
                // all other columns stay as returned.
                DataTable newDt = CommonFunctions.DecryptDataTable(dtAlertDetails, new string[] { "Service IP", "Username", "Domain Name", "Host Name" }, false, new string[] { "Service IP", "Username", "Domain Name", "Host Name" });

                if (newDt != null && newDt.Rows.Count > 0)
                {
                    for (int i = 0; i <= newDt.Rows.Count - 1; i++)
                    {
                        string body = "Alert Details Are As Follows<BR><BR>";
                        for (int j = 0; j <= newDt.Columns.Count - 1; j++)
                        {
                            // The service id, alert email and row id columns are left out of the
                            // body, and every other column becomes a bold "name : value" line. For
                            // example, a Username column with value abc adds "<B>Username :
                            // </B>abc<BR>". Null characters are stripped from names and values.
                            if (newDt.Columns[j].ColumnName != "ss_service_id" && newDt.Columns[j].ColumnName != "sphe_AlertEmail" && newDt.Columns[j].ColumnName != "sphe_id")
                            {
                                body = body + "<B>" + newDt.Columns[j].ColumnName.Replace("\0", "") + " : </B>" + newDt.Rows[i][j].ToString().Replace("\0", "") + "<BR>";
                            }
                        }

                        ARCOSOutBox aob = new ARCOSOutBox();
                        aob.SendMode = 1;
                        aob.SendTo = newDt.Rows[i]["sphe_AlertEmail"].ToString();
                        aob.SendSubject = "ARCOS Alert - SSH Key Reset Failure";
                        aob.SendBodytext = body;
                        // The email is queued before its row is marked, so if queuing throws, that
                        // row stays unmarked and the loop stops there.
                        CommonFunctions.SetARCOSOutBox("insert", aob, CommonFunctions.LoggedInUser.UserName);
                        // Marks this row's email as handled, using the row's sphe_id, through the
                        // "update" branch, which returns null.
                        this.GetManualSSHkeyResetFailureAlert("UpdateManualSshkeyHistoryLogAlert_Email", Convert.ToInt32(newDt.Rows[i]["sphe_id"]), "update");
                    }
                    // After all rows, the alert itself is updated through
                    // CommonFunctions.GetManualPasswordResetFailureAlert with the SSH key action
                    // name. This runs only when at least one detail row was found.
                    CommonFunctions.GetManualPasswordResetFailureAlert("UpdateManualSShkeyHistoryLogAlert", SSHKeyHistoryID, "update");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
        }
        /// <summary>
        /// Looks up one parameter value for a service through usp_GetOrSetServiceParam and returns
        /// spc_value from the first row. A null or empty result, or an error, returns DefaultValue;
        /// for example, no rows with default "x" gives "x". Errors go to
        /// CommonFunctions.ShowDatabaseError rather than to the caller.
        /// </summary>
        public string GetServiceParamConfig(int ServiceId, int ParamConfigId, string DefaultValue)
        {
            string returnValueStr = DefaultValue;

            try
            {


                SqlParameter[] sqlParameters = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetServiceParam.Param.pActionType].Value = "services_param_config_select";
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetServiceParam.Param.pserv_id].Value = ServiceId;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetServiceParam.Param.pspc_id].Value = ParamConfigId;
                DataTable dt = CommonFunctions.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", sqlParameters);

                if (dt != null)
                    if (dt.Rows.Count > 0)
                        returnValueStr = Convert.ToString(dt.Rows[0]["spc_value"]);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowDatabaseError(ex);
            }

            return returnValueStr;
        }

        #region PrivateMethods
        /// <summary>
        /// Static so that the static GetConnectionString can call it; the instance wrappers below
        /// serve the instance methods.
        /// </summary>
        private static string DecryptText_F(string EncryptedText)
        {

            return CommonFunctionsUtils.DecryptText_F(EncryptedText);
        }

        private string EncryptText(string PlainText)
        {
            return CommonFunctionsUtils.EncryptText(PlainText);
        }

        private string DecryptText(string EncryptedText)
        {
            return CommonFunctionsUtils.DecryptText(EncryptedText);
        }

        private string EncryptText_F(string PlainText)
        {
            return CommonFunctionsUtils.EncryptText_F(PlainText);
        }



        #endregion
        #endregion
    }
    #endregion
}
