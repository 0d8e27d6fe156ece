/*
 * Reads and writes password-request workflow rules and their approvers through two stored
 * procedures: usp_GetORSetARCOSPRAWFM for rules and usp_GetOrSetARCOSConfigApprovalDetails for
 * approvers. Each call builds a fresh positional parameter array from a factory method, fills only
 * the slots its action needs by index, and passes the array to CommonFunctionsDB.ReturnDataTable.
 * Rule rows are mapped into ARCOSPRAWFM entities, and each mapping runs a second query that
 * attaches that rule's approver rows. The static SelectedLOBID is shared state that is copied into
 * @LOBID every time the rule array is built, so it must be set before any rule call. WeekDayActive
 * separately reads a comma-separated list of day flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
    /// <summary>
    /// Holds no instance state. The public static fields are mutable and process-wide, so a value
    /// written by one caller is seen by every later call from any caller.
    /// </summary>
    public static class PasswordRequestOverridingWorkflow
    {
        #region Public Variables

        public static string SelectedLOBID = "0";
        //Work Flow Message
        public static string WorkflowMessage = "Performed Transaction Added In Workflow. Will Get Complete Once Approved.";
        /// <summary>
        /// Text only. The methods here neither read nor set these messages, so changing them
        /// affects only whatever displays them.
        /// </summary>
        public static string WorkflowErrorMessage = "Performed Transaction Is Already In Workflow.";
        public static string WorkflowMessageTitle = "SELLERIX PAM Workflow";

        #endregion

        #region Functions

        private static SqlParameter[] GetSqlParameter_usp_GetORSetARCOSPRAWFM()
        {
            try
            {
                // Parameters a caller leaves without a Value carry none, so for those the
                // procedure's own defaults apply.
                SqlParameter[] param = { new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                                        new SqlParameter("@wfc_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_description",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_sls_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_usr_group_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_srv_group_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approval_levels",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_is_sporw",SqlDbType.Bit),
                                        new SqlParameter("@wfc_is_sentr",SqlDbType.Bit),
                                        new SqlParameter("@wfc_isactive",SqlDbType.Bit),
                                        new SqlParameter("@wfc_is_specific_time",SqlDbType.Bit),
                                        new SqlParameter("@wfc_specific_time_from",SqlDbType.DateTime),
                                        new SqlParameter("@wfc_specific_time_to",SqlDbType.DateTime),
                                        new SqlParameter("@wfc_days",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_is_specific_ipaddress",SqlDbType.Bit),
                                        new SqlParameter("@wfc_specific_ipaddress",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_is_specific_accountid",SqlDbType.Bit),
                                        new SqlParameter("@wfc_specific_accountid",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_is_specific_userid",SqlDbType.Bit),
                                        new SqlParameter("@wfc_specific_userid",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_approver_l1_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l1_user",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_approver_l1_mode",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l2_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l2_user",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_approver_l2_mode",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l3_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l3_user",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_approver_l3_mode",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l4_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l4_user",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_approver_l4_mode",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l5_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_approver_l5_user",SqlDbType.VarChar,255),
                                        new SqlParameter("@wfc_approver_l5_mode",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_urt_id",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield2",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield3",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield4",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield5",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield6",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield7",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfc_freefield8",SqlDbType.VarChar,1000),
                                        new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                                        new SqlParameter("@Output",SqlDbType.VarChar,1000),
                                        new SqlParameter("@LOBID",SqlDbType.BigInt),
                                        new SqlParameter("@wfc_isactive_adhoc",SqlDbType.Bit) };
                // Length - 3 is index 44, @Output. Adding a parameter at the end moves this offset
                // onto the wrong entry.
                param[param.Length - 3].Direction = ParameterDirection.Output;
                // Length - 2 is index 45, @LOBID. It is filled from the shared SelectedLOBID, not
                // from any argument, so every overload sends the current selection.
                param[param.Length - 2].Value = SelectedLOBID;

                return param;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public static DataTable GetARCOSPRAWFM(string pActionType, string pValue, string userid = "")
        {
            try
            {
                // A fresh array per call, so assigning indices here never affects another request.
                SqlParameter[] param = GetSqlParameter_usp_GetORSetARCOSPRAWFM();
                param[0].Value = pActionType;
                // pValue is a string on a BigInt parameter. For example, "15" is sent as 15 when
                // the command runs, and a non-numeric string fails at execution.
                param[1].Value = pValue;

                // For this action the user id travels in @wfc_freefield2 (index 36), not in the
                // user-id parameter. The procedure is expected to read it from there.
                if (pActionType == "DuplicateServiceRequest")
                {
                    // The match on the action name is an exact, case-sensitive string comparison.
                    // For example, GetARCOSPRAWFM("DuplicateServiceRequest", "15", "42") sends
                    // @wfc_id 15 and @wfc_freefield2 "42". Any other action leaves @wfc_freefield2
                    // without a value, even when userid is given.
                    param[36].Value = userid;
                }
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSPRAWFM", param);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Runs a lookup filtered by the rule's group, IP, account, user and request-type values.
        /// It does not send the rule's id, flags or approvers.
        /// </summary>
        public static DataTable GetARCOSPRAWFM(string pActionType, EvdaNia.ARCOSPRAWFM pValue)
        {
            try
            {
                // Only the filter values are filled. Indices 1, 2 and 6 to 14 keep no value, so
                // the procedure applies its own defaults for them.
                SqlParameter[] param = GetSqlParameter_usp_GetORSetARCOSPRAWFM();
                param[0].Value = pActionType;
                // Index 3 is @wfc_sls_id from the entity. It is separate from @LOBID at index 45,
                // which still comes from SelectedLOBID.
                param[3].Value = pValue.LOBID;
                param[4].Value = pValue.UserGroupID;
                param[5].Value = pValue.ServiceGroupID;
                // IP, account and user filters are sent without their matching Is* flags at
                // indices 14, 16 and 18. The procedure therefore sees only the values, never
                // whether the rule restricts on them.
                param[15].Value = pValue.SpecificIPAddress;
                param[17].Value = pValue.SpecificAccountID;
                param[19].Value = pValue.SpecificUserID;
                param[35].Value = pValue.UserRequestTypeID;
                // Index 40 is @wfc_freefield6. It is filled for every action, not just the special
                // case below.
                param[40].Value = pValue.FreeField6;

                // This action reuses slots. FreeField5 goes into @wfc_id, and FreeField2-4 go into
                // their matching free-field parameters, so the entity must carry them already
                // filled.
                if (pActionType == "AutoRejectExpiredRequests")
                {
                    // FreeField5 is text placed on the BigInt @wfc_id, so it must hold a number
                    // for this action, or execution fails.
                    param[1].Value = pValue.FreeField5;
                    param[36].Value = pValue.FreeField2;
                    param[37].Value = pValue.FreeField3;
                    param[38].Value = pValue.FreeField4;
                }

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSPRAWFM", param);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public static DataTable GetARCOSPRAWFM(string pActionType, string pLOBID, SqlConnection pSqlConnection, string TransID = "")
        {
            try
            {
                SqlParameter[] param = GetSqlParameter_usp_GetORSetARCOSPRAWFM();
                param[0].Value = pActionType;
                // pLOBID fills index 3 while @LOBID at index 45 still comes from SelectedLOBID.
                // The procedure can therefore receive two different LOB values in one call.
                param[3].Value = pLOBID;
                param[36].Value = TransID;
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSPRAWFM", param);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Inserts or updates a full rule, with every column mapped positionally. The procedure
        /// must return at least one row; the first cell of the first row is parsed as the int
        /// result. An empty result table throws at Rows[0].
        /// </summary>
        public static int SetARCOSPRAWFM(string pActionType, EvdaNia.ARCOSPRAWFM pValue, string OperationBy)
        {
            try
            {
                // Every input slot except @LOBID is set from the entity or the OperationBy
                // argument. The entity's values therefore replace the procedure's defaults for all
                // of them, including empty strings.
                SqlParameter[] param = GetSqlParameter_usp_GetORSetARCOSPRAWFM();
                param[0].Value = pActionType;
                // ID goes to @wfc_id at index 1, the same slot the string overload uses for its
                // lookup value.
                param[1].Value = pValue.ID;
                param[2].Value = pValue.Description;
                param[3].Value = pValue.LOBID;
                param[4].Value = pValue.UserGroupID;
                param[5].Value = pValue.ServiceGroupID;
                // ApprovalLevels is sent as its own number. Nothing here checks it against how
                // many of the five approver triples below are filled.
                param[6].Value = pValue.ApprovalLevels;
                // Booleans go through GetBitValue because the Bit parameters are filled from bool
                // entity flags.
                param[7].Value = CommonFunctionsUtils.GetBitValue(pValue.IsShowPasswordOnRequestWindow);
                param[8].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSendEmailNotificationsToRequester);
                param[9].Value = CommonFunctionsUtils.GetBitValue(pValue.IsActive);
                param[10].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificTime);
                // The time window is written even when IsSpecificTime is false, so the stored
                // from/to values always follow the entity.
                param[11].Value = pValue.SpecificTimeFrom;
                param[12].Value = pValue.SpecificTimeTo;
                param[13].Value = pValue.SpecificTimeDays;
                param[14].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificIPAddress);
                param[15].Value = pValue.SpecificIPAddress;
                param[16].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificAccountID);
                param[17].Value = pValue.SpecificAccountID;
                param[18].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificUserID);
                param[19].Value = pValue.SpecificUserID;
                // Approvers occupy indices 20 to 34 as five triples of id, user and mode, one per
                // level. For example, level 3 is at 26, 27 and 28. GetARCOSPRAWFM_EntityObject
                // reads the same triples back from the wfc_approver_lN_ columns.
                param[20].Value = pValue.Approver1ID;
                param[21].Value = pValue.Approver1User;
                param[22].Value = pValue.Approver1Mode;
                param[23].Value = pValue.Approver2ID;
                param[24].Value = pValue.Approver2User;
                param[25].Value = pValue.Approver2Mode;
                param[26].Value = pValue.Approver3ID;
                param[27].Value = pValue.Approver3User;
                param[28].Value = pValue.Approver3Mode;
                param[29].Value = pValue.Approver4ID;
                param[30].Value = pValue.Approver4User;
                param[31].Value = pValue.Approver4Mode;
                param[32].Value = pValue.Approver5ID;
                param[33].Value = pValue.Approver5User;
                param[34].Value = pValue.Approver5Mode;
                // UserRequestTypeID is text on a VarChar(1000) parameter, and it is mapped back as
                // text.
                param[35].Value = pValue.UserRequestTypeID;
                // Free fields run from 2 to 8 at indices 36 to 42. No first free-field parameter
                // is declared, so the entity's numbering starts at 2 to match.
                param[36].Value = pValue.FreeField2;
                param[37].Value = pValue.FreeField3;
                param[38].Value = pValue.FreeField4;
                param[39].Value = pValue.FreeField5;
                param[40].Value = pValue.FreeField6;
                param[41].Value = pValue.FreeField7;
                param[42].Value = pValue.FreeField8;
                // OperationBy comes from the caller, not the entity, and fills index 43, just
                // before @Output.
                param[43].Value = OperationBy;
                // Index 46 is @wfc_isactive_adhoc, the last entry. It must stay in step with the
                // declaration order above.
                param[46].Value = pValue.IsActiveAdhoc;
                // The result is taken from the first cell of the returned table, not from the
                // @Output parameter. The cell's text is turned into an int by GetInt32Value. A
                // DBNull cell reaches that helper as "", because DBNull.ToString returns an empty
                // string.
                return CommonFunctionsUtils.GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSPRAWFM", param).Rows[0][0].ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Maps one usp_GetORSetARCOSPRAWFM result row into an entity. Every column named here must
        /// be present in the row, or the indexer throws. After mapping, approvers are loaded with
        /// one extra database call per row.
        /// </summary>
        public static EvdaNia.ARCOSPRAWFM GetARCOSPRAWFM_EntityObject(DataRow pDataRow)
        {
            try
            {
                EvdaNia.ARCOSPRAWFM objprotocolconfiguration = new EvdaNia.ARCOSPRAWFM();
                // Every numeric and boolean column is first turned into text with ToString and
                // then converted by a helper. A database NULL therefore reaches the helper as "",
                // and what it becomes depends on that helper.
                objprotocolconfiguration.ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_id"].ToString());
                // Text columns are copied as strings, so a NULL column becomes "" on the entity
                // rather than null.
                objprotocolconfiguration.Description = (pDataRow["wfc_description"].ToString());
                objprotocolconfiguration.LOBID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_sls_id"].ToString());
                objprotocolconfiguration.UserGroupID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_usr_group_id"].ToString());
                objprotocolconfiguration.ServiceGroupID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_srv_group_id"].ToString());
                objprotocolconfiguration.ApprovalLevels = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approval_levels"].ToString());
                objprotocolconfiguration.IsShowPasswordOnRequestWindow = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_is_sporw"].ToString());
                objprotocolconfiguration.IsSendEmailNotificationsToRequester = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_is_sentr"].ToString());
                objprotocolconfiguration.IsActive = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_isactive"].ToString());
                objprotocolconfiguration.IsSpecificTime = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_is_specific_time"].ToString());
                // A datetime column's ToString uses the current culture's date format, so
                // ConvertToDateTime must parse that same format for the value to survive the round
                // trip.
                objprotocolconfiguration.SpecificTimeFrom = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wfc_specific_time_from"].ToString());
                objprotocolconfiguration.SpecificTimeTo = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wfc_specific_time_to"].ToString());
                objprotocolconfiguration.SpecificTimeDays = (pDataRow["wfc_days"].ToString());
                objprotocolconfiguration.IsSpecificIPAddress = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_is_specific_ipaddress"].ToString());
                objprotocolconfiguration.SpecificIPAddress = (pDataRow["wfc_specific_ipaddress"].ToString());
                objprotocolconfiguration.IsSpecificAccountID = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_is_specific_accountid"].ToString());
                objprotocolconfiguration.SpecificAccountID = (pDataRow["wfc_specific_accountid"].ToString());
                objprotocolconfiguration.IsSpecificUserID = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_is_specific_userid"].ToString());
                objprotocolconfiguration.SpecificUserID = (pDataRow["wfc_specific_userid"].ToString());
                // These read back the id/user/mode triples that SetARCOSPRAWFM writes at indices
                // 20 to 34. The approver rows loaded below come from a different procedure.
                objprotocolconfiguration.Approver1ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l1_id"].ToString());
                objprotocolconfiguration.Approver1User = (pDataRow["wfc_approver_l1_user"].ToString());
                objprotocolconfiguration.Approver1Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l1_mode"].ToString());
                objprotocolconfiguration.Approver2ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l2_id"].ToString());
                objprotocolconfiguration.Approver2User = (pDataRow["wfc_approver_l2_user"].ToString());
                objprotocolconfiguration.Approver2Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l2_mode"].ToString());
                objprotocolconfiguration.Approver3ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l3_id"].ToString());
                objprotocolconfiguration.Approver3User = (pDataRow["wfc_approver_l3_user"].ToString());
                objprotocolconfiguration.Approver3Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l3_mode"].ToString());
                objprotocolconfiguration.Approver4ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l4_id"].ToString());
                objprotocolconfiguration.Approver4User = (pDataRow["wfc_approver_l4_user"].ToString());
                objprotocolconfiguration.Approver4Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l4_mode"].ToString());
                objprotocolconfiguration.Approver5ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l5_id"].ToString());
                objprotocolconfiguration.Approver5User = (pDataRow["wfc_approver_l5_user"].ToString());
                objprotocolconfiguration.Approver5Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wfc_approver_l5_mode"].ToString());
                objprotocolconfiguration.UserRequestTypeID = (pDataRow["wfc_urt_id"].ToString());

                // Only free fields 2 to 8 are read, matching the parameters SetARCOSPRAWFM sends.
                objprotocolconfiguration.FreeField2 = (pDataRow["wfc_freefield2"].ToString());
                objprotocolconfiguration.FreeField3 = (pDataRow["wfc_freefield3"].ToString());
                objprotocolconfiguration.FreeField4 = (pDataRow["wfc_freefield4"].ToString());
                objprotocolconfiguration.FreeField5 = (pDataRow["wfc_freefield5"].ToString());
                objprotocolconfiguration.FreeField6 = (pDataRow["wfc_freefield6"].ToString());
                objprotocolconfiguration.FreeField7 = (pDataRow["wfc_freefield7"].ToString());
                objprotocolconfiguration.FreeField8 = (pDataRow["wfc_freefield8"].ToString());
                // CommonDetails is used without being created here, so the entity must construct
                // it itself.
                objprotocolconfiguration.CommonDetails.CreatedBy = (pDataRow["wfc_created_by"].ToString());
                objprotocolconfiguration.CommonDetails.CreatedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wfc_created_on"].ToString());
                // The row must include wfc_isactive_adhoc as well as the audit columns above, or
                // the indexer throws before the approvers load.
                objprotocolconfiguration.IsActiveAdhoc = CommonFunctionsUtils.GetBooleanValue(pDataRow["wfc_isactive_adhoc"].ToString());
                // Loading approvers is isolated. Any error here is swallowed, so the rule is still
                // returned with whatever approvers were added before the error, possibly none.
                try
                {
                    EvdaNia.ARCOSApproverDetails objarcosapproverdetails = new EvdaNia.ARCOSApproverDetails();
                    // Action "select" with user id 0 asks for every approver of this rule id.
                    DataTable dt = GetARCOSConfigApproverDetails("select", objprotocolconfiguration.ID, 0);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each row is mapped by GetARCOSConfigApprovalDetails_EntityObject into a
                        // new instance, so the list entries are distinct objects in the order the
                        // procedure returned them.
                        objarcosapproverdetails = GetARCOSConfigApprovalDetails_EntityObject(dr);
                        // ApproverDetails is used without being created here. If the entity leaves
                        // it null, Add throws, and the empty catch turns that into a rule with no
                        // approvers.
                        objprotocolconfiguration.ApproverDetails.Add(objarcosapproverdetails);
                    }
                }
                catch (Exception)
                {
                }

                // The rule returns whether or not approver loading succeeded, so callers cannot
                // tell "no approvers configured" from "approver query failed".
                return objprotocolconfiguration;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Tells whether a weekday is allowed by a comma-separated list of booleans indexed by
        /// DayOfWeek (Sunday = 0). Example: "False,True,True,True,True,True,False" gives true for
        /// Monday (index 1) and false for Sunday. An empty string returns false. A null string
        /// throws. A list with fewer than seven entries throws for the missing days. Empty entries
        /// are dropped before indexing, so "True,,False" has only two entries. Entries must parse
        /// as True/False, or Convert.ToBoolean throws.
        /// </summary>
        public static bool WeekDayActive(string pSpecificTimeDays, DayOfWeek pDay)
        {
            // Reads pSpecificTimeDays.Length before anything else, which is why a null string
            // throws instead of returning false.
            if (pSpecificTimeDays.Length > 0)
            {
                // argument is 0=sunday, 1=monday,2=tue.... key by that index
                return Convert.ToBoolean(pSpecificTimeDays.ToString().Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[(int)pDay]);
            }
            else return false;
        }

        public static DataTable GetARCOSConfigApproverDetails(string pActionType, int pWorkflowID, int pUserID = 0)
        {
            try
            {
                // Unlike the rule array, this one has no @LOBID slot, so SelectedLOBID has no
                // effect on approver calls.
                SqlParameter[] param = GetSqlParameter_usp_GetOrSetApproverDetails();
                param[0].Value = pActionType;
                param[2].Value = pWorkflowID;
                param[5].Value = pUserID;

                // This is a separate procedure from the rule calls. Its rows must carry the wfcd_
                // columns that GetARCOSConfigApprovalDetails_EntityObject reads.
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetARCOSConfigApprovalDetails", param);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns a new 16-entry array (indices 0 to 15) on each call, with every parameter an
        /// input. It is public, unlike the rule factory, so code outside this class also depends on
        /// its positions: ActionType at 0, wfcd_wfc_id at 2, approval level at 4, approver id at 5
        /// and mode at 10.
        /// </summary>
        public static SqlParameter[] GetSqlParameter_usp_GetOrSetApproverDetails()
        {
            try
            {
                SqlParameter[] param = { new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                                        new SqlParameter("@wfcd_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfcd_wfc_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfcd_workflow_type",SqlDbType.BigInt),
                                        new SqlParameter("@wfcd_approval_level",SqlDbType.BigInt),
                                        new SqlParameter("@wfcd_approver_id",SqlDbType.BigInt),
                                        new SqlParameter("@wfcd_approver_user",SqlDbType.VarChar,500),
                                        new SqlParameter("@wfcd_approver_userDisplayName",SqlDbType.VarChar,500),
                                        new SqlParameter("@wfcd_approver_emailid",SqlDbType.VarChar,500),
                                        new SqlParameter("@wfcd_approver_mobile",SqlDbType.VarChar,500),
                                        new SqlParameter("@wfcd_approver_mode",SqlDbType.BigInt),
                                        new SqlParameter("@wfcd_freefield1",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfcd_freefield2",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfcd_freefield3",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfcd_freefield4",SqlDbType.VarChar,1000),
                                        new SqlParameter("@wfcd_freefield5",SqlDbType.VarChar,1000)};
                return param;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Maps one approver row. Every wfcd_ column read here must exist in the row.
        /// </summary>
        public static EvdaNia.ARCOSApproverDetails GetARCOSConfigApprovalDetails_EntityObject(DataRow pDataRow)
        {
            try
            {
                EvdaNia.ARCOSApproverDetails objarcosapproverdetails = new EvdaNia.ARCOSApproverDetails();

                // UserID comes from wfcd_approver_id, the column filled through index 5 of the
                // approver parameters.
                objarcosapproverdetails.UserID = CommonFunctionsUtils.GetInt32Value(pDataRow["wfcd_approver_id"].ToString());
                // The stored number is cast straight to ARCOSWorkFlowType without a range check,
                // so an unknown number yields an unnamed enum value rather than an error.
                objarcosapproverdetails.WorkflowType = (EvdaNia.ARCOSWorkFlowType)CommonFunctionsUtils.GetInt32Value(pDataRow["wfcd_workflow_type"].ToString());
                // Text columns become "" when NULL, since DBNull.ToString returns an empty string.
                objarcosapproverdetails.UserName = (pDataRow["wfcd_approver_user"].ToString());
                objarcosapproverdetails.UserDisplayName = (pDataRow["wfcd_approver_userDisplayName"].ToString());
                objarcosapproverdetails.Email = (pDataRow["wfcd_approver_emailid"].ToString());
                objarcosapproverdetails.Mobile = pDataRow["wfcd_approver_mobile"].ToString();
                objarcosapproverdetails.Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wfcd_approver_mode"].ToString());
                // ApprovalLevel holds the level number stored with the approver row, which
                // GetARCOSPRAWFM_EntityObject keeps in list order without sorting.
                objarcosapproverdetails.ApprovalLevel = CommonFunctionsUtils.GetInt32Value(pDataRow["wfcd_approval_level"].ToString());
                // Approver free fields run from 1 to 5, unlike the rule's free fields, which start
                // at 2.
                objarcosapproverdetails.FreeField1 = (pDataRow["wfcd_freefield1"].ToString());
                objarcosapproverdetails.FreeField2 = (pDataRow["wfcd_freefield2"].ToString());
                objarcosapproverdetails.FreeField3 = (pDataRow["wfcd_freefield3"].ToString());
                objarcosapproverdetails.FreeField4 = (pDataRow["wfcd_freefield4"].ToString());
                objarcosapproverdetails.FreeField5 = (pDataRow["wfcd_freefield5"].ToString());
                return objarcosapproverdetails;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion
    }
}
