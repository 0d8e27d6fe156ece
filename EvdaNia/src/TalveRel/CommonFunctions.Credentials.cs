/*
 * Credential and service lookups for Windows Forms screens. Many methods set an ActionType on an
 * ARCOSCommonSelectParameter and pass it to GetSelectData. Others fill, by position, an
 * SqlParameter array from objUSPSqlParameterMaster and run a stored procedure through SqlHelper,
 * returning only the first result table. Search text, usernames and IP addresses are encrypted
 * with EncryptText before they are sent, and stored columns are decrypted on the way back:
 * DecryptText for ordinary text and CommonFunctionsUtils.DecryptText_XWD for passwords. Single
 * settings come from GetARCOSConfig, grid rows are mapped into connection objects, domains are
 * bound to list and combo boxes, and random digit strings are drawn from a cryptographic
 * generator.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Windows.Forms;
using EllaVex;
using ARCOSDataAccess;
namespace TalveRel
{
    static public partial class CommonFunctions
    {
        #region Search by password age

        
        /// <summary>
        /// Returns the password status log rows for a quick search. The search text is sent twice:
        /// as typed in slot 0 and encrypted with EncryptText in slot 1. The service group ID goes
        /// in slot 2 as a string. The slot order follows the array built by
        /// GetSqlParameter_usp_GetPasswordStatusLog, so any change to that builder means changing
        /// these indexes too.
        /// </summary>
        public static DataTable GetServerConnectionPropertiesWithAge_QuickSearch_PswdStatusLog(string SearchData, string ServiceGroupID)
        {
            try
            {

                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetPasswordStatusLog();
                param[0].Value = SearchData;
                param[1].Value = EncryptText(SearchData);
                param[2].Value = ServiceGroupID;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetPasswordStatusLog", param).Tables[0];
            }

            catch (Exception ex)
            {
                throw ex;
            }
            

        }

        /// <summary>
        /// Runs the same kind of quick search through GetSelectData instead of a named procedure,
        /// with SearchData1 holding the encrypted text and SearchData2 the plain text.
        /// ServiceGroupID must parse as an integer: Convert.ToInt32 throws for text such as "abc"
        /// and turns a null string into 0.
        /// </summary>
        public static DataTable GetServerConnectionPropertiesWithoutAge_QuickSearch(string SearchData, string ServiceGroupID)
        {
            try
            {
                //Encrypt Text
                string encSearchData = EncryptText(SearchData);

                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetServerConnectionPropertiesWithoutAge_QuickSearch";
                objParam.SearchData1 = encSearchData;
                objParam.SearchData2 = SearchData;
                objParam.ServerGroupID = Convert.ToInt32(ServiceGroupID);

                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }


        }


        /// <summary>
        /// Fetches the password expiry reminder rows for one service group. The group ID string is
        /// converted to int, so it follows the same parsing rule as the quick search above.
        /// </summary>
        public static DataTable GetServiceGroupsWise_PasswordExpiryReminder( string ServiceGroupID)
        {
            try
            {


                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetServiceGroupsWise_PasswordExpiryReminder";
                objParam.ServerGroupID = Convert.ToInt32(ServiceGroupID);
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }


        }

        #endregion

        #region root in accountFor root user

        /// <summary>
        /// Builds an OR-joined filter of encrypted usernames from the comma-separated list returned
        /// by GetSYSADAccountForRootUser. It sends that filter as SearchData1, together with the
        /// encrypted IP address, through GetSelectData.
        /// </summary>
        public static DataTable GetSYSADMForRootUser(string pIPAddress)
        {
            try
            {
                // Each comma-separated entry becomes one condition. Entries are not trimmed, so a
                // space after a comma stays part of the name that gets encrypted.
                string[] accounts = GetSYSADAccountForRootUser().Split(',');
                String strwhere = "";
                if (accounts.Length > 0)
                {
                    for (Int32 i = 0; i <= accounts.Length - 1; i++)
                    {
                        // Every entry except the last gets a trailing "or". For the list "a,b" the
                        // filter becomes " ss_username='E(a)' or  ss_username='E(b)' ", where E(x)
                        // is EncryptText(x). The comparison uses the encrypted form because
                        // ss_username is stored encrypted, as the decrypting mappers below show.
                        if (i == accounts.Length - 1) //last record
                        {
                            strwhere = strwhere + " ss_username='" + EncryptText(accounts[i].ToString()) + "' ";
                        }
                        else
                        {
                            strwhere = strwhere + " ss_username='" + EncryptText(accounts[i].ToString()) + "' or ";
                        }



                    }
                }
                else
                {
                    strwhere = " ss_username='" + EncryptText("sellerix") + "' or  ss_username='" + EncryptText("sysadm") + "'" +
                               " or  ss_username='" + EncryptText("sysadmin") + "' or  ss_username='" + EncryptText("netadmin") + "'";
                }

                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetSYSADMForRootUser";
                objParam.SearchData1 = strwhere;
                // The IP is encrypted as well, so it is compared in its stored form and not as
                // typed.
                objParam.pIPAddress = EncryptText(pIPAddress);

                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }


        }


        /// <summary>
        /// Uses the same filter building as GetSYSADMForRootUser. Here the account names come from
        /// GetRootAccountForIP and the ActionType is GetRootUserForIP.
        /// </summary>
        public static DataTable GetRootUserForIP(string pIPAddress)
        {
            try
            {
                string[] accounts = GetRootAccountForIP().Split(',');
                String strwhere = "";
                if (accounts.Length > 0)
                {
                    for (Int32 i = 0; i <= accounts.Length - 1; i++)
                    {
                        if (i == accounts.Length - 1) //last record
                        {
                            // The last entry has no trailing "or", so the filter ends on a
                            // complete condition; a single-entry list yields exactly one
                            // condition.
                            strwhere = strwhere + " ss_username='" + EncryptText(accounts[i].ToString()) + "' ";
                        }
                        else
                        {
                            strwhere = strwhere + " ss_username='" + EncryptText(accounts[i].ToString()) + "' or ";
                        }



                    }
                }
                else
                {
                    strwhere = " ss_username='" + EncryptText("sellerix") + "' or  ss_username='" + EncryptText("root") + "' ";
                }

                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetRootUserForIP";
                objParam.SearchData1 = strwhere;
                objParam.pIPAddress = EncryptText(pIPAddress);

                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region "Get Data from Grid"
        /// <summary>
        /// returns object with Age control value
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static  ServerConnectionPropertiesWithAge GetServerConnectionPropertiesWithAgeObject(
            DataGridViewRow pValue)
        {
            // Starts as an empty object, which is what the caller receives when the service lookup
            // finds nothing.
            ServerConnectionPropertiesWithAge objInfo = new ServerConnectionPropertiesWithAge();
            try
            {
                // The grid row layout is a precondition: cell 0 must hold the service ID, cell 7
                // the password age and cell 15 the connection type. A null cell value throws on
                // ToString, and that exception is rethrown.
                System.Data.DataTable dTbl = GetAllActiveServers(pValue.Cells[0].Value.ToString());

                // A null table and an empty table both show the same message box and return the
                // empty object instead of throwing. Callers should therefore check ID before using
                // the result.
                if (dTbl == null)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objInfo;
                }

                if (dTbl.Rows.Count <= 0)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objInfo;
                }

                // Only the first row is read. Text columns are passed through DecryptText, while
                // the service ID and type ID are used as stored.
                objInfo.ID = dTbl.Rows[0]["ss_service_id"].ToString();
                objInfo.HostName = DecryptText(dTbl.Rows[0]["ss_server_host"].ToString());
                objInfo.HostIP = DecryptText(dTbl.Rows[0]["ss_server_ip"].ToString());
                objInfo.UserName = DecryptText(dTbl.Rows[0]["ss_username"].ToString());
                // Connection type here, and password age below, come from the grid row and not
                // from the database row.
                objInfo.ConnectionType = pValue.Cells[15].Value.ToString();
                // The password column is decoded with DecryptText_XWD from CommonFunctionsUtils,
                // not DecryptText; the two decoders are not interchangeable here.
                objInfo.UserPassword = CommonFunctionsUtils.DecryptText_XWD(dTbl.Rows[0]["ss_password"].ToString());
                objInfo.ConnectionTypeID = dTbl.Rows[0]["ss_service_type_id"].ToString();
                objInfo.DomainName = DecryptText(dTbl.Rows[0]["ss_domain_name"].ToString());
                objInfo.InstanceName = DecryptText(dTbl.Rows[0]["ss_instance"].ToString());
                objInfo.ConnectionPort = DecryptText(dTbl.Rows[0]["ss_port"].ToString());
                objInfo.Description3 = DecryptText(dTbl.Rows[0]["ss_field_3"].ToString());
                objInfo.PasswordAge = pValue.Cells[7].Value.ToString();

                // Description is assigned last, after every other field has been filled in.
                objInfo.Description = objInfo.ToString_Domain();


                return objInfo;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// returns object without Age control value
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static ServerConnectionProperties GetServerConnectionPropertiesWithoutAgeObject(
            DataGridViewRow pValue)
        {
            // Takes the service ID from cell 0 and the connection type from cell 15 of the row,
            // then delegates to the string overload.
            return GetServerConnectionPropertiesWithoutAgeObject(pValue.Cells[0].Value.ToString(),pValue.Cells[15].Value.ToString());
        }

        /// <summary>
        /// Looks up the service by ID and maps the first row into a ServerConnectionProperties. On
        /// a null or empty result it shows a message box and returns an empty object, just as the
        /// grid-row version with age does.
        /// </summary>
        public static ServerConnectionProperties GetServerConnectionPropertiesWithoutAgeObject(string pServiceID,string pConnectionType)
        {
            ServerConnectionProperties objInfo = new ServerConnectionProperties();
            try
            {
                System.Data.DataTable dTbl = GetAllActiveServers(pServiceID);

                if (dTbl == null)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objInfo;
                }

                if (dTbl.Rows.Count <= 0)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objInfo;
                }

                objInfo.ID = dTbl.Rows[0]["ss_service_id"].ToString();
                objInfo.HostName = DecryptText(dTbl.Rows[0]["ss_server_host"].ToString());
                objInfo.HostIP = DecryptText(dTbl.Rows[0]["ss_server_ip"].ToString());
                // HostIP_Original, and OldPassword below, are copies of the loaded values. Strings
                // are immutable, so later changes to HostIP or UserPassword leave these holding
                // what was read from the database.
                objInfo.HostIP_Original = objInfo.HostIP;
                objInfo.UserName = DecryptText(dTbl.Rows[0]["ss_username"].ToString());
                objInfo.ConnectionType = pConnectionType;
                objInfo.UserPassword = CommonFunctionsUtils.DecryptText_XWD(dTbl.Rows[0]["ss_password"].ToString());
                objInfo.OldPassword = CommonFunctionsUtils.DecryptText_XWD(dTbl.Rows[0]["ss_password"].ToString());
                objInfo.ConnectionTypeID = dTbl.Rows[0]["ss_service_type_id"].ToString();
                objInfo.DomainName = DecryptText(dTbl.Rows[0]["ss_domain_name"].ToString());
                objInfo.InstanceName = DecryptText(dTbl.Rows[0]["ss_instance"].ToString());
                objInfo.ConnectionPort = DecryptText(dTbl.Rows[0]["ss_port"].ToString());
                objInfo.Description3 = DecryptText(dTbl.Rows[0]["ss_field_3"].ToString());
                // Unlike the age variant, this mapping also reads ss_field_4 and the
                // ss_iskey_enabled flag.
                objInfo.Description4 = DecryptText(dTbl.Rows[0]["ss_field_4"].ToString());
                objInfo.IsKeyEnabled = Convert.ToBoolean(dTbl.Rows[0]["ss_iskey_enabled"]);

                return objInfo;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Chooses the port for a password change from the service's type ID. Type 1 uses the
        /// application-wide WindowsPWDChangeServicePort, types 48, 71 and 15 use the fixed "22",
        /// and every other type falls back to the service's own ConnectionPort. For example, a type
        /// ID of "71" returns "22" whatever ConnectionPort holds, while "5" returns ConnectionPort
        /// unchanged.
        /// </summary>
        public static string GetServicePWDChangePort(ServerConnectionProperties pValue)
        {
            try
            {
                string strPort = "";
                if (GetInt32Value(pValue.ConnectionTypeID) == 1)
                {
                    strPort = SELLERIXApp.WindowsPWDChangeServicePort.ToString();
                }
                else if (GetInt32Value(pValue.ConnectionTypeID) == 48)
                {
                    strPort = "22";
                }
                else if (GetInt32Value(pValue.ConnectionTypeID) == 71)
                {
                    strPort = "22";
                }
                else if (GetInt32Value(pValue.ConnectionTypeID) == 15)
                {
                    strPort = "22";
                }
                else
                {
                    strPort = pValue.ConnectionPort;
                }
                return strPort;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        /// <summary>
        /// Reads one config entry through GetARCOSConfig and converts aps_defaultvalue of the first
        /// row to a bool with GetBooleanFrom1OR0. A null table or a table with no rows gives false,
        /// while errors from the lookup are rethrown.
        /// </summary>
        public static bool IsPasswordManagerRequestEmailApprovalEnabled()
        {
            try
            {
                var dTBL = GetARCOSConfig("", "83", "0");
                if(dTBL != null)
                {
                    if (dTBL.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(dTBL.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pattern as the email approval check but reads a different config entry;
        /// missing config also means false.
        /// </summary>
        public static bool IsServerGroupAdminCanPerformPasswordChangeEnable()
        {
            try
            {
                var dTBL = GetARCOSConfig("", "196", "0");
                if (dTBL != null)
                {
                    if (dTBL.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(dTBL.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "Key Management"

        /// <summary>
        /// Returns true only when the first cell of the first row, lowercased, reads "true". So
        /// "True" counts, but "1", an empty table or any exception all give false, which means a
        /// database failure looks the same as no key.
        /// </summary>
        public static bool GetKeyGenerateStatus(string ServiceId)
        {
            try
            {
                DataTable dtblResult = GetKeyGenerateStatus(ServiceId, "GetKeyStatus");
                if (dtblResult.Rows.Count > 0)
                {
                    if (dtblResult.Rows[0][0].ToString().ToLower() == "true")
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Shared runner for usp_SSHKeyChange: slot 0 holds the action name and slot 1 the service
        /// ID, and only the first result table is returned.
        /// </summary>
        public static DataTable GetKeyGenerateStatus(string Serviceid, string actiontype)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_SSHKeyChange();
                param[0].Value = actiontype;
                param[1].Value = Serviceid;
                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_SSHKeyChange", param).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Calls the same procedure as GetKeyGenerateStatus, with the action fixed to
        /// "Getcurrentkeydetails".
        /// </summary>
        public static DataTable GetCurrentKeyDetails(string serviceId)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_SSHKeyChange();
                param[0].Value = "Getcurrentkeydetails";
                param[1].Value = serviceId;
                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_SSHKeyChange", param).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Calls usp_SSHKeyChange with the "Insert_SSHKey" action for the given service. Slots not
        /// set here keep whatever values the parameter builder gave them.
        /// </summary>
        public static void InsertSSHKey(ARCONPAMSSHWRAPPER.SSHModel objsshmodel, string serviceid)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_SSHKeyChange();
                param[0].Value = "Insert_SSHKey";
                param[1].Value = serviceid;
                // LoggedInUser must be set before this call; reading UserName from a null user
                // throws, and that exception is rethrown.
                param[8].Value = CommonFunctions.LoggedInUser.UserName;

                CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_SSHKeyChange", param);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reads the SSH key size from config as an int. A null table returns 0 directly. A table
        /// with no rows, a DBNull or a non-numeric value throws inside the try and also ends as 0,
        /// so 0 stands for "not available".
        /// </summary>
        public static int GetSSHKeySize()
        {
            int keysize = 0;
            try
            {
                DataTable dTBL = GetARCOSConfig("", "180", "1");
                if (dTBL != null)
                {
                    keysize = Convert.ToInt32(dTBL.Rows[0]["aps_defaultvalue"]);
                }

                return keysize;
            }

            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// Uses the same lookup, and the same 0-on-anything-missing rule, as GetSSHKeySize, but for
        /// the key exponent.
        /// </summary>
        public static int GetSSHKeyExponent()
        {
            int sshKeyExponent = 0;
            try
            {
                DataTable dTBL = GetARCOSConfig("", "181", "1");
                if (dTBL != null)
                {
                    sshKeyExponent = Convert.ToInt32(dTBL.Rows[0]["aps_defaultvalue"]);
                }

                return sshKeyExponent;
            }

            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// Returns the configured unlock key text. It returns an empty string when the config table
        /// is null, has no rows, or the read fails.
        /// </summary>
        public static string GetChilkatUnlockKey()
        {
            string unlockKey = "";
            try
            {
                DataTable dTBL = GetARCOSConfig("", "182", "1");
                if (dTBL != null)
                {
                    unlockKey = Convert.ToString(dTBL.Rows[0]["aps_defaultvalue"]);
                }

                return unlockKey;
            }

            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// Derives the next SSH key history log ID as the current maximum plus one. A maxsphlogid
        /// of "41" yields 42 and an empty maximum yields 1. No rows, or any exception, leaves the
        /// result at 0.
        /// </summary>
        public static int CreateSSHKeyHistoryLogID()
        {
            int pwdchangeqlogid = 0;
            try
            {
                DataTable dTbl;
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "createsshkeyhistorylogid";
                dTbl = GetSelectData(objParam);
                if (dTbl.Rows.Count > 0)
                {
                    if (!String.IsNullOrEmpty(dTbl.Rows[0]["maxsphlogid"].ToString()))
                    {
                        pwdchangeqlogid = Convert.ToInt32(dTbl.Rows[0]["maxsphlogid"].ToString()) + 1; //increment one..
                    }
                    else
                    {
                        pwdchangeqlogid = 1;
                    }

                }



            }
            catch
            {

            }

            return pwdchangeqlogid;

        }
        /// <summary>
        /// Runs usp_GetAllSSHKeyChangeQueueLog with the parameter array built for the
        /// password-change queue log. Slots 0 and 1 are fixed at 1 and 0, and slots 2 and 3 take
        /// the FilterFrom and FilterTo bounds from the given params.
        /// </summary>
        public static DataTable GetSSHKeyChangeLog(global::EvdaNia.ViewPasswordChangeLogParams
            pvalue)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetAllPasswordChangeQueueLog();
                param[0].Value = 1;
                param[1].Value = 0;
                param[2].Value = pvalue.FilterFrom;
                param[3].Value = pvalue.FilterTo;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetAllSSHKeyChangeQueueLog", param).Tables[0];


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region Common Data Fill


        /// <summary>
        /// Returns the groups for a server, filtered by the current SelectedLOBID. Both the service
        /// ID and SelectedLOBID must parse as integers; otherwise Convert.ToInt32 throws and the
        /// exception is rethrown.
        /// </summary>
        public static DataTable GetServerInGroups(string ServiceID)
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetServerInGroups";
                objParam.ServerID = Convert.ToInt32(ServiceID);
                objParam.LOBID = Convert.ToInt32(SelectedLOBID);
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// GetServerNotInGroups
        /// </summary>
        /// <param name="ServiceID"></param>
        /// <returns></returns>
        public static DataTable GetServerNotInGroups(string ServiceID)
        {
            try
            {
                // Complement of GetServerInGroups, taking the same ID and LOB inputs with a
                // different ActionType.
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetServerNotInGroups";
                objParam.ServerID = Convert.ToInt32(ServiceID);
                objParam.LOBID = Convert.ToInt32(SelectedLOBID);
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns a user's group membership within the current LOB, under the same integer parsing
        /// rule as the server lookups.
        /// </summary>
        public static DataTable GetUserInGroups(string UserID)
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetUserInGroups";
                objParam.UserID = Convert.ToInt32(UserID);
                objParam.LOBID = Convert.ToInt32(SelectedLOBID);
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other user lookups, this one passes only the user ID and no LOB filter.
        /// </summary>
        public static DataTable GetUserServices(string UserID)
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetUserServices";
                objParam.UserID = Convert.ToInt32(UserID);
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complement of GetUserInGroups for the same user and LOB.
        /// </summary>
        public static DataTable GetUserNotInGroup(string UserID)
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetUserNotInGroup";
                objParam.UserID = Convert.ToInt32(UserID);
                objParam.LOBID = Convert.ToInt32(SelectedLOBID);
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion

        #region Domain functions
        /// <summary>
        /// Fills the list box with Domain.
        /// PARAM:Empty Listbox whose items source will be bind with information.
        /// </summary>
        /// <param name="pListBox"></param>
        public static void FillListBox_Domains(ListBox pListBox)
        {
            try
            {

                // The members and source are cleared before rebinding so the previous ValueMember
                // and DisplayMember are not applied to the new table. The new DataSource is then
                // assigned before the member names, which must name columns of that table.
                DataTable objDataTable = GetActiveDomainServers();

                pListBox.ValueMember = null;
                pListBox.DisplayMember = null;
                pListBox.DataSource = null;

                pListBox.DataSource = objDataTable;
                pListBox.ValueMember = objDataTable.Columns["sad_id"].ToString();
                pListBox.DisplayMember = objDataTable.Columns["sad_domain_name"].ToString();

            }

            catch (Exception ex)
            {
                // Any failure, including a missing sad_id or sad_domain_name column, is shown in a
                // message box instead of being thrown. The list box keeps whatever binding had
                // been set before the failure.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the Combo box with Domain.
        /// PARAM:Empty combo whose items source will be bind with information.
        /// </summary>
        /// <param name="pComboBox"></param>
        public static void FillComboBox_Domains(ComboBox pComboBox)
        {
            try
            {
                DataTable objDataTable = GetActiveDomainServers();

                pComboBox.ValueMember = null;
                pComboBox.DisplayMember = null;
                pComboBox.DataSource = null;

                // The combo box binds to the table's DefaultView rather than the table itself and
                // sets DisplayMember before ValueMember. Errors are reported the same way as for
                // the list box.
                pComboBox.DataSource = objDataTable.DefaultView;

                pComboBox.DisplayMember = objDataTable.Columns["sad_domain_name"].ToString();
                pComboBox.ValueMember = objDataTable.Columns["sad_id"].ToString();

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Get all active domains
        /// PARAM :none
        /// </summary>
        /// <returns></returns>
        public static DataTable GetActiveDomainServers()
        {
            // First tries the query with sad_isactive set to 1. If that throws for any reason, it
            // repeats the same ActionType without setting the active flag, and only an error on
            // that second try reaches the caller.
            DataTable dTable = new DataTable();
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetActiveDomainServers";
                objParam.sad_isactive = 1;
                dTable = GetSelectData(objParam);
                return dTable;
            }
            catch
            {
                try
                {
                    global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                    objParam.ActionType = "GetActiveDomainServers";
                    dTable = GetSelectData(objParam);
                    return dTable;
                }

                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }


        /// <summary>
        /// Looks up a domain whose sad_id equals pValue after GetInt32Value, or whose
        /// sad_domain_name equals pValue. It then builds one LDAP path per server from the first
        /// matching row.
        /// </summary>
        public static string[] GetUserValidatingDomainSetting(string pValue)
        {
            String[] objDomain = null;
            try
            {
                System.Data.DataTable objDT = new System.Data.DataTable();
                objDT = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.Text,
                        "select sad_domain_server, sad_domain_name, " +
                "sad_domain_extension from sso_arcos_domains " +
                "where sad_id=@sad_id" + 
                " or sad_domain_name=@sad_domain_name",
                new SqlParameter[]
                {
                    new SqlParameter("@sad_id", GetInt32Value(pValue)),
                    new SqlParameter("@sad_domain_name", (object)pValue ?? "")
                }).Tables[0];

                if (objDT != null)
                {
                    string[] strArr = objDT.Rows[0]["sad_domain_server"].ToString().Split('~');
                    objDomain = new string[strArr.Length];
                    for (Int32 i = 0; i <= strArr.Length - 1; i++)
                    {
                        objDomain[i] = "LDAP://" + strArr[i] + "/DC=" + objDT.Rows[0]["sad_domain_name"]
                            + ",DC=" + objDT.Rows[0]["sad_domain_extension"] ?? "";
                    }
                }
                else
                    objDomain = null;

                return objDomain;

            }

            catch (Exception ex)
            {
                // Errors are shown in a message box and the current objDomain is returned, which
                // is null if the failure came before the array was created.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return objDomain;
            }
        }
        #endregion

        #region Generate Digits
        /// <summary>
        /// Generate Random Digits with space. No of digits will be as Defined in param.
        /// Example:
        /// 3 4 8 4
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static string GenerateRandomDigits(int pValue)
        {
            String pAutoGeneratedPassword = "";
            try
            {
                // One RandomNumberGenerator is created for the whole call and disposed at the end.
                // Each digit is followed by a space, so pValue 4 gives something like "3 4 8 4 "
                // with a trailing space, and pValue 0 or less gives an empty string.
                using (RandomNumberGenerator objRandom = RandomNumberGenerator.Create())
                {
                    for (int i = 1; i <= pValue; i++)
                    {
                        pAutoGeneratedPassword = pAutoGeneratedPassword + GetRandomDigit(objRandom) + " ";
                    }
                }
            }
            catch (Exception ex)
            {
                // An error is shown in a message box and the digits built so far are returned.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return pAutoGeneratedPassword;
        }

        /// <summary>
        /// Generate Random Digits without space. No of digits will be as Defined in param.
        /// Example:
        /// 3844
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static string GenerateRandomDigitsWitoutSpace(int pValue)
        {
            String pAutoGeneratedPassword = "";
            try
            {
                // Runs the same loop as GenerateRandomDigits without the separator, so pValue 4
                // gives a four-character string such as "3844".
                using (RandomNumberGenerator objRandom = RandomNumberGenerator.Create())
                {
                    for (int i = 1; i <= pValue; i++)
                    {
                        pAutoGeneratedPassword = pAutoGeneratedPassword + GetRandomDigit(objRandom) ?? "";
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the return value is replaced with error text starting "Error!
                // GenerateRandomDigitsWitoutSpace-->", so in that case the result is not digits
                // only.
                pAutoGeneratedPassword = @"Error! GenerateRandomDigitsWitoutSpace-->" + ex.Message.ToString();
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return pAutoGeneratedPassword;
        }

        /// <summary>
        /// Returns a uniformly distributed digit from 1 to 8.
        /// </summary>
        private static int GetRandomDigit(RandomNumberGenerator objRandom)
        {
            // Draws one byte at a time and rejects 248 to 255. The accepted range 0..247 then
            // holds 248 values, exactly 31 for each remainder modulo 8, which keeps the eight
            // outcomes equally likely. A byte of 13 gives 1 + 13 % 8 = 6, while a byte of 250 is
            // discarded and redrawn. Results are always in 1..8, never 0 or 9.
            byte[] buffer = new byte[1];
            do
            {
                objRandom.GetBytes(buffer);
            } while (buffer[0] >= 248);
            return 1 + buffer[0] % 8;
        }

        #endregion

        #region "SendViewPasswordMail"
        /// <summary>
        /// Queues a view-password mail through usp_GetOrSetUserMailBox with the "insert_mail_inbox"
        /// action. Slots 2 to 8 and 13 to 15 come from the mail box object and slot 12 is fixed at
        /// 1; slots 1 and 9 to 11 keep whatever the builder set. It returns 1 on success, and
        /// failures are rethrown, so no other value is ever returned.
        /// </summary>
        public static int SendViewPasswordMail(global::EvdaNia.ARCOSMailBox
           objARCOSMailBox)
        {

            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetUserMailBox();
                
                param[0].Value = "insert_mail_inbox";

                param[2].Value = objARCOSMailBox.UserID_MailTo;
                param[3].Value = objARCOSMailBox.UserID_MailFrom;
                param[4].Value = objARCOSMailBox.StatusID;
                param[5].Value = objARCOSMailBox.PriorityID;
                param[6].Value = objARCOSMailBox.IsSucure;
                param[7].Value = objARCOSMailBox.Subject;
                param[8].Value = objARCOSMailBox.Body;

                param[12].Value = 1;
                param[13].Value = objARCOSMailBox.Details;
                param[14].Value = objARCOSMailBox.UserID_SendNotifiactionTo;
                // Slot 15 carries the view-password ID; the SSH key variant below uses slot 16
                // instead.
                param[15].Value = objARCOSMailBox.strViewPasswordID;
                
                
                SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure,
                                     "usp_GetOrSetUserMailBox", param);


                return 1;
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Performs the same mail insert as SendViewPasswordMail, but with the
        /// "insert_mail_inbox_Sshkey" action. Slot 15 is left alone and slot 16 gets "SSHKEY-" plus
        /// Freefield1, so a Freefield1 of "57" is sent as "SSHKEY-57".
        /// </summary>
        public static int SendViewSSHKeyMail(global::EvdaNia.ARCOSMailBox
           objARCOSMailBox)
        {

            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetUserMailBox();

                param[0].Value = "insert_mail_inbox_Sshkey";

                param[2].Value = objARCOSMailBox.UserID_MailTo;
                param[3].Value = objARCOSMailBox.UserID_MailFrom;
                param[4].Value = objARCOSMailBox.StatusID;
                param[5].Value = objARCOSMailBox.PriorityID;
                param[6].Value = objARCOSMailBox.IsSucure;
                param[7].Value = objARCOSMailBox.Subject;
                param[8].Value = objARCOSMailBox.Body;

                param[12].Value = 1;
                param[13].Value = objARCOSMailBox.Details;
                param[14].Value = objARCOSMailBox.UserID_SendNotifiactionTo;
                param[16].Value = "SSHKEY-" + objARCOSMailBox.Freefield1;


                SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure,
                                     "usp_GetOrSetUserMailBox", param);


                return 1;
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }
        
        #endregion

        /// <summary>
        /// Runs usp_SearchUsers with the action name in slot 0 and the three free parameters in
        /// slots 2, 3 and 4; slot 1 is not set here.
        /// </summary>
        public static DataTable GetUserList(string ActionType, string Param1, string Param2, string Param3)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchUsers();
                param[0].Value = ActionType;
                param[2].Value = Param1;
                param[3].Value = Param2;
                param[4].Value = Param3;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure,
                            "usp_SearchUsers", param).Tables[0];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the domain server rows through GetSelectData, setting nothing but the
        /// ActionType.
        /// </summary>
        public static DataTable GetDomainServers()
        {
            try
            {

                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetDomainServers";
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Same shape as GetDomainServers, returning the protocol list.
        /// </summary>
        public static DataTable GetDomainProtocols()
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetDomainProtocols";
                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static DataTable GetDualFactorTypeMaster()
        {
            try
            {
                // Shortcut for the active-only list, passing true to the overload below.
                return GetDualFactorTypeMaster(true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static DataTable GetDualFactorTypeMaster(bool pActive)
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "GetDualFactorTypeMaster";

                // When pActive is false, sad_isactive is left unset on the parameter object, so
                // this method sends no active flag.
                if (pActive)
                {
                    objParam.sad_isactive = 1;
                }

                DataTable objDT = GetSelectData(objParam);
                return objDT;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static DataTable GetBioMetricDevice()
        {
            try
            {
                // Goes directly through ReturnDataTable and usp_GetSelectData, passing only the
                // action name in slot 0, instead of building the parameter object that
                // GetSelectData takes.
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetSelectData();
                param[0].Value = "GetBioMetricDeviceName";
                DataTable dt = ReturnDataTable(CommandType.StoredProcedure, "usp_GetSelectData", param);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static DataTable ActiveBiometricFingerPrintDevice(string UserID)
        {
            try
            {
                // Reads one user's biometric device details via usp_ModifyData with a read action.
                // The bare throw rethrows with the original stack trace.
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_ModifyData();
                param[0].Value = "GetUserWiseBioMetricDeviceDetails";
                param[1].Value = UserID;
                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure,
                            "usp_ModifyData", param).Tables[0];

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Returns Domain Server Entity object
        /// </summary>
        /// <param name="pDataRow"></param>
        /// <returns></returns>
        public static global::EvdaNia.DomainServers GetDomainServers_EntityObject(DataRow pDataRow)
        {
            global::EvdaNia.DomainServers objDomainServers = new global::EvdaNia.DomainServers();
            try
            {

                // Copies the domain server row into a DomainServers object. Text columns are taken
                // as stored except the audit user names, which are decrypted, and the record is
                // marked NotChanged.
                objDomainServers.DomainServer = pDataRow["sad_domain_server"].ToString();
                objDomainServers.DomainName = pDataRow["sad_domain_name"].ToString();
                objDomainServers.DomainExtension = pDataRow["sad_domain_extension"].ToString();
                objDomainServers.FreeField1 = pDataRow["sad_freefield1"].ToString();
                objDomainServers.FreeField3 = pDataRow["sad_freefield3"].ToString();
                objDomainServers.CommonDetails.IsActive = GetBooleanValue(pDataRow["sad_isenabled"].ToString());
                objDomainServers.CommonDetails.GetRecordStatus = global::EvdaNia.RecordStatus.NotChanged;
                objDomainServers.CommonDetails.ID = GetInt32Value(pDataRow["sad_id"].ToString());
                objDomainServers.CommonDetails.CreatedBy = DecryptText(pDataRow["sad_created_by"].ToString());
                objDomainServers.CommonDetails.ModifiedBy = DecryptText(pDataRow["sad_modified_by"].ToString());
                objDomainServers.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["sad_created_on"].ToString());
                objDomainServers.CommonDetails.ModifiedOn = ConvertToDateTime(pDataRow["sad_modified_on"].ToString());

                objDomainServers.Protocol = GetInt32Value(pDataRow["sad_protocol_type"].ToString());
                objDomainServers.ProtocolPort = pDataRow["sad_protocol_port"].ToString();
                objDomainServers.IsProtocolStringActive = GetBooleanValue(pDataRow["sad_protocol_string_isactive"].ToString());
                objDomainServers.ProtocolString = pDataRow["sad_protocol_string"].ToString();

                // sad_freefield2 holds an AccountType number, which is turned into its label.
                // Login, Privilege and All each get a text, and any other number gives an empty
                // string.
                if (GetInt32Value(pDataRow["sad_freefield2"].ToString()) == (Int32)ARCOSCommonFunctions.AccountType.Login)
                {
                    objDomainServers.FreeField2 = "Login Account";

                }
                else if (GetInt32Value(pDataRow["sad_freefield2"].ToString()) == (Int32)ARCOSCommonFunctions.AccountType.Privilege)
                {
                    objDomainServers.FreeField2 = "Privilege Account";

                }

                else if (GetInt32Value(pDataRow["sad_freefield2"].ToString()) == (Int32)ARCOSCommonFunctions.AccountType.All)
                {
                    objDomainServers.FreeField2 = "All";
                }
                else
                {
                    objDomainServers.FreeField2 = "";
                }
                return objDomainServers;
            }
            catch
            {
                // Any exception while mapping, such as a column missing from the row, makes the
                // method return null instead of throwing.
                objDomainServers = null;
                return objDomainServers;
            }
            finally
            {
                // This runs after the return value has already been taken, so clearing the local
                // does not change what the caller receives.
                objDomainServers = null;
            }
        }

        /// <summary>
        /// Reports whether a domain with this name already exists, sending the ID alongside the
        /// name. A count above zero in the first cell means true. Any exception, including an ID
        /// that is not an integer or an empty result, also returns true, so a failed check is
        /// treated as a duplicate.
        /// </summary>
        public static bool IsDomainServerAllreadyAvailable(String DomainName, String ID)
        {
            try
            {

                global::EvdaNia.ARCOSCommonSelectParameter objParam = new global::EvdaNia.ARCOSCommonSelectParameter();
                objParam.ActionType = "IsDomainServerAllreadyAvailable";
                objParam.sad_domain_name = DomainName;
                objParam.sad_id = Convert.ToInt32(ID);
                DataTable objDT = GetSelectData(objParam);
                if (GetInt32Value(objDT.Rows[0][0].ToString()) > 0) return true;
                else return false;

            }
            catch
            {
                return true;
            }

        }
    }
}
