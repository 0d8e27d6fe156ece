/*
 * Static helpers of the CommonFunctionsCM partial class read single configuration switches, fill
 * positional stored-procedure parameter arrays, map approval-workflow rows into entity objects,
 * convert 12-hour clock strings to hh.mm decimals and time spans, and fetch an API token over
 * HTTP. Database work goes through ReturnDataTable, ExecuteNonQuery or CGExecuteDataset, mostly
 * with arrays from objUSPSqlParameterMaster, whose slot indexes must match each array's layout.
 * The token path runs GetorSetAppSettings, SetValues, CreateRequest, ResponsePostdata and JSON
 * parsing in that order. Shared static state includes objMonitorPacket, SessionID, UserID and the
 * flags IsSSMorFWActive sets. Error handling differs: some methods rethrow, others return false,
 * "" or null, some after a dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using EvdaNia;
using LanvaLix;
using TalveRel;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;
using System.Web.UI;
using System.Text;
using System.Data.Common;
using System.Security.Cryptography;



namespace ZenriBex
{
    public static partial class CommonFunctionsCM
    {
        /// <summary>
        /// Stops the shared objMonitorPacket capture when one exists. It returns true also when
        /// there was nothing to stop, and false only when stopping throws, after the exception is
        /// written to the log file under the "MonitorPacket.StopMonitorPacket" tag.
        /// </summary>
        public static bool StopMonitorPacket(string pIPAddressToBeMonitor, string pPortToBeMonitor)
        {
            try
            {
                // The null check lets this run safely before any capture was ever started.
                if (objMonitorPacket != null)
                {
                    objMonitorPacket.StopMonitorPacket();
                }
                return true;
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.WriteARCOSLogInFile("MonitorPacket.StopMonitorPacket", ex);
                return false;
            }
        }

        /// <summary>
        /// Handler for objMonitorPacket's DataCaptured event: each captured packet is passed with
        /// its session ID to a ServerSessionLogger under the source name "MonitorPacket". Failures
        /// are logged and swallowed, so one bad packet never propagates back to whatever raised the
        /// event.
        /// </summary>
        private static void objMonitorPacket_DataCaptured(object sender, MonitorPacket.DataCapturedEventArgs e)
        {
            try
            {

              // A new logger is created for every event, so no logger state carries over between
              // packets.
              ServerSessionLogger objServerSessionLogger = new ServerSessionLogger();

              objServerSessionLogger.CommandSessionLog(e.PacketData, "MonitorPacket", e.SessionID);

            }
            catch (Exception ex)
            {
                 CommonFunctionsCM.WriteARCOSLogInFile("MonitorPacket.DataCaptured", ex);
            }
            finally
            {
                // A full garbage collection runs after every captured packet, whether logging
                // succeeded or failed, so its cost grows with the packet rate.
                GC.Collect();
            }
        }
        /// <summary>
        /// Generates the random digits.
        /// </summary>
        /// <param name="pValue">The value.</param>
        /// <returns></returns>
        public static string GenerateRandomDigits(int pValue)
        {
            // Builds pValue digits from a cryptographic random generator, each followed by a
            // space. A pValue of zero or less skips the loop and returns "".
            string strOutPutResult = "";
            try
            {

                // The generator is disposed by the using block; the single-byte buffer is reused
                // and refilled on each pass.
                using (RNGCryptoServiceProvider intOGenerateRandomValue = new RNGCryptoServiceProvider())
                {
                    byte[] randomByte = new byte[1];
                    for (int i = 1; i <= pValue; i++)
                    {
                        intOGenerateRandomValue.GetBytes(randomByte);
                        // Each digit is 1 plus a random byte modulo 8, so it lies between 1 and 8;
                        // a byte of 13 gives 1 + 5 = 6. For pValue 3 a result looks like "6 2 8 ",
                        // with a trailing space.
                        strOutPutResult = strOutPutResult + (1 + randomByte[0] % 8) + " ";
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure an error dialog is shown and whatever digits were built so far are
                // returned, possibly "".
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return strOutPutResult;
        }

        /// <summary>
        /// Gets the select data.
        /// </summary>
        /// <param name="commonSelectParameter">The common select parameter.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static DataTable GetSelectData(ARCOSCommonSelectParameter commonSelectParameter)
        {
            // Copies the 27 fields of commonSelectParameter into the array from
            // GetSqlParameter_usp_GetSelectData by position, so each index here must stay matched
            // to that array's parameter order; adding a field means changing both places. The
            // filled array is run as usp_GetSelectData and the resulting table is returned; any
            // exception is rethrown to the caller.
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetSelectData();
                sqlParameter[0].Value = commonSelectParameter.ActionType;
                sqlParameter[1].Value = commonSelectParameter.UserID;
                sqlParameter[2].Value = commonSelectParameter.ServerID;
                sqlParameter[3].Value = commonSelectParameter.ServerTypeID;
                sqlParameter[4].Value = commonSelectParameter.ServerGroupID;
                sqlParameter[5].Value = commonSelectParameter.ServerCommand;
                sqlParameter[6].Value = commonSelectParameter.UserTypes;
                sqlParameter[7].Value = commonSelectParameter.SearchData1;
                sqlParameter[8].Value = commonSelectParameter.SearchData2;
                sqlParameter[9].Value = commonSelectParameter.sad_id;
                sqlParameter[10].Value = commonSelectParameter.sad_domain_name;
                sqlParameter[11].Value = commonSelectParameter.sad_isactive;
                sqlParameter[12].Value = commonSelectParameter.pcc_pcm_id;
                sqlParameter[13].Value = commonSelectParameter.pIPAddress;
                sqlParameter[14].Value = commonSelectParameter.FromDate;
                sqlParameter[15].Value = commonSelectParameter.ToDate;
                sqlParameter[16].Value = commonSelectParameter.sph_id;
                sqlParameter[17].Value = commonSelectParameter.tbv_id;
                sqlParameter[18].Value = commonSelectParameter.tbv_value;
                sqlParameter[19].Value = commonSelectParameter.sws_connection_id;
                sqlParameter[20].Value = commonSelectParameter.UserName;
                sqlParameter[21].Value = commonSelectParameter.Wft_trans_id;
                sqlParameter[22].Value = commonSelectParameter.ProfileID;
                sqlParameter[23].Value = commonSelectParameter.SessionLogID;
                sqlParameter[24].Value = commonSelectParameter.OperationBy;
                sqlParameter[25].Value = commonSelectParameter.Output;
                sqlParameter[26].Value = commonSelectParameter.LOBID;
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetSelectData", sqlParameter);
            }
            catch (Exception ex)
            {
				throw ex;
            }
        }     

        /// <summary>
        /// ARCOSs the is debug logs enabled.
        /// </summary>
        /// <returns></returns>
        public static bool ARCOSIsDebugLogsEnabled()
        {
            // Reads configuration through GetARCOSConfig and converts the first row's
            // aps_defaultvalue with GetBooleanFrom1OR0. A missing row and any exception both give
            // false without showing anything, so a database fault silently reads as disabled.
            try
            {
                // Only the first row of the result decides the value; further rows are ignored.
                DataTable dt = GetARCOSConfig("", "162", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
		
		/// <summary>
		/// Unlike the boolean switches, hands back the raw aps_defaultvalue text of the first
		/// configuration row so the caller interprets it; "" stands for both a missing row and a
		/// failed lookup, which callers cannot tell apart.
		/// </summary>
		public static string ARCOSIsSwitchUserReasonPopupEnabled()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "166", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["aps_defaultvalue"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Writes one row through usp_insert_service_process_log with the session ID and two text
        /// values. It returns true once ExecuteNonQuery finishes and false on any exception, which
        /// is swallowed, so logging failures never break the calling flow.
        /// </summary>
        public static bool ServiceProcessLog(int SessionId, string UserDesc, string LogType)
        {
            try
            {
                 SqlParameter[] objSqlParam = new SqlParameter[3];
                objSqlParam[0] = new SqlParameter("@SessionId", SqlDbType.Int);
                objSqlParam[0].Value = Convert.ToInt32(SessionId);
                objSqlParam[1] = new SqlParameter("@UserDesc", SqlDbType.NVarChar);
                objSqlParam[1].Value = UserDesc;
                objSqlParam[2] = new SqlParameter("@LogType", SqlDbType.NVarChar);
                objSqlParam[2].Value = LogType;
                ExecuteNonQuery(CommandType.StoredProcedure, "usp_insert_service_process_log", objSqlParam);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same lookup-and-convert pattern as ARCOSIsDebugLogsEnabled, but a failed lookup is
        /// reported through ShowDatabaseError before returning false.
        /// </summary>
        public static bool IsEnabledSFTPForLatestCiphers()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "175", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Same lookup-and-convert pattern; a missing row gives false.
        /// </summary>
        public static bool IsEnabledComProSecureGatewayVersion()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "174", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                // Returning true here, unlike the false for a missing row, means a database fault
                // makes this switch read as enabled; callers cannot rely on false as the default
                // on errors.
                return true;
            }
        }

        /// <summary>
        /// Both a missing row and a failed lookup give false, the latter after ShowDatabaseError,
        /// so true is returned only when the stored value converts to true.
        /// </summary>
        public static bool AllowConnectionWithoutTSMonitorCommunication()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "195", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as the method above with the second argument "210"; only a
        /// stored value that GetBooleanFrom1OR0 accepts as true returns true.
        /// </summary>
        public static bool AllowTSMonitorChannelCreation()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "210", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return false;
            }
        }

        /// <summary>
        /// Determines whether [is com pro secure gateway server start] [the specified p value].
        /// </summary>
        /// <param name="pValue">The p value.</param>
        /// <returns>
        /// 	<c>true</c> if [is com pro secure gateway server start] [the specified p value]; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        public static ARCOSVPNDetails IsComProSecureGatewayServerStart(ARCOSVPNDetails pValue)
        {
            // Creates the LanvaLix form for the given VPN details, then copies its
            // IsSSHNetSecureGatewayStartedSilent value into pValue.IsConnected. The same pValue
            // instance is changed and returned, so callers holding it already see the result;
            // exceptions are rethrown.
            try
            {
                LanvaLix.frmLanvaLixV4 objfrmLanvaLixV4 = new LanvaLix.frmLanvaLixV4(pValue, "");
                // Application.DoEvents processes pending window messages on this thread before the
                // started flag is read, so messages queued while the form was constructed are
                // handled first.
                Application.DoEvents();
                pValue.IsConnected = objfrmLanvaLixV4.IsSSHNetSecureGatewayStartedSilent;
                // The form is kept on pValue so the caller owns it and it stays reachable after
                // this method returns.
                pValue.ARCOSVPNServerObject = objfrmLanvaLixV4;
                return pValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Strings to decimal.
        /// </summary>
        /// <param name="strValue">The STR value.</param>
        /// <returns></returns>
        public static decimal StringToDecimal(string strValue)
        {
            // Expects at least three space-separated tokens: the second an "h:mm" clock time, the
            // third "AM" or "PM"; a leading token such as a date is ignored. The result packs the
            // 24-hour hour before the point and the minute text after it, so "x 3:45 PM" gives
            // 15.45, not 15.75. Fewer tokens or a time without a colon throw, as there is no try
            // block here.
            string[] strArr;
            strArr = strValue.Split(' ');
            string[] strArrTime;
            // Only the hour and minute parts are used; a seconds part, as in "3:45:10", is
            // dropped.
            strArrTime = strArr[1].ToString().Split(':');
            // Only "PM" in exact upper case shifts the hour; 12 PM stays 12, and 12 AM is
            // changed to 0, so "12:15 AM" gives 0.15.
            if ((strArr[2] == "PM") && Convert.ToInt32(strArrTime[0].ToString()) != 12)
            {
                strArrTime[0] = Convert.ToString(Convert.ToInt32(strArrTime[0]) + 12);
            }
            else if ((strArr[2] == "AM") && Convert.ToInt32(strArrTime[0].ToString()) == 12)
            {
                strArrTime[0] = "0";
            }
            // The minute text is copied as is, so it needs two digits: "3:05 PM" gives 15.05 but
            // "3:5 PM" gives 15.5, the same as 3:50 PM. InvariantCulture keeps "." as the decimal
            // separator whatever the machine locale.
            return Convert.ToDecimal((strArrTime[0] + "." + strArrTime[1]), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Strings to timespan.
        /// </summary>
        /// <param name="strValue">The str value.</param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static TimeSpan StringToTimespan(string strValue)
        {
            TimeSpan value = new TimeSpan();
            // Parses a 12-hour clock string into a time of day. After splitting on ':', the second
            // part carries the minutes and the AM/PM marker, and its first two characters become
            // the minutes. Example: "3:45 PM" splits into "3" and "45 PM", the hour becomes 15,
            // and "15:45" parses to 15 hours 45 minutes.
            try
            {
                string[] strArrTime;
                strArrTime = strValue.Split(':');
                // Contains("PM") is case sensitive; 12 PM keeps hour 12, and 12 AM is changed to
                // hour 0, so it parses as 00:xx, midnight.
                if ((strArrTime[1].Contains("PM")) && Convert.ToInt32(strArrTime[0].ToString()) != 12)
                {
                    strArrTime[0] = Convert.ToString(Convert.ToInt32(strArrTime[0]) + 12);
                }
                else if ((strArrTime[1].Contains("AM")) && Convert.ToInt32(strArrTime[0].ToString()) == 12)
                {
                    strArrTime[0] = "00";
                }
                // With seconds, as in "3:45:10 PM", the marker sits in the third part, so no hour
                // shift happens and 03:45 results. A one-character minute with no space before the
                // marker, such as "3:5PM", yields "5P" and fails to parse.
                value = TimeSpan.Parse(strArrTime[0] + ":" + strArrTime[1].Substring(0, 2));
                return value;
            }
            catch (Exception ex)
            {
                // On any failure an error box is shown and the current time of day is returned, so
                // callers cannot tell a bad input from a real time.
                MessageBox.Show(ex.Message);
                return DateTime.Now.TimeOfDay; ;
            }
        }

        /// <summary>
        /// Timespans to decimal.
        /// </summary>
        /// <param name="ts">The ts.</param>
        /// <returns></returns>
        public static decimal TimespanToDecimal(TimeSpan ts)
        {
            // Produces the same hh.mm decimal shape as StringToDecimal from TimeSpan.ToString(),
            // whose default form is "hh:mm:ss": 15:45:00 becomes 15.45 and seconds are dropped.
            // Negative spans keep their sign, "-01:30:00" giving -1.30. A span of one day or more
            // prints as "d.hh:mm:ss", so the joined text holds two points and Convert.ToDecimal
            // throws.
            string[] strArrTime;
            strArrTime = ts.ToString().Split(':');
            return Convert.ToDecimal((strArrTime[0] + "." + strArrTime[1]), CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Generates the unique key code.
        /// </summary>
        /// <returns></returns>
        public static string GenerateUniqueKeyCode()
        {
            try
            {
                // Returns a new random GUID in its default text form, 36 characters of lowercase
                // hex digits and hyphens; no check is made against stored data.
                Guid guid = Guid.NewGuid();
                return guid.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills part of the array from GetSqlParameter_usp_Set_Requisition_for_CWA, leaving the
        /// other slots as that builder set them, and runs
        /// usp_GetORSet_Request_for_Critical_With_Approval. The class-level SessionID and UserID
        /// supply session and user, so they must be set before this is called; SessionID goes into
        /// both slot 1 and slot 14.
        /// </summary>
        public static int SetARCOSCWAWFM(string pActionType, ARCOSPRAWFM pValue, string Command, string transid)
        {
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_Set_Requisition_for_CWA();
                sqlParameter[0].Value = pActionType;
                sqlParameter[1].Value = SessionID;
                sqlParameter[2].Value = Command;
                sqlParameter[3].Value = pValue.Description;
                sqlParameter[4].Value = pValue.LOBID;
                sqlParameter[5].Value = pValue.IsActive;
                sqlParameter[6].Value = UserID;
                sqlParameter[7].Value = transid;
                sqlParameter[14].Value = SessionID;
                sqlParameter[15].Value = pValue.ID;
                // The returned ID is the first column of the first row, converted by
                // GetInt32Value; an empty result makes Rows[0] throw, and that exception is
                // rethrown to the caller.
                int SWFMID = GetInt32Value(ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSet_Request_for_Critical_With_Approval", sqlParameter).Rows[0][0].ToString());
                return SWFMID;
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Sends the approver fields of pValue, with the action type and transaction ID, in slots 0
        /// to 13 to usp_GetOrSetARCOSWorkflowApproverDetails and returns the first cell of the
        /// first row as an integer ID. As in SetARCOSCWAWFM, an empty result throws at Rows[0] and
        /// is rethrown.
        /// </summary>
        public static int SetARCOSWorkflowApproverDetails(string pActionType, string pTransactionID, ARCOSApproverDetails pValue)
        {
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkflowApproverDetails();
                sqlParameter[0].Value = pActionType;
                sqlParameter[1].Value = pTransactionID;
                sqlParameter[2].Value = pValue.WorkflowType;
                sqlParameter[3].Value = pValue.ApprovalLevel;
                sqlParameter[4].Value = pValue.UserID;
                sqlParameter[5].Value = pValue.UserName;
                sqlParameter[6].Value = pValue.Mode;
                sqlParameter[7].Value = pValue.Email;
                sqlParameter[8].Value = pValue.Mobile;
                sqlParameter[9].Value = pValue.FreeField1;
                sqlParameter[10].Value = pValue.FreeField2;
                sqlParameter[11].Value = pValue.FreeField3;
                sqlParameter[12].Value = pValue.FreeField4;
                sqlParameter[13].Value = pValue.FreeField5;

                int ForworlflowApproverId = GetInt32Value(ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetARCOSWorkflowApproverDetails", sqlParameter).Rows[0][0].ToString());
                return ForworlflowApproverId;
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Fetches workflow configuration rows for one line-of-business ID through CGExecuteDataset
        /// on a connection from GetSqlConnection. Only slots 0, 3 and 35 are set, and slot 35 is
        /// fixed at 4 on every call.
        /// </summary>
        public static DataTable GetARCOSPRAWFM(string pActionType, string pLOBID)
        {
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetARCOSPRAWFM();
                sqlParameter[0].Value = pActionType;
                sqlParameter[3].Value = pLOBID;
                sqlParameter[35].Value = 4;
                // Only the first table of the dataset is returned; if the procedure returns no
                // result set, Tables[0] throws and the exception is rethrown.
                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetARCOSPRAWFM", sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the approver rows for one workflow ID; pUserID is 0 when omitted.
        /// _GetARCOSPRAWFM_EntityObject calls this with "select" for each workflow it maps.
        /// </summary>
        public static DataTable GetARCOSConfigApproverDetails(string pActionType, int pWorkflowID, int pUserID = 0)
        {
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetApproverDetails();
                sqlParameter[0].Value = pActionType;
                sqlParameter[2].Value = pWorkflowID;
                sqlParameter[5].Value = pUserID;

                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetARCOSConfigApprovalDetails", sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reuses the parameter builder and stored procedure of SetARCOSCWAWFM, but fills the level
        /// and approver ID into slots 8 and 9 instead of the request fields, and returns the whole
        /// first result table rather than a single ID.
        /// </summary>
        public static DataTable Get_All_Pending_Requests(string pActionType, int level, string transid, int approverID)
        {
            try
            {
                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_Set_Requisition_for_CWA();
                sqlParameter[0].Value = pActionType;
                sqlParameter[7].Value = transid;
                sqlParameter[8].Value = level;
                sqlParameter[9].Value = approverID;

                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSet_Request_for_Critical_With_Approval", sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the ARCOS config approval details_ entity object.
        /// </summary>
        /// <param name="pDataRow">The p data row.</param>
        /// <returns></returns>
        public static ARCOSApproverDetails GetARCOSConfigApprovalDetails_EntityObject(DataRow pDataRow)
        {
            // Maps one approver row, with wfcd_ columns, into an ARCOSApproverDetails.
            // WorkflowType is always ARCOSWorkFlowType.CWA whatever the row holds. Numeric columns
            // go through GetInt32Value and text columns through ToString, so a DBNull becomes "";
            // a missing column throws and is rethrown.
            try
            {
                ARCOSApproverDetails pApprovalDetails = new ARCOSApproverDetails
                {
                    UserID = GetInt32Value(pDataRow["wfcd_approver_id"].ToString()),
                    WorkflowType = ARCOSWorkFlowType.CWA,
                    UserName = pDataRow["wfcd_approver_user"].ToString(),
                    UserDisplayName = pDataRow["wfcd_approver_userDisplayName"].ToString(),
                    Email = pDataRow["wfcd_approver_emailid"].ToString(),
                    Mobile = pDataRow["wfcd_approver_mobile"].ToString(),
                    Mode = GetInt32Value(pDataRow["wfcd_approver_mode"].ToString()),
                    ApprovalLevel = GetInt32Value(pDataRow["wfcd_approval_level"].ToString()),
                    FreeField1 = pDataRow["wfcd_freefield1"].ToString(),
                    FreeField2 = pDataRow["wfcd_freefield2"].ToString(),
                    FreeField3 = pDataRow["wfcd_freefield3"].ToString(),
                    FreeField4 = pDataRow["wfcd_freefield4"].ToString(),
                    FreeField5 = pDataRow["wfcd_freefield5"].ToString(),
                };
                return pApprovalDetails;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the ARCOSPRAWFM_ entity object.
        /// </summary>
        /// <param name="pDataRow">The p data row.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static ARCOSPRAWFM _GetARCOSPRAWFM_EntityObject(DataRow pDataRow)
        {
            // Maps one workflow configuration row, with wfc_ columns, into an ARCOSPRAWFM,
            // including five fixed approver-level slots, then loads that workflow's approver rows
            // into ApproverDetails. Mapping a list of workflows therefore runs one extra query per
            // row.
            try
            {
                ARCOSPRAWFM pValue = new ARCOSPRAWFM();
                pValue.ID = GetInt32Value(pDataRow["wfc_id"].ToString());
                pValue.Description = pDataRow["wfc_description"].ToString();
                pValue.LOBID = GetInt32Value(pDataRow["wfc_sls_id"].ToString());
                pValue.UserGroupID = GetInt32Value(pDataRow["wfc_usr_group_id"].ToString());
                pValue.ServiceGroupID = GetInt32Value(pDataRow["wfc_srv_group_id"].ToString());
                pValue.ApprovalLevels = GetInt32Value(pDataRow["wfc_approval_levels"].ToString());
                pValue.IsShowPasswordOnRequestWindow = GetBooleanValue(pDataRow["wfc_is_sporw"].ToString());
                pValue.IsSendEmailNotificationsToRequester = GetBooleanValue(pDataRow["wfc_is_sentr"].ToString());
                pValue.IsActive = GetBooleanValue(pDataRow["wfc_isactive"].ToString());
                pValue.IsSpecificTime = GetBooleanValue(pDataRow["wfc_is_specific_time"].ToString());
                // ConvertToDateTime receives the raw column text; a DBNull column arrives as "".
                pValue.SpecificTimeFrom = ConvertToDateTime(pDataRow["wfc_specific_time_from"].ToString());
                pValue.SpecificTimeTo = ConvertToDateTime(pDataRow["wfc_specific_time_to"].ToString());
                pValue.SpecificTimeDays = pDataRow["wfc_days"].ToString();
                pValue.IsSpecificIPAddress = GetBooleanValue(pDataRow["wfc_is_specific_ipaddress"].ToString());
                pValue.SpecificIPAddress = pDataRow["wfc_specific_ipaddress"].ToString();
                pValue.IsSpecificAccountID = GetBooleanValue(pDataRow["wfc_is_specific_accountid"].ToString());
                pValue.SpecificAccountID = pDataRow["wfc_specific_accountid"].ToString();
                pValue.IsSpecificUserID = GetBooleanValue(pDataRow["wfc_is_specific_userid"].ToString());
                pValue.SpecificUserID = pDataRow["wfc_specific_userid"].ToString();
                pValue.Approver1ID = GetInt32Value(pDataRow["wfc_approver_l1_id"].ToString());
                pValue.Approver1User = pDataRow["wfc_approver_l1_user"].ToString();
                pValue.Approver1Mode = GetInt32Value(pDataRow["wfc_approver_l1_mode"].ToString());
                pValue.Approver2ID = GetInt32Value(pDataRow["wfc_approver_l2_id"].ToString());
                pValue.Approver2User = pDataRow["wfc_approver_l2_user"].ToString();
                pValue.Approver2Mode = GetInt32Value(pDataRow["wfc_approver_l2_mode"].ToString());
                pValue.Approver3ID = GetInt32Value(pDataRow["wfc_approver_l3_id"].ToString());
                pValue.Approver3User = pDataRow["wfc_approver_l3_user"].ToString();
                pValue.Approver3Mode = GetInt32Value(pDataRow["wfc_approver_l3_mode"].ToString());
                pValue.Approver4ID = GetInt32Value(pDataRow["wfc_approver_l4_id"].ToString());
                pValue.Approver4User = pDataRow["wfc_approver_l4_user"].ToString();
                pValue.Approver4Mode = GetInt32Value(pDataRow["wfc_approver_l4_mode"].ToString());
                pValue.Approver5ID = GetInt32Value(pDataRow["wfc_approver_l5_id"].ToString());
                pValue.Approver5User = pDataRow["wfc_approver_l5_user"].ToString();
                pValue.Approver5Mode = GetInt32Value(pDataRow["wfc_approver_l5_mode"].ToString());
                pValue.UserRequestTypeID = pDataRow["wfc_urt_id"].ToString();
                pValue.FreeField2 = pDataRow["wfc_freefield2"].ToString();
                pValue.FreeField3 = pDataRow["wfc_freefield3"].ToString();
                pValue.FreeField4 = pDataRow["wfc_freefield4"].ToString();
                pValue.FreeField5 = pDataRow["wfc_freefield5"].ToString();
                pValue.FreeField6 = pDataRow["wfc_freefield6"].ToString();
                pValue.FreeField7 = pDataRow["wfc_freefield7"].ToString();
                pValue.FreeField8 = pDataRow["wfc_freefield8"].ToString();

                // Failures while loading approvers are swallowed so the workflow is still
                // returned; ApproverDetails may then hold none or only some of the approvers, with
                // no signal to the caller.
                try
                {
                    ARCOSApproverDetails pApprovalDetails = new ARCOSApproverDetails();

                    // The query uses pValue.ID read from wfc_id above, so that mapping must run
                    // before this loop.
                    foreach (DataRow Dr in GetARCOSConfigApproverDetails("select", pValue.ID).Rows)
                    {
                        pApprovalDetails = GetARCOSConfigApprovalDetails_EntityObject(Dr);
                        pValue.ApproverDetails.Add(pApprovalDetails);
                    }
                }
                catch (Exception) { }
                return pValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <param name="pDataRow"></param>
        /// <returns>ARCOSPRAWFM</returns>
        /// <exception cref="System.Exception"></exception>
        public static ARCOSPRAWFM GetARCOSPRAWFM_EntityObject(DataRow pDataRow)
        {
            // Public entry point that only delegates to _GetARCOSPRAWFM_EntityObject and rethrows
            // whatever it throws.
            try
            {
                return _GetARCOSPRAWFM_EntityObject(pDataRow);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets or sets the action types for sessions outside ARCOS.
        /// </summary>
        /// <param name="Actiontype">The actiontype.</param>
        /// <param name="ID">The id.</param>
        /// <param name="Action">The action.</param>
        /// <param name="IsActive">if set to <c>true</c> [is active].</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static DataTable GetOrSetActionTypesForSessionsOutsideARCOS(string Actiontype, long ID, string Action,
                                                    bool IsActive)
        {
            // Builds its array from a new USPSqlParameterMaster instance instead of the shared
            // objUSPSqlParameterMaster, fills the four slots in order and returns the first table
            // produced by usp_GetORSetActionTypeForSessionsOutsideARCOS; exceptions are rethrown.
            try
            {
                SqlParameter[] objSqlParam = new USPSqlParameterMaster().GetSqlParameter_usp_GetOrSetActionTypesForSessionsOutsideARCOS();
                objSqlParam[0].Value = Actiontype;
                objSqlParam[1].Value = ID;
                objSqlParam[2].Value = Action;
                objSqlParam[3].Value = IsActive;
                return CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetActionTypeForSessionsOutsideARCOS", objSqlParam).Tables[0];
                }
                catch (Exception ex)
                {
                    throw ex;
                }
        }

        public static DataTable GetorSetAppSettings(string ActionType, string AppCode)
        {
            // Only the action type and application code are sent, in slots 0 and 9. On any
            // exception the empty table created here is returned and the error is dropped, so
            // callers see a failed lookup as a result with no rows.
            DataTable dt = new DataTable();
            try
            {

                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetandSetAppSettings();
                sqlParameter[0].Value = ActionType;
                sqlParameter[9].Value = AppCode;
                dt = ReturnDataTable(CommandType.StoredProcedure, "usp_GetandSetAppSettings", sqlParameter);
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }

        /// <summary>
        /// Looks up profile flags for one server IP through usp_ApiProfileAccessControlManagement
        /// and stores them in the class-level fields IsSSMActive, IsFWActive, IsRedBox and
        /// VisualLogTime instead of returning them. When no row comes back, the fields keep the
        /// values from an earlier call, so callers sharing them may read stale values.
        /// </summary>
        public static void IsSSMorFWActive(string ServerIP)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlParameter[] sqlParameter = new SqlParameter[2];
                // Both parameters are VarChar of size 15, enough for a dotted IPv4 address, which
                // is at most 15 characters long.
                sqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 15);
                sqlParameter[0].Value = "GET_PSR_DATA";
                sqlParameter[1] = new SqlParameter("@IP", SqlDbType.VarChar, 15);
                sqlParameter[1].Value = ServerIP;

                dt = ReturnDataTable(CommandType.StoredProcedure, "usp_ApiProfileAccessControlManagement", sqlParameter);

                if (dt.Rows.Count > 0 && dt != null)
                {
                    IsSSMActive = GetBooleanValue(dt.Rows[0]["pda_ispsr"].ToString());
                    IsFWActive = GetBooleanValue(dt.Rows[0]["pda_isfilewatch"].ToString());
                    IsRedBox = GetBooleanValue(dt.Rows[0]["pda_psr_enablevisuallog"].ToString());
                    VisualLogTime = GetInt32Value(dt.Rows[0]["pda_psr_visuallogtime"].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A missing row gives false, but a failed lookup shows the database error and then returns
        /// true, so on database faults this switch reads as on.
        /// </summary>
        public static bool StopSSHOracleSqlplusAutologin()
        {
            try
            {
                DataTable dt = GetARCOSConfig("", "209", "1");
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Get SSH Key phrase 
        /// </summary>
        /// <param name="serviceid"></param>
        /// <returns></returns>

        public static bool GetSSHKey(string serviceid) 
        {
            // Reports only whether usp_SSHGetKeyphrase returns at least one row for the service;
            // the key itself is not returned. A serviceid that is not an integer makes
            // Convert.ToInt32 throw, and that, like any database error, is swallowed as false.
            try
            {
                SqlParameter[] sqlParameter = new SqlParameter[2];
                sqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                sqlParameter[0].Value = "GetSSHKey";
                sqlParameter[1] = new SqlParameter("@ssv_serviceid", SqlDbType.Int);
                sqlParameter[1].Value = Convert.ToInt32(serviceid);
                DataTable dtglk = ReturnDataTable(CommandType.StoredProcedure, "usp_SSHGetKeyphrase", sqlParameter );
                if (dtglk.Rows.Count > 0) { return true; }
                else { return false; }
            }
            catch (Exception ex)
            {

                return false ;
            }

        }

        /// <summary>
        /// Gets the app settings.
        /// </summary>
        /// <param name="objApp">The object application.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static DataTable GetorSetAppSettings(AppSettings objApp)
        {
            // Sends all eleven fields of objApp by position to usp_GetandSetAppSettings; slots 0
            // and 9 match the action type and application code of the two-argument overload.
            // Errors are swallowed the same way, returning the empty table created here.
            DataTable dt = new DataTable();
            try
            {

                SqlParameter[] sqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetandSetAppSettings();
                sqlParameter[0].Value = objApp.ActionType;
                sqlParameter[1].Value = objApp.ApplicationName;
                sqlParameter[2].Value = objApp.URL;
                sqlParameter[3].Value = objApp.UserName;
                sqlParameter[4].Value = objApp.id;
                sqlParameter[5].Value = objApp.IpAddress;
                sqlParameter[6].Value = objApp.Port1;
                sqlParameter[7].Value = objApp.Port2;
                sqlParameter[8].Value = objApp.IsSSL;
                sqlParameter[9].Value = objApp.AppCode;
                sqlParameter[10].Value = objApp.IsActive;
                dt = ReturnDataTable(CommandType.StoredProcedure, "usp_GetandSetAppSettings", sqlParameter);
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }

        /// <summary>
        /// Gets the API token.
        /// </summary>
        /// <returns></returns>
        public static string[] GetAPIToken(bool inputBlock = false)
        {
            // Reads the "APP001" application settings, posts the decrypted credentials as a
            // password grant, and returns a five-element array: access token, token type, expiry,
            // refresh token and the base URL used. Null is returned when no settings row exists or
            // any step throws.
            AppSettings appSettings = new AppSettings();
            string[] Tokendetails = new string[5];

            try
            {
                appSettings.ActionType = "selectid";
                appSettings.AppCode = "APP001";
                // An empty or failed settings lookup gives SetValues an empty table, so
                // pAppURLDetails is null and the method returns null without showing an error.
                APPURLDetails pAppURLDetails = SetValues(GetorSetAppSettings(appSettings));
                if (pAppURLDetails != null)
                {
                    // The username and password are each UTF-8 encoded and then Base64 encoded
                    // before going into the form body.
                    string postData = "username="+ Convert.ToBase64String(Encoding.UTF8.GetBytes(pAppURLDetails.Username)) + "&password="
                         +Convert.ToBase64String(Encoding.UTF8.GetBytes(pAppURLDetails.Password))+ "&grant_type=password";
                    // ResponsePostdata returns "Error : ..." text on HTTP failures; that text is
                    // not JSON, so JObject.Parse throws and the catch below turns it into null
                    // after showing the error.
                    JObject responseData = JObject.Parse(ResponsePostdata(CreateRequest(pAppURLDetails, postData)));
                    // Casting a SelectToken result to string yields null for a field missing from
                    // the response, so array entries can be null even on success.
                    Tokendetails[0] = (string)responseData.SelectToken("access_token");
                    Tokendetails[1] = (string)responseData.SelectToken("token_type");
                    Tokendetails[2] = (string)responseData.SelectToken("expires_in");
                    Tokendetails[3] = (string)responseData.SelectToken("refresh_token");
                    Tokendetails[4] = pAppURLDetails.URL;
                    if (Tokendetails.Length != 0 && Tokendetails != null)
                    {
                        return Tokendetails;
                    }
                    else { return null; }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // When inputBlock is set, BlockInput is called with false before the error is
                // shown and with true afterwards, bracketing the dialog between the two calls.
                if(inputBlock) BlockInput(false);
                ShowDatabaseError(ex);
                if(inputBlock) BlockInput(true);
                return null;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        private static APPURLDetails SetValues(DataTable dt)
        {
            // Returns null for an empty table; otherwise reads the first row only, passing the
            // stored UserName and Password through DecryptText. A missing column or an exception
            // from DecryptText is rethrown.
            APPURLDetails objtoken = null;

            if (dt.Rows.Count > 0)
            {
                objtoken = new APPURLDetails();
                try
                {
                    objtoken.URL = Convert.ToString(dt.Rows[0]["URL"]);
                    objtoken.Username = DecryptText(Convert.ToString(dt.Rows[0]["UserName"]));
                    objtoken.Password = DecryptText(Convert.ToString(dt.Rows[0]["Password"]));
                    objtoken.Port = Convert.ToString(dt.Rows[0]["Port"]);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            return objtoken;

        }
        /// <summary>
        /// Creates the request.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="PostData">The post data.</param>
        /// <returns></returns>
        public static HttpWebRequest CreateRequest(APPURLDetails obj, string PostData)
        {
            // Builds a form-encoded POST to the stored URL with "/sellerixToken" appended. The
            // body is written here through GetRequestStream, so the connection is opened inside
            // this method and the caller only needs to read the response; with an empty PostData
            // no body stream is opened.
            string newURI = null;
            HttpWebRequest request = null;
            // "/sellerixToken" is added straight to the stored URL, so that URL must not end with
            // a slash.
            newURI = obj.URL + "/sellerixToken";


            request = (HttpWebRequest)WebRequest.Create(newURI);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the string's character count, which equals the bytes written as
            // long as the body is plain ASCII, as Base64 text and the fixed field names are.
            request.ContentLength = PostData.Length;

            if (PostData != "")
            {
                using (Stream s = request.GetRequestStream())
                {
                    using (StreamWriter sw = new StreamWriter(s))
                    {
                        sw.Write(PostData);
                    }
                }
            }
            return request;
        }
        /// <summary>
        /// Responses the postdata.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public static string ResponsePostdata(HttpWebRequest request)
        {
            // Returns the response body text on success. A WebException is turned into a message
            // starting with "Error : " instead of being thrown: 400 becomes "Bad Request", and
            // other statuses, or a failure with no response object, carry the exception message.
            // Other exception types propagate.
            string message = string.Empty;
            try
            {
                using (var webResponse = (HttpWebResponse)request.GetResponse())
                {
                    using (var sr = webResponse.GetResponseStream())
                        message = new StreamReader(sr).ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // The error response is disposed by the using statement once its status is read.
                using (HttpWebResponse response = (HttpWebResponse)ex.Response)
                if (response != null)
                {
                    // A 401 without a WWW-Authenticate header sets no message, so the method
                    // returns "" in that case.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        if (response.GetResponseHeader("WWW-Authenticate") != null)
                        {
                            message = "Error : Authentication failed";
                        }
                    }
                    else if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        message = "Error : Bad Request";
                    }
                    else
                    {
                        message = "Error : " + ex.Message;
                    }
                }
                else
                {
                    message = "Error : " + ex.Message;
                }
            }

            return message;
        }

        /// <summary>
        /// GET  RDP Session ID and EDPID
        /// </summary>
        /// <param name="serviceid"></param>
        /// <returns></returns>

        public static string[] GetRDPSSessionDetails(string serviceid)
        {
            // Returns rsd_id and rsd_rdps_session_id, as text, from the first row
            // usp_GetORSetRDPSService returns for the service. Null means either no row or any
            // error, including a serviceid that is not an integer. The two entries match the
            // argument order of UpdateRDPSSessionDetails.
            string[] rdpss = new string[2];
            try
            {
                SqlParameter[] sqlParameter = new SqlParameter[2];
                sqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                sqlParameter[0].Value = "select_requester_id";
                sqlParameter[1] = new SqlParameter("@rsd_service_id", SqlDbType.Int);
                sqlParameter[1].Value = Convert.ToInt32(serviceid);
                DataTable DTRDPS = ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetRDPSService",  sqlParameter);

                
                if (DTRDPS.Rows.Count > 0) {
                    rdpss[0] = DTRDPS.Rows[0]["rsd_id"].ToString();
                    rdpss[1] = DTRDPS.Rows[0]["rsd_rdps_session_id"].ToString();
                }
                else
                {
                    return null;
                }
                return rdpss;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// UPDATE RDPS SESSION STATUS
        /// </summary>
        /// <param name="rdpsid"></param>
        /// <param name="rdpssessionid"></param>

        public static void UpdateRDPSSessionDetails(string rdpsid,string rdpssessionid)
        {
            // Sends both IDs to usp_GetORSetRDPSService with the update_session_status action. The
            // parameters are declared BigInt, but values go through Convert.ToInt32, so text above
            // Int32.MaxValue, such as "3000000000", throws OverflowException, which is rethrown to
            // the caller.
            try
            {
                SqlParameter[] sqlParameter = new SqlParameter[3];
                sqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                sqlParameter[0].Value = "update_session_status";                
                sqlParameter[1] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.BigInt);
                sqlParameter[1].Value = Convert.ToInt32(rdpssessionid);
                sqlParameter[2] = new SqlParameter("@rsd_id", SqlDbType.BigInt);
                sqlParameter[2].Value = Convert.ToInt32(rdpsid);
                ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetRDPSService", sqlParameter); 

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }


}
