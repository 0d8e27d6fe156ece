/*
 * Records, reads and replays approval-workflow transactions through stored procedures. It also
 * handles user security settings, configuration lookups, logging and direct data updates. A change
 * awaiting approval is turned into text by a *_WorkflowDetails builder via
 * GenerateARCOSWorkflowActionXML, and CreateARCOSWorkflow stores it with approvers copied from an
 * ARCOSWorkFlowMatrix. After approval, PerformWorkflowAction splits that text, rebuilds the
 * parameter array for the named procedure, runs it, copies some results back and records the
 * action status. Builders and replay must agree on each procedure's parameter order, and most
 * workflow-row calls share one 129-entry parameter layout whose LOB entry comes from the static
 * SelectedLOBID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvdaNia;
namespace TalveRel
{
    public static class ARCOSWorkflowFunctions
    {
        /// <summary>
        /// Shared formatter whose tag strings and MaxXMLFormatTags decide both how action text is
        /// written and how it is split back apart, so every parse in this class depends on the same
        /// instance values.
        /// </summary>
        private static ARCOSWorkflowActionXMLFormat objAWDXML = new ARCOSWorkflowActionXMLFormat();
        /// <summary>
        /// Scratch holder reused by PerformWorkflowAction and
        /// CreateUpdateEMailandMobileNoDetailsForUser; being static, one instance is shared by
        /// every caller in the process and keeps whatever the last of them stored.
        /// </summary>
        private static UserSecuritySettings objUSS = null;
        /// <summary>
        /// Scratch holder filled only by CreateUpdateEMailandMobileNoDetailsForUser before a mobile
        /// number is written; static, so one instance is shared across all callers.
        /// </summary>
        private static UserDualFactorOTP objUDFOTP = null;
        public static string SelectedLOBID = "0";
        public static string WorkflowMessage = "Performed Transaction Added In Workflow. Will Get Complete Once Approved.";
        public static string WorkflowErrorMessage = "Performed Transaction Is Already In Workflow.";
        public static string WorkflowMessageTitle = "SELLERIX PAM Workflow";
        public static string GeneratedTransactionID = "";

        public static DataTable GetTransLOB(string transId)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowLOBUserGroup();
                objSQLPara[0].Value = "selectLOBName";
                objSQLPara[1].Value = transId;
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetWorkflowLOBUserGroup", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (new Exception("At SetARCOSWorkflowDetails--" + Ex.Message.ToString()));
            }
        }
        public static DataTable GetRequesterAndUserDetails(string pActionType, string Trans_id)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = pActionType;
                objSQLPara[2].Value = Trans_id;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (new Exception("At SetARCOSWorkflowDetails--" + Ex.Message.ToString()));
            }
        }
        /// <summary>
        /// Same call as GetTransLOB but with the action "selectUserGroupName", so both lookups go
        /// through one procedure and differ only in the action text.
        /// </summary>
        public static DataTable GetTransUserGroup(string transId)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowLOBUserGroup();
                objSQLPara[0].Value = "selectUserGroupName";
                objSQLPara[1].Value = transId;
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetWorkflowLOBUserGroup", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (new Exception("At SetARCOSWorkflowDetails--" + Ex.Message.ToString()));
            }
        }
        private static SqlParameter[] GetSqlParameter_usp_GetORSetARCOSWorkflowLOBUserGroup()
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                    new SqlParameter("@wid_trans_id",SqlDbType.VarChar,100),
                    new SqlParameter("@wid_object_type_id",SqlDbType.BigInt),
                    new SqlParameter("@wid_object_id",SqlDbType.BigInt),
                    new SqlParameter("@wid_object_name",SqlDbType.VarChar,100),
                    new SqlParameter("@Output",SqlDbType.VarChar,1000)
                };
                // Length - 1 is index 5 in this six-entry set; appending a parameter after @Output
                // would move the output direction onto that new entry.
                objSQLPara[objSQLPara.Length - 1].Direction = ParameterDirection.Output;
                return objSQLPara;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private static SqlParameter[] GetSqlParameter_usp_GetORSetARCOSWorkflowDetails()
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,100),  // 0
                    new SqlParameter("@wft_id",SqlDbType.BigInt),           // 1
                    new SqlParameter("@wft_trans_id",SqlDbType.VarChar,255), // 2
                    new SqlParameter("@wft_aoo_id",SqlDbType.BigInt),       // 3
                    new SqlParameter("@wft_aot_id",SqlDbType.BigInt),       // 4
                    new SqlParameter("@wft_wfc_id",SqlDbType.BigInt),       // 5
                    new SqlParameter("@wft_approval_levels",SqlDbType.BigInt), // 6
                    new SqlParameter("@wft_trans_for_sls_id",SqlDbType.BigInt), // 7
                    new SqlParameter("@wft_trans_for_ssu_id",SqlDbType.BigInt), // 8
                    new SqlParameter("@wft_trans_for_usr_group_id",SqlDbType.BigInt), // 9
                    new SqlParameter("@wft_trans_for_ss_service_id",SqlDbType.BigInt), // 10
                    new SqlParameter("@wft_trans_for_srv_group_id",SqlDbType.BigInt), // 11
                    new SqlParameter("@wft_trans_details",SqlDbType.VarChar,5000), //12
                    new SqlParameter("@wft_trans_details1",SqlDbType.VarChar,5000), //13
                    new SqlParameter("@wft_trans_details2",SqlDbType.VarChar,5000), //14
                    new SqlParameter("@wft_trans_details3",SqlDbType.VarChar,5000), //15
                    new SqlParameter("@wft_trans_by_sul_id",SqlDbType.BigInt), // 16
                    new SqlParameter("@wft_trans_by_id",SqlDbType.BigInt), // 17
                    new SqlParameter("@wft_trans_by_user",SqlDbType.VarChar,500), // 18
                    new SqlParameter("@wft_approver_l1_id",SqlDbType.BigInt), // 19
                    new SqlParameter("@wft_approver_l1_mode",SqlDbType.BigInt), // 20
                    new SqlParameter("@wft_approver_l1_user",SqlDbType.VarChar,500), //21
                    new SqlParameter("@wft_approver_l1_email",SqlDbType.VarChar,50), //22
                    new SqlParameter("@wft_approver_l1_mobile",SqlDbType.VarChar,50), //23
                    new SqlParameter("@wft_approver_l1_notified",SqlDbType.Bit), //24
                    new SqlParameter("@wft_approver_l1_notified_last",SqlDbType.DateTime), //25
                    new SqlParameter("@wft_approver_l2_id",SqlDbType.BigInt), // 26
                    new SqlParameter("@wft_approver_l2_mode",SqlDbType.BigInt), // 27
                    new SqlParameter("@wft_approver_l2_user",SqlDbType.VarChar,500), //28
                    new SqlParameter("@wft_approver_l2_email",SqlDbType.VarChar,50), //29
                    new SqlParameter("@wft_approver_l2_mobile",SqlDbType.VarChar,50), //30
                    new SqlParameter("@wft_approver_l2_notified",SqlDbType.Bit), // 31
                    new SqlParameter("@wft_approver_l2_notified_last",SqlDbType.DateTime), //32
                    new SqlParameter("@wft_approver_l3_id",SqlDbType.BigInt), // 33
                    new SqlParameter("@wft_approver_l3_mode",SqlDbType.BigInt), // 34
                    new SqlParameter("@wft_approver_l3_user",SqlDbType.VarChar,500), //35
                    new SqlParameter("@wft_approver_l3_email",SqlDbType.VarChar,50), //36
                    new SqlParameter("@wft_approver_l3_mobile",SqlDbType.VarChar,50), //37
                    new SqlParameter("@wft_approver_l3_notified",SqlDbType.Bit), //38
                    new SqlParameter("@wft_approver_l3_notified_last",SqlDbType.DateTime), //39
                    new SqlParameter("@wft_approver_l4_id",SqlDbType.BigInt), // 40
                    new SqlParameter("@wft_approver_l4_mode",SqlDbType.BigInt), // 41
                    new SqlParameter("@wft_approver_l4_user",SqlDbType.VarChar,500), //42
                    new SqlParameter("@wft_approver_l4_email",SqlDbType.VarChar,50), //43
                    new SqlParameter("@wft_approver_l4_mobile",SqlDbType.VarChar,50), //44
                    new SqlParameter("@wft_approver_l4_notified",SqlDbType.Bit), //45
                    new SqlParameter("@wft_approver_l4_notified_last",SqlDbType.DateTime), //46
                    new SqlParameter("@wft_approver_l5_id",SqlDbType.BigInt), // 47
                    new SqlParameter("@wft_approver_l5_mode",SqlDbType.BigInt), // 48
                    new SqlParameter("@wft_approver_l5_user",SqlDbType.VarChar,500), //49
                    new SqlParameter("@wft_approver_l5_email",SqlDbType.VarChar,50), //50
                    new SqlParameter("@wft_approver_l5_mobile",SqlDbType.VarChar,50), //51
                    new SqlParameter("@wft_approver_l5_notified",SqlDbType.Bit), //52
                    new SqlParameter("@wft_approver_l5_notified_last",SqlDbType.DateTime), //53
                    new SqlParameter("@wft_approver_l1_status",SqlDbType.BigInt), //54
                    new SqlParameter("@wft_approver_l1_status_on",SqlDbType.DateTime), //55
                    new SqlParameter("@wft_approver_l1_status_from",SqlDbType.VarChar,1000),  //56
                    new SqlParameter("@wft_approver_l1_comment",SqlDbType.VarChar,5000),  //57
                    new SqlParameter("@wft_approver_l1_sul_id",SqlDbType.BigInt), //58
                    new SqlParameter("@wft_approver_l2_status",SqlDbType.BigInt), //59
                    new SqlParameter("@wft_approver_l2_status_on",SqlDbType.DateTime), //60
                    new SqlParameter("@wft_approver_l2_status_from",SqlDbType.VarChar,1000),  //61
                    new SqlParameter("@wft_approver_l2_comment",SqlDbType.VarChar,5000),  //62
                    new SqlParameter("@wft_approver_l2_sul_id",SqlDbType.BigInt), //63
                    new SqlParameter("@wft_approver_l3_status",SqlDbType.BigInt), //64
                    new SqlParameter("@wft_approver_l3_status_on",SqlDbType.DateTime), //65
                    new SqlParameter("@wft_approver_l3_status_from",SqlDbType.VarChar,1000),  //66
                    new SqlParameter("@wft_approver_l3_comment",SqlDbType.VarChar,5000),  //67
                    new SqlParameter("@wft_approver_l3_sul_id",SqlDbType.BigInt), //68
                    new SqlParameter("@wft_approver_l4_status",SqlDbType.BigInt), //69
                    new SqlParameter("@wft_approver_l4_status_on",SqlDbType.DateTime), //70
                    new SqlParameter("@wft_approver_l4_status_from",SqlDbType.VarChar,1000),  //71
                    new SqlParameter("@wft_approver_l4_comment",SqlDbType.VarChar,5000),  //72
                    new SqlParameter("@wft_approver_l4_sul_id",SqlDbType.BigInt), //73
                    new SqlParameter("@wft_approver_l5_status",SqlDbType.BigInt), //74
                    new SqlParameter("@wft_approver_l5_status_on",SqlDbType.DateTime), //75
                    new SqlParameter("@wft_approver_l5_status_from",SqlDbType.VarChar,1000),  //76
                    new SqlParameter("@wft_approver_l5_comment",SqlDbType.VarChar,5000),  //77
                    new SqlParameter("@wft_approver_l5_sul_id",SqlDbType.BigInt), //78
                    new SqlParameter("@wft_current_status_sas_id",SqlDbType.BigInt), //79
                    new SqlParameter("@wft_current_status_sal_id",SqlDbType.BigInt), //80
                    new SqlParameter("@wft_action",SqlDbType.VarChar,8000),  //81
                    new SqlParameter("@wft_action_result",SqlDbType.VarChar,1000),  //82
                    new SqlParameter("@wft_action_result_exp",SqlDbType.VarChar,1000),  //83
                    new SqlParameter("@wft_action_issuccess",SqlDbType.Bit), //84
                    new SqlParameter("@wft_action_on",SqlDbType.DateTime), //85
                    new SqlParameter("@wft_action_error",SqlDbType.VarChar,1000),  //86
                    new SqlParameter("@wft_freefield1",SqlDbType.VarChar,1000),  //87
                    new SqlParameter("@wft_freefield2",SqlDbType.VarChar,1000), //88
                    new SqlParameter("@wft_freefield3",SqlDbType.VarChar,1000), //89
                    new SqlParameter("@wft_freefield4",SqlDbType.VarChar,1000), //90
                    new SqlParameter("@wft_freefield5",SqlDbType.VarChar,1000), //91
                    new SqlParameter("@wft_freefield6",SqlDbType.VarChar,1000), //92
                    new SqlParameter("@wft_freefield7",SqlDbType.VarChar,1000), //93
                    new SqlParameter("@wft_freefield8",SqlDbType.VarChar,1000), //94
                    new SqlParameter("@wft_freefield9",SqlDbType.VarChar,1000), //95
                    new SqlParameter("@wft_freefield10",SqlDbType.VarChar,1000), //96
                    new SqlParameter("@wft_freefield11",SqlDbType.VarChar,1000), //97
                    new SqlParameter("@wft_freefield12",SqlDbType.VarChar,-1), //98
                    new SqlParameter("@wft_freefield13",SqlDbType.VarChar,-1), //99
                    new SqlParameter("@wft_freefield15",SqlDbType.VarChar,1000), //100
                    new SqlParameter("@wft_freefield16",SqlDbType.VarChar,1000), //101
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,1000), //102
                    new SqlParameter("@wft_is_specific_time",SqlDbType.Bit), //103
                    new SqlParameter("@wft_specific_time_from",SqlDbType.VarChar,255), //104
                    new SqlParameter("@wft_specific_time_to",SqlDbType.VarChar,255), //105
                    new SqlParameter("@wft_days",SqlDbType.VarChar,255), //106
                    new SqlParameter("@wft_is_specific_ipaddress",SqlDbType.Bit), //107
                    new SqlParameter("@wft_specific_ipaddress",SqlDbType.VarChar,255), //108
                    new SqlParameter("@wft_is_specific_accountid",SqlDbType.Bit), //109
                    new SqlParameter("@wft_specific_accountid",SqlDbType.VarChar,255), //110
                    new SqlParameter("@wft_is_specific_userid",SqlDbType.Bit), //111
                    new SqlParameter("@wft_specific_userid",SqlDbType.VarChar,255), //112
                    new SqlParameter("@wft_is_sentr", SqlDbType.Bit), //113
                    new SqlParameter("@wft_is_ssmsntr", SqlDbType.Bit), //114
                    new SqlParameter("@wft_ssmsntr_text", SqlDbType.VarChar,255), //115
                    new SqlParameter("@Output",SqlDbType.VarChar,1000), // 116
                    new SqlParameter("@LOBID", SqlDbType.BigInt), // 117
                    new SqlParameter("@wft_is_all_services", SqlDbType.Bit), //118
                    new SqlParameter("@wft_is_vault_service",SqlDbType.Bit), //119
                    new SqlParameter("@wft_access_fromtime",SqlDbType.DateTime), //120
                    new SqlParameter("@wft_access_totime",SqlDbType.DateTime), //121
                    new SqlParameter("@wft_access_duration_DD",SqlDbType.BigInt), //122
                    new SqlParameter("@wft_access_duration_HH",SqlDbType.BigInt), //123
                    new SqlParameter("@wft_access_duration_MM",SqlDbType.BigInt), //124
                    new SqlParameter("@wft_access_duration_SS",SqlDbType.BigInt), //125
                    new SqlParameter("@wft_access_allowed_fromtime",SqlDbType.DateTime), //126
                    new SqlParameter("@wft_access_allowed_totime",SqlDbType.DateTime), //127
                    new SqlParameter("@wft_access_type",SqlDbType.BigInt), //128
                };
                // The array has 129 entries (0 to 128), so Length - 13 is 116, @Output, and Length
                // - 12 is 117, @LOBID. Both are counted from the end, so appending a parameter
                // after index 128 would move them onto different entries.
                objSQLPara[objSQLPara.Length - 13].Direction = ParameterDirection.Output;
                // SelectedLOBID is read when the set is built, so changing it affects only
                // parameter sets created afterwards.
                objSQLPara[objSQLPara.Length - 12].Value = SelectedLOBID;
                return objSQLPara;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static DataTable GetARCOSWorkflowDetails(string pActionType, string Trans_id = "", string noUse = "0", string transdetails = "", string from = "", string to = "")
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = pActionType;
                objSQLPara[2].Value = Trans_id;
                objSQLPara[8].Value = noUse;
                objSQLPara[12].Value = transdetails;
                objSQLPara[90].Value = from;
                objSQLPara[91].Value = to;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        private static SqlParameter[] GetSqlParameter_usp_GetOrSetWorkFlowDelegationDetail()
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                    new SqlParameter("@wdd_id",SqlDbType.BigInt),
                    new SqlParameter("@wdd_wdm_id",SqlDbType.BigInt),
                    new SqlParameter("@wdd_delegation_user_id",SqlDbType.BigInt),
                    new SqlParameter("@wdd_delegated_user_id",SqlDbType.BigInt),
                    new SqlParameter("@wdd_approval_type_id",SqlDbType.BigInt),
                    new SqlParameter("@wdd_datetime_from",SqlDbType.DateTime),
                    new SqlParameter("@wdd_datetime_to",SqlDbType.DateTime),
                    new SqlParameter("@wdd_isactive",SqlDbType.Bit),
                    new SqlParameter("@wdd_freefield1",SqlDbType.VarChar,500),
                    new SqlParameter("@wdd_freefield2",SqlDbType.VarChar,50),
                    new SqlParameter("@wdd_freefield3",SqlDbType.VarChar,50),
                    new SqlParameter("@wdd_freefield4",SqlDbType.VarChar,500),
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,50),
                    new SqlParameter("@wdd_is_notify",SqlDbType.Bit),
                    new SqlParameter("@wdd_is_deleted",SqlDbType.Bit),
                    new SqlParameter("@Output",SqlDbType.VarChar,1000)
                };
                objSQLPara[objSQLPara.Length - 1].Direction = ParameterDirection.Output;

                return objSQLPara;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Delegation lookup that passes only the action text; every other delegation parameter is
        /// left without a value.
        /// </summary>
        public static DataTable GetDelegationDetails(string pActionType)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetOrSetWorkFlowDelegationDetail();
                objSQLPara[0].Value = pActionType;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetWorkFlowDelegationDetail", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        public static DataTable GetARCOSWorkflowTracker(string pActionType, string pRequesterUserID)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = pActionType;
                objSQLPara[17].Value = pRequesterUserID;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Loads one workflow row into an ARCOSWorkflowDetails. The object is created before the
        /// query, so when no row matches, the caller gets that freshly constructed instance rather
        /// than null. Only the first row is used if several come back. The base wft_* columns are
        /// mapped first and the two description columns are added after, so the result for
        /// pActionType must include both sets of columns or the mapping throws.
        /// </summary>
        public static ARCOSWorkflowDetails GetARCOSWorkflowDetails(string pActionType, string pTransactionID)
        {
            ARCOSWorkflowDetails pARCOSWorkflowDetails = new ARCOSWorkflowDetails();
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = pActionType;
                objSQLPara[2].Value = pTransactionID;

                DataTable objTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara);
                if (objTable != null)
                    if (objTable.Rows.Count > 0)
                    {
                        // w1
                        pARCOSWorkflowDetails = GetARCOSWorkflowDetails_EntityObject(objTable.Rows[0]);
                        // w2
                        pARCOSWorkflowDetails = GetARCOSWorkflowDetails_EntityObject_Trans(pARCOSWorkflowDetails, objTable.Rows[0]);
                    }

                return pARCOSWorkflowDetails;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Writes every workflow field into the 129-entry layout, runs
        /// usp_GetORSetARCOSWorkflowDetails and returns the first column of the first result row as
        /// an int via GetInt32Value. CreateARCOSWorkflow treats a value above zero as a successful
        /// insert. If the procedure returns no rows, the Rows[0] access throws, and the catch
        /// rewraps it with the "At SetARCOSWorkflowDetails--" prefix, keeping only the message.
        /// </summary>
        public static int SetARCOSWorkflowDetails(string pActionType, ARCOSWorkflowDetails pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = pActionType;
                objSQLPara[1].Value = pValue.ID;
                objSQLPara[2].Value = pValue.TransactionID;
                objSQLPara[3].Value = pValue.ObjectTypeID;
                objSQLPara[4].Value = pValue.OperationTypeID;
                objSQLPara[5].Value = pValue.WorkflowMatrixID;
                objSQLPara[6].Value = pValue.ApprovalLevels;
                objSQLPara[7].Value = pValue.TransactionForLOBID;
                objSQLPara[8].Value = pValue.TransactionForUserID;
                objSQLPara[9].Value = pValue.TransactionForUserGroupID;
                objSQLPara[10].Value = pValue.TransactionForServiceID;
                objSQLPara[11].Value = pValue.TransactionForServiceGroupID;
                objSQLPara[12].Value = pValue.TransactionDetails;
                objSQLPara[13].Value = pValue.TransactionDetails1;
                objSQLPara[14].Value = pValue.TransactionDetails2;
                objSQLPara[15].Value = pValue.TransactionDetails3;
                objSQLPara[16].Value = pValue.TransactionBySessionID;
                objSQLPara[17].Value = pValue.TransactionByUserID;
                objSQLPara[18].Value = pValue.TransactionByUserName;
                objSQLPara[19].Value = pValue.Approver1ID;
                objSQLPara[20].Value = pValue.Approver1Mode;
                objSQLPara[21].Value = pValue.Approver1User;
                objSQLPara[22].Value = pValue.Approver1EmailID;
                objSQLPara[23].Value = pValue.Approver1MobileNo;
                // Boolean flags pass through GetBitValue before reaching the Bit parameters; the
                // same conversion is applied to all five approvers' notified flags, to
                // ActionIsSuccess and to the restriction and notification flags further down.
                objSQLPara[24].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver1IsNotified);
                objSQLPara[25].Value = pValue.Approver1LastNotified;
                objSQLPara[26].Value = pValue.Approver2ID;
                objSQLPara[27].Value = pValue.Approver2Mode;
                objSQLPara[28].Value = pValue.Approver2User;
                objSQLPara[29].Value = pValue.Approver2EmailID;
                objSQLPara[30].Value = pValue.Approver2MobileNo;
                objSQLPara[31].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver2IsNotified);
                objSQLPara[32].Value = pValue.Approver2LastNotified;
                objSQLPara[33].Value = pValue.Approver3ID;
                objSQLPara[34].Value = pValue.Approver3Mode;
                objSQLPara[35].Value = pValue.Approver3User;
                objSQLPara[36].Value = pValue.Approver3EmailID;
                objSQLPara[37].Value = pValue.Approver3MobileNo;
                objSQLPara[38].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver3IsNotified);
                objSQLPara[39].Value = pValue.Approver3LastNotified;
                objSQLPara[40].Value = pValue.Approver4ID;
                objSQLPara[41].Value = pValue.Approver4Mode;
                objSQLPara[42].Value = pValue.Approver4User;
                objSQLPara[43].Value = pValue.Approver4EmailID;
                objSQLPara[44].Value = pValue.Approver4MobileNo;
                objSQLPara[45].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver4IsNotified);
                objSQLPara[46].Value = pValue.Approver4LastNotified;
                objSQLPara[47].Value = pValue.Approver5ID;
                objSQLPara[48].Value = pValue.Approver5Mode;
                objSQLPara[49].Value = pValue.Approver5User;
                objSQLPara[50].Value = pValue.Approver5EmailID;
                objSQLPara[51].Value = pValue.Approver5MobileNo;
                objSQLPara[52].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver5IsNotified);
                objSQLPara[53].Value = pValue.Approver5LastNotified;
                objSQLPara[54].Value = pValue.Approver1Status;
                objSQLPara[55].Value = pValue.Approver1StutusOn;
                objSQLPara[56].Value = pValue.Approver1StatusFrom;
                objSQLPara[57].Value = pValue.Approver1StatusComment;
                objSQLPara[58].Value = pValue.Approver1StatusSessionID;
                objSQLPara[59].Value = pValue.Approver2Status;
                objSQLPara[60].Value = pValue.Approver2StutusOn;
                objSQLPara[61].Value = pValue.Approver2StatusFrom;
                objSQLPara[62].Value = pValue.Approver2StatusComment;
                objSQLPara[63].Value = pValue.Approver2StatusSessionID;
                objSQLPara[64].Value = pValue.Approver3Status;
                objSQLPara[65].Value = pValue.Approver3StutusOn;
                objSQLPara[66].Value = pValue.Approver3StatusFrom;
                objSQLPara[67].Value = pValue.Approver3StatusComment;
                objSQLPara[68].Value = pValue.Approver3StatusSessionID;
                objSQLPara[69].Value = pValue.Approver4Status;
                objSQLPara[70].Value = pValue.Approver4StutusOn;
                objSQLPara[71].Value = pValue.Approver4StatusFrom;
                objSQLPara[72].Value = pValue.Approver4StatusComment;
                objSQLPara[73].Value = pValue.Approver4StatusSessionID;
                objSQLPara[74].Value = pValue.Approver5Status;
                objSQLPara[75].Value = pValue.Approver5StutusOn;
                objSQLPara[76].Value = pValue.Approver5StatusFrom;
                objSQLPara[77].Value = pValue.Approver5StatusComment;
                objSQLPara[78].Value = pValue.Approver5StatusSessionID;
                objSQLPara[79].Value = pValue.CurrentStatus;
                objSQLPara[80].Value = pValue.CurrentLevel;
                objSQLPara[81].Value = pValue.ActionData;
                objSQLPara[82].Value = pValue.ActionResult;
                objSQLPara[83].Value = pValue.ActionResultExpected;
                objSQLPara[84].Value = CommonFunctionsUtils.GetBitValue(pValue.ActionIsSuccess);
                objSQLPara[85].Value = pValue.ActionOn;
                objSQLPara[86].Value = pValue.ActionError;
                objSQLPara[87].Value = pValue.FreeField1;
                objSQLPara[88].Value = pValue.FreeField2;
                objSQLPara[89].Value = pValue.FreeField3;
                objSQLPara[90].Value = pValue.FreeField4;
                objSQLPara[91].Value = pValue.FreeField5;
                objSQLPara[92].Value = pValue.FreeField6;
                objSQLPara[93].Value = pValue.FreeField7;
                objSQLPara[94].Value = pValue.FreeField8;
                objSQLPara[95].Value = pValue.FreeField9;
                objSQLPara[96].Value = pValue.FreeField10;
                objSQLPara[97].Value = pValue.FreeField11;
                objSQLPara[98].Value = pValue.FreeField12;
                objSQLPara[99].Value = pValue.FreeField13;
                // FreeField14 and FreeField15 land in @wft_freefield15 and @wft_freefield16
                // (indices 100 and 101), since the layout has no @wft_freefield14 entry.
                // GetARCOSWorkflowDetails_EntityObject reads them back from those same two
                // columns, so the round trip stays aligned.
                objSQLPara[100].Value = pValue.FreeField14;
                objSQLPara[101].Value = pValue.FreeField15;
                // OperationBy is sent as given; PerformWorkflowAction passes an empty string here
                // when it records the action status.
                objSQLPara[102].Value = OperationBy;
                objSQLPara[103].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificTime);
                // The specific-time window is sent as text produced by GetFormatedDateAsString,
                // matching the VarChar(255) type of indices 104 and 105, not as DateTime values.
                objSQLPara[104].Value = CommonFunctionsUtils.GetFormatedDateAsString(pValue.SpecificTimeFrom);
                objSQLPara[105].Value = CommonFunctionsUtils.GetFormatedDateAsString(pValue.SpecificTimeTo);
                objSQLPara[106].Value = pValue.SpecificTimeDays;
                objSQLPara[107].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificIPAddress);
                objSQLPara[108].Value = pValue.SpecificIPAddress;
                objSQLPara[109].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificAccountID);
                objSQLPara[110].Value = pValue.SpecificAccountID;
                objSQLPara[111].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificUserID);
                objSQLPara[112].Value = pValue.SpecificUserID;
                objSQLPara[113].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSendEmailNotificationsToRequester);
                objSQLPara[114].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSendSMSNotificationsToRequester);
                objSQLPara[115].Value = pValue.SMSContent;
                //OutPut                    // 116
                //LOB                       // 117
                objSQLPara[118].Value = pValue.IsAllServicesAssigned;
                objSQLPara[119].Value = pValue.IsVaultService;
                // FromTime, ToTime and the allowed window go to DateTime parameters unchanged. The
                // same fields later feed usp_UserAndServerRequest when
                // GenerateWorkflowActionSqlParameter replays a time-based request.
                objSQLPara[120].Value = pValue.FromTime;
                objSQLPara[121].Value = pValue.ToTime;
                objSQLPara[122].Value = pValue.Duration_DD;
                objSQLPara[123].Value = pValue.Duration_HH;
                objSQLPara[124].Value = pValue.Duration_MM;
                objSQLPara[125].Value = pValue.Duration_SS;
                objSQLPara[126].Value = pValue.AllowedFromTime;
                objSQLPara[127].Value = pValue.AllowedToTime;
                objSQLPara[128].Value = pValue.AccessType;

                // The number returned is whatever the procedure selects in its first cell;
                // CreateARCOSWorkflow only checks that it is above zero before writing approver
                // rows.
                return CommonFunctionsUtils.GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara).Rows[0][0].ToString());
            }
            catch (Exception Ex)
            {
                throw (new Exception("At SetARCOSWorkflowDetails--" + Ex.Message.ToString()));
            }
        }
        /// <summary>
        /// Adds one approver row for a transaction through
        /// usp_GetOrSetARCOSWorkflowApproverDetails. It maps ARCOSApproverDetails fields by
        /// position into the fourteen-entry set from
        /// GetSqlParameter_usp_GetOrSetWorkflowApproverDetails. Like SetARCOSWorkflowDetails, it
        /// returns the first cell of the first row as an int and throws when no row comes back.
        /// CreateARCOSWorkflow calls it once per approver and does not look at the result.
        /// </summary>
        public static int SetARCOSWorkflowApproverDetails(string pActionType, string pTransactionID, ARCOSApproverDetails pValue)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetOrSetWorkflowApproverDetails();
                objSQLPara[0].Value = pActionType;
                objSQLPara[1].Value = pTransactionID;
                objSQLPara[2].Value = pValue.WorkflowType;
                objSQLPara[3].Value = pValue.ApprovalLevel;
                objSQLPara[4].Value = pValue.UserID;
                objSQLPara[5].Value = pValue.UserName;
                objSQLPara[6].Value = pValue.Mode;
                objSQLPara[7].Value = pValue.Email;
                objSQLPara[8].Value = pValue.Mobile;
                objSQLPara[9].Value = pValue.FreeField1;
                objSQLPara[10].Value = pValue.FreeField2;
                objSQLPara[11].Value = pValue.FreeField3;
                objSQLPara[12].Value = pValue.FreeField4;
                objSQLPara[13].Value = pValue.FreeField5;

                return CommonFunctionsUtils.GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetARCOSWorkflowApproverDetails", objSQLPara).Rows[0][0].ToString());
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Fourteen input parameters and no output entry, so callers see the procedure's answer
        /// only through the returned table. Rebuilt on every call, so each caller fills its own
        /// objects.
        /// </summary>
        public static SqlParameter[] GetSqlParameter_usp_GetOrSetWorkflowApproverDetails()
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                    new SqlParameter("@wda_trans_id",SqlDbType.VarChar,500),
                    new SqlParameter("@wda_workflow_type",SqlDbType.BigInt),
                    new SqlParameter("@wda_approval_level",SqlDbType.BigInt),
                    new SqlParameter("@wda_approver_id",SqlDbType.BigInt),
                    new SqlParameter("@wda_approver_user",SqlDbType.VarChar,500),
                    new SqlParameter("@wda_approver_mode",SqlDbType.BigInt),
                    new SqlParameter("@wda_approver_emailid",SqlDbType.VarChar,500),
                    new SqlParameter("@wda_approver_mobile",SqlDbType.VarChar,500),
                    new SqlParameter("@wda_freefield1",SqlDbType.VarChar,500),
                    new SqlParameter("@wda_freefield2",SqlDbType.VarChar,500),
                    new SqlParameter("@wda_freefield3",SqlDbType.VarChar,1000),
                    new SqlParameter("@wda_freefield4",SqlDbType.VarChar,1000),
                    new SqlParameter("@wda_freefield5",SqlDbType.VarChar,1000)
                };
                return objSQLPara;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Maps one workflow row onto a new ARCOSWorkflowDetails. Every column is read through
        /// ToString, so a database null becomes an empty string before GetInt32Value,
        /// GetBooleanValue or ConvertToDateTime see it. What those helpers return for an empty
        /// string is their own rule. A column missing from the row makes the DataRow indexer throw,
        /// and the same exception object is rethrown.
        /// </summary>
        public static ARCOSWorkflowDetails GetARCOSWorkflowDetails_EntityObject(DataRow pDataRow)
        {
            try
            {
                ARCOSWorkflowDetails pARCOSWorkflowDetails = new ARCOSWorkflowDetails();

                pARCOSWorkflowDetails.ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_id"].ToString());
                pARCOSWorkflowDetails.TransactionID = pDataRow["wft_trans_id"].ToString();
                pARCOSWorkflowDetails.ObjectTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_aoo_id"].ToString());
                pARCOSWorkflowDetails.OperationTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_aot_id"].ToString());
                pARCOSWorkflowDetails.WorkflowMatrixID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_wfc_id"].ToString());
                pARCOSWorkflowDetails.ApprovalLevels = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approval_levels"].ToString());
                pARCOSWorkflowDetails.TransactionForLOBID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_for_sls_id"].ToString());
                pARCOSWorkflowDetails.TransactionForUserID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_for_ssu_id"].ToString());
                pARCOSWorkflowDetails.TransactionForUserGroupID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_for_usr_group_id"].ToString());
                pARCOSWorkflowDetails.TransactionForServiceID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_for_ss_service_id"].ToString());
                pARCOSWorkflowDetails.TransactionForServiceGroupID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_for_srv_group_id"].ToString());
                pARCOSWorkflowDetails.TransactionDetails = pDataRow["wft_trans_details"].ToString();
                pARCOSWorkflowDetails.TransactionDetails1 = pDataRow["wft_trans_details1"].ToString();
                pARCOSWorkflowDetails.TransactionDetails2 = pDataRow["wft_trans_details2"].ToString();
                pARCOSWorkflowDetails.TransactionDetails3 = pDataRow["wft_trans_details3"].ToString();
                pARCOSWorkflowDetails.TransactionBySessionID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_by_sul_id"].ToString());
                pARCOSWorkflowDetails.TransactionByUserID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_trans_by_id"].ToString());
                pARCOSWorkflowDetails.TransactionByUserName = pDataRow["wft_trans_by_user"].ToString();
                pARCOSWorkflowDetails.Approver1ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l1_id"].ToString());
                pARCOSWorkflowDetails.Approver1Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l1_mode"].ToString());
                pARCOSWorkflowDetails.Approver1User = pDataRow["wft_approver_l1_user"].ToString();
                pARCOSWorkflowDetails.Approver1EmailID = pDataRow["wft_approver_l1_email"].ToString();
                pARCOSWorkflowDetails.Approver1MobileNo = pDataRow["wft_approver_l1_mobile"].ToString();
                pARCOSWorkflowDetails.Approver1IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_approver_l1_notified"].ToString());
                pARCOSWorkflowDetails.Approver1LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l1_notified_last"].ToString());
                pARCOSWorkflowDetails.Approver2ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l2_id"].ToString());
                pARCOSWorkflowDetails.Approver2Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l2_mode"].ToString());
                pARCOSWorkflowDetails.Approver2User = pDataRow["wft_approver_l2_user"].ToString();
                pARCOSWorkflowDetails.Approver2EmailID = pDataRow["wft_approver_l2_email"].ToString();
                pARCOSWorkflowDetails.Approver2MobileNo = pDataRow["wft_approver_l2_mobile"].ToString();
                pARCOSWorkflowDetails.Approver2IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_approver_l2_notified"].ToString());
                pARCOSWorkflowDetails.Approver2LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l2_notified_last"].ToString());
                pARCOSWorkflowDetails.Approver3ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l3_id"].ToString());
                pARCOSWorkflowDetails.Approver3Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l3_mode"].ToString());
                pARCOSWorkflowDetails.Approver3User = pDataRow["wft_approver_l3_user"].ToString();
                pARCOSWorkflowDetails.Approver3EmailID = pDataRow["wft_approver_l3_email"].ToString();
                pARCOSWorkflowDetails.Approver3MobileNo = pDataRow["wft_approver_l3_mobile"].ToString();
                pARCOSWorkflowDetails.Approver3IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_approver_l3_notified"].ToString());
                pARCOSWorkflowDetails.Approver3LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l3_notified_last"].ToString());
                pARCOSWorkflowDetails.Approver4ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l4_id"].ToString());
                pARCOSWorkflowDetails.Approver4Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l4_mode"].ToString());
                pARCOSWorkflowDetails.Approver4User = pDataRow["wft_approver_l4_user"].ToString();
                pARCOSWorkflowDetails.Approver4EmailID = pDataRow["wft_approver_l4_email"].ToString();
                pARCOSWorkflowDetails.Approver4MobileNo = pDataRow["wft_approver_l4_mobile"].ToString();
                pARCOSWorkflowDetails.Approver4IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_approver_l4_notified"].ToString());
                pARCOSWorkflowDetails.Approver4LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l4_notified_last"].ToString());
                pARCOSWorkflowDetails.Approver5ID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l5_id"].ToString());
                pARCOSWorkflowDetails.Approver5Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l5_mode"].ToString());
                pARCOSWorkflowDetails.Approver5User = pDataRow["wft_approver_l5_user"].ToString();
                pARCOSWorkflowDetails.Approver5EmailID = pDataRow["wft_approver_l5_email"].ToString();
                pARCOSWorkflowDetails.Approver5MobileNo = pDataRow["wft_approver_l5_mobile"].ToString();
                pARCOSWorkflowDetails.Approver5IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_approver_l5_notified"].ToString());
                pARCOSWorkflowDetails.Approver5LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l5_notified_last"].ToString());
                pARCOSWorkflowDetails.Approver1Status = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l1_status"].ToString());
                pARCOSWorkflowDetails.Approver1StutusOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l1_status_on"].ToString());
                pARCOSWorkflowDetails.Approver1StatusFrom = pDataRow["wft_approver_l1_status_from"].ToString();
                pARCOSWorkflowDetails.Approver1StatusComment = pDataRow["wft_approver_l1_comment"].ToString();
                pARCOSWorkflowDetails.Approver1StatusSessionID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l1_sul_id"].ToString());
                pARCOSWorkflowDetails.Approver2Status = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l2_status"].ToString());
                pARCOSWorkflowDetails.Approver2StutusOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l2_status_on"].ToString());
                pARCOSWorkflowDetails.Approver2StatusFrom = pDataRow["wft_approver_l2_status_from"].ToString();
                pARCOSWorkflowDetails.Approver2StatusComment = pDataRow["wft_approver_l2_comment"].ToString();
                pARCOSWorkflowDetails.Approver2StatusSessionID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l2_sul_id"].ToString());
                pARCOSWorkflowDetails.Approver3Status = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l3_status"].ToString());
                pARCOSWorkflowDetails.Approver3StutusOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l3_status_on"].ToString());
                pARCOSWorkflowDetails.Approver3StatusFrom = pDataRow["wft_approver_l3_status_from"].ToString();
                pARCOSWorkflowDetails.Approver3StatusComment = pDataRow["wft_approver_l3_comment"].ToString();
                pARCOSWorkflowDetails.Approver3StatusSessionID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l3_sul_id"].ToString());
                pARCOSWorkflowDetails.Approver4Status = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l4_status"].ToString());
                pARCOSWorkflowDetails.Approver4StutusOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l4_status_on"].ToString());
                pARCOSWorkflowDetails.Approver4StatusFrom = pDataRow["wft_approver_l4_status_from"].ToString();
                pARCOSWorkflowDetails.Approver4StatusComment = pDataRow["wft_approver_l4_comment"].ToString();
                pARCOSWorkflowDetails.Approver4StatusSessionID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l4_sul_id"].ToString());
                pARCOSWorkflowDetails.Approver5Status = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l5_status"].ToString());
                pARCOSWorkflowDetails.Approver5StutusOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_approver_l5_status_on"].ToString());
                pARCOSWorkflowDetails.Approver5StatusFrom = pDataRow["wft_approver_l5_status_from"].ToString();
                pARCOSWorkflowDetails.Approver5StatusComment = pDataRow["wft_approver_l5_comment"].ToString();
                pARCOSWorkflowDetails.Approver5StatusSessionID = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_approver_l5_sul_id"].ToString());
                pARCOSWorkflowDetails.CurrentStatus = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_current_status_sas_id"].ToString());
                pARCOSWorkflowDetails.CurrentLevel = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_current_status_sal_id"].ToString());
                pARCOSWorkflowDetails.ActionData = pDataRow["wft_action"].ToString();
                pARCOSWorkflowDetails.ActionResult = pDataRow["wft_action_result"].ToString();
                pARCOSWorkflowDetails.ActionResultExpected = pDataRow["wft_action_result_exp"].ToString();
                pARCOSWorkflowDetails.ActionIsSuccess = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_action_issuccess"].ToString());
                pARCOSWorkflowDetails.ActionOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_action_on"].ToString());
                pARCOSWorkflowDetails.ActionError = pDataRow["wft_action_error"].ToString();
                pARCOSWorkflowDetails.FreeField1 = pDataRow["wft_freefield1"].ToString();
                pARCOSWorkflowDetails.FreeField2 = pDataRow["wft_freefield2"].ToString();
                pARCOSWorkflowDetails.FreeField3 = pDataRow["wft_freefield3"].ToString();
                pARCOSWorkflowDetails.FreeField4 = pDataRow["wft_freefield4"].ToString();
                pARCOSWorkflowDetails.FreeField5 = pDataRow["wft_freefield5"].ToString();
                pARCOSWorkflowDetails.FreeField6 = pDataRow["wft_freefield6"].ToString();
                pARCOSWorkflowDetails.FreeField7 = pDataRow["wft_freefield7"].ToString();
                pARCOSWorkflowDetails.FreeField8 = pDataRow["wft_freefield8"].ToString();
                pARCOSWorkflowDetails.FreeField9 = pDataRow["wft_freefield9"].ToString();
                pARCOSWorkflowDetails.FreeField10 = pDataRow["wft_freefield10"].ToString();
                pARCOSWorkflowDetails.FreeField11 = pDataRow["wft_freefield11"].ToString();
                pARCOSWorkflowDetails.FreeField12 = pDataRow["wft_freefield12"].ToString();
                pARCOSWorkflowDetails.FreeField13 = pDataRow["wft_freefield13"].ToString();
                pARCOSWorkflowDetails.FreeField14 = pDataRow["wft_freefield15"].ToString();
                pARCOSWorkflowDetails.FreeField15 = pDataRow["wft_freefield16"].ToString();
                // These two columns have no counterpart in the write layout of
                // SetARCOSWorkflowDetails and are only read here; the time-based replay in
                // GenerateWorkflowActionSqlParameter forwards CreatedOn.
                pARCOSWorkflowDetails.CommonDetails.CreatedBy = pDataRow["wft_created_by"].ToString();
                pARCOSWorkflowDetails.CommonDetails.CreatedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_created_on"].ToString());
                pARCOSWorkflowDetails.IsAllServicesAssigned = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_is_all_services"].ToString());
                pARCOSWorkflowDetails.IsVaultService = CommonFunctionsUtils.GetBooleanValue(pDataRow["wft_is_vault_service"].ToString());
                pARCOSWorkflowDetails.FromTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_access_fromtime"].ToString());
                pARCOSWorkflowDetails.ToTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_access_totime"].ToString());
                pARCOSWorkflowDetails.Duration_DD = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_access_duration_DD"].ToString());
                pARCOSWorkflowDetails.Duration_HH = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_access_duration_HH"].ToString());
                pARCOSWorkflowDetails.Duration_MM = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_access_duration_MM"].ToString());
                pARCOSWorkflowDetails.Duration_SS = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_access_duration_SS"].ToString());
                pARCOSWorkflowDetails.AllowedFromTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_access_allowed_fromtime"].ToString());
                pARCOSWorkflowDetails.AllowedToTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["wft_access_allowed_totime"].ToString());
                pARCOSWorkflowDetails.AccessType = CommonFunctionsUtils.GetInt32Value(pDataRow["wft_access_type"].ToString());

                return pARCOSWorkflowDetails;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Adds the two description texts from the lookup: aot_description goes to ObjectType and
        /// aoo_object_operation to OperationType. It changes and returns the same instance it was
        /// given, so the caller's reassignment keeps the object from the first mapping step.
        /// </summary>
        public static ARCOSWorkflowDetails GetARCOSWorkflowDetails_EntityObject_Trans(ARCOSWorkflowDetails pARCOSWorkflowDetails, DataRow pDataRow)
        {
            try
            {
                pARCOSWorkflowDetails.ObjectType = pDataRow["aot_description"].ToString();
                pARCOSWorkflowDetails.OperationType = pDataRow["aoo_object_operation"].ToString();

                return pARCOSWorkflowDetails;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Starts a workflow. It stamps the requester from OperationBy, keeps an existing
        /// TransactionID or generates one, and copies the matrix id, the object and operation type
        /// ids and the approval level count. It then copies approver id, user, email and mode for
        /// each level up to ApprovalLevels. With ApprovalLevels 3, approvers 1 to 3 are copied and
        /// 4 and 5 keep whatever pARCOSWorkflowDetails already held. Zero or a negative value
        /// copies none, and values above 5 copy all five. Mobile numbers are not copied from the
        /// matrix.
        /// </summary>
        public static bool CreateARCOSWorkflow(ARCOSWorkFlowMatrix pARCOSWorkFlowMatrix, ARCOSWorkflowDetails pARCOSWorkflowDetails, LoginUserDetail OperationBy)
        {
            try
            {
                pARCOSWorkflowDetails.TransactionBySessionID = CommonFunctionsUtils.GetInt32Value(OperationBy.SessionID);
                pARCOSWorkflowDetails.TransactionByUserID = CommonFunctionsUtils.GetInt32Value(OperationBy.UserID);
                pARCOSWorkflowDetails.TransactionByUserName = OperationBy.UserDisplayName;

                // A caller that supplies its own TransactionID keeps it, so the workflow row and
                // the approver rows can be matched to that id later; only a null or empty id is
                // replaced by a generated key.
                if (string.IsNullOrEmpty(pARCOSWorkflowDetails.TransactionID))
                {
                    pARCOSWorkflowDetails.TransactionID = CommonFunctionsUtils.GenerateUniqueKeyCode();
                }
                pARCOSWorkflowDetails.WorkflowMatrixID = pARCOSWorkFlowMatrix.ID;
                pARCOSWorkflowDetails.ObjectTypeID = pARCOSWorkFlowMatrix.ObjectTypeID;
                pARCOSWorkflowDetails.OperationTypeID = pARCOSWorkFlowMatrix.OperationTypeID;
                pARCOSWorkflowDetails.ApprovalLevels = pARCOSWorkFlowMatrix.ApprovalLevels;
                if (pARCOSWorkflowDetails.ApprovalLevels >= 1)
                {
                    pARCOSWorkflowDetails.Approver1ID = pARCOSWorkFlowMatrix.Approver1ID;
                    pARCOSWorkflowDetails.Approver1User = pARCOSWorkFlowMatrix.Approver1User;
                    pARCOSWorkflowDetails.Approver1EmailID = pARCOSWorkFlowMatrix.Approver1EmailID;
                    pARCOSWorkflowDetails.Approver1Mode = pARCOSWorkFlowMatrix.Approver1Mode;
                }
                if (pARCOSWorkflowDetails.ApprovalLevels >= 2)
                {
                    pARCOSWorkflowDetails.Approver2ID = pARCOSWorkFlowMatrix.Approver2ID;
                    pARCOSWorkflowDetails.Approver2User = pARCOSWorkFlowMatrix.Approver2User;
                    pARCOSWorkflowDetails.Approver2EmailID = pARCOSWorkFlowMatrix.Approver2EmailID;
                    pARCOSWorkflowDetails.Approver2Mode = pARCOSWorkFlowMatrix.Approver2Mode;
                }
                if (pARCOSWorkflowDetails.ApprovalLevels >= 3)
                {
                    pARCOSWorkflowDetails.Approver3ID = pARCOSWorkFlowMatrix.Approver3ID;
                    pARCOSWorkflowDetails.Approver3User = pARCOSWorkFlowMatrix.Approver3User;
                    pARCOSWorkflowDetails.Approver3EmailID = pARCOSWorkFlowMatrix.Approver3EmailID;
                    pARCOSWorkflowDetails.Approver3Mode = pARCOSWorkFlowMatrix.Approver3Mode;
                }
                if (pARCOSWorkflowDetails.ApprovalLevels >= 4)
                {
                    pARCOSWorkflowDetails.Approver4ID = pARCOSWorkFlowMatrix.Approver4ID;
                    pARCOSWorkflowDetails.Approver4User = pARCOSWorkFlowMatrix.Approver4User;
                    pARCOSWorkflowDetails.Approver4EmailID = pARCOSWorkFlowMatrix.Approver4EmailID;
                    pARCOSWorkflowDetails.Approver4Mode = pARCOSWorkFlowMatrix.Approver4Mode;
                }
                if (pARCOSWorkflowDetails.ApprovalLevels >= 5)
                {
                    pARCOSWorkflowDetails.Approver5ID = pARCOSWorkFlowMatrix.Approver5ID;
                    pARCOSWorkflowDetails.Approver5User = pARCOSWorkFlowMatrix.Approver5User;
                    pARCOSWorkflowDetails.Approver5EmailID = pARCOSWorkFlowMatrix.Approver5EmailID;
                    pARCOSWorkflowDetails.Approver5Mode = pARCOSWorkFlowMatrix.Approver5Mode;
                }

                // The insert goes through SetARCOSWorkflowDetails with the operator's UserName as
                // OperationBy. Approver rows are written only when it returns above zero, and each
                // one carries the same TransactionID. If an approver insert throws, the loop
                // stops, the remaining approvers are not written, and the exception leaves this
                // method.
                int chk = SetARCOSWorkflowDetails("insert", pARCOSWorkflowDetails, OperationBy.UserName);
                if (chk > 0)
                {
                    foreach (ARCOSApproverDetails current in pARCOSWorkFlowMatrix.ApproverDetails)
                    {
                        SetARCOSWorkflowApproverDetails("insert", pARCOSWorkflowDetails.TransactionID, current);
                    }
                    return true;
                }
                // False means the procedure returned zero or less for the insert; no approver rows
                // were written in that case.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns a filled parameter array into the action text that PerformWorkflowAction later
        /// replays. The procedure name comes first, inside the expected-output tags, followed by
        /// the parameter count inside the count tags. Between the parameter tags each parameter
        /// follows as name, separator, value and newline separator, and an empty expected-output
        /// pair closes the text. GetWorkflowActionUSPName reads the name from the first split piece
        /// and GenerateWorkflowActionSqlParameter reads the count from the second, so the header
        /// order must not change.
        /// </summary>
        public static string GenerateARCOSWorkflowActionXML(SqlParameter[] pSQLParam, string pUSPName)
        {
            try
            {
                // Starts as null; C# string concatenation treats null as empty, so the first
                // append yields just the tags and the name.
                string strActionXML = null;
                strActionXML = strActionXML + objAWDXML.USPEXPOUTOpen + pUSPName + objAWDXML.USPEXPOUTClose;
                // The count written is the array length, and replay assigns that many entries by
                // position, so the array rebuilt on replay must have at least as many parameters.
                strActionXML = strActionXML + objAWDXML.USPParamCountOpen + pSQLParam.Length + objAWDXML.USPParamCountClose;
                strActionXML += objAWDXML.USPParamOpen;
                for (int i = 0; i <= pSQLParam.Length - 1; i++)
                {
                    // SqlValue is converted to text, so every value, including output placeholders
                    // set to 0, is stored as a string. On replay only Bit parameters are converted
                    // back, and all others receive the raw string. A value containing
                    // USPParamSeparator or USPParamSeparatorNewLine will split differently when
                    // read back.
                    strActionXML = strActionXML + pSQLParam[i].ParameterName + objAWDXML.USPParamSeparator + Convert.ToString(pSQLParam[i].SqlValue) + objAWDXML.USPParamSeparatorNewLine;
                }
                strActionXML += objAWDXML.USPParamClose;
                strActionXML = strActionXML + objAWDXML.USPEXPOUTOpen + objAWDXML.USPEXPOUTClose;

                return strActionXML;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Treats a transaction id as valid when the "select_wft_trans_id" lookup yields an ID
        /// above zero. When no row matches, GetARCOSWorkflowDetails hands back its freshly built
        /// object, so the answer then depends on that object's initial ID. The null check never
        /// fires, because that method creates its result up front and returns it or throws.
        /// </summary>
        public static bool IsWorkflowIDValid(string pWorkflowID)
        {
            try
            {
                ARCOSWorkflowDetails pARCOSWorkflowDetails = GetARCOSWorkflowDetails("select_wft_trans_id", pWorkflowID);
                if (pARCOSWorkflowDetails != null)
                    if (pARCOSWorkflowDetails.ID > 0)
                        return true;
                return false;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        public static bool IsTransactionInWorkflow(ARCOSWorkflowDetails pValue)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = "select_wft_action_duplicate";
                objSQLPara[3].Value = pValue.ObjectTypeID;
                objSQLPara[4].Value = pValue.OperationTypeID;
                objSQLPara[81].Value = pValue.ActionData;

                DataTable objTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara);
                if (objTable != null)
                    if (objTable.Rows.Count > 0)
                        return true;

                return false;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        public static bool IsTransactionInWebWorkflow(ARCOSWorkflowDetails pValue)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetORSetARCOSWorkflowDetails();
                objSQLPara[0].Value = "select_wft_action_duplicate2";
                objSQLPara[3].Value = pValue.ObjectTypeID;
                objSQLPara[4].Value = pValue.OperationTypeID;
                // FreeField1 must not be null: calling ToString on null throws here, and the outer
                // catch rethrows it to the caller.
                if (pValue.FreeField1.ToString() != "")
                {
                    try
                    {
                        // When FreeField1 contains '#' after its first character, the fifth
                        // '#'-separated piece is sent, so "a#b#c#d#e#f" sends "e". With fewer than
                        // five pieces the index throws, the empty catch swallows it, and
                        // @wft_freefield1 stays unset. A value starting with '#' gives IndexOf 0,
                        // so the whole string is sent.
                        if (pValue.FreeField1.ToString().IndexOf('#') > 0)
                        {
                            objSQLPara[87].Value = pValue.FreeField1.ToString().Split('#')[4];
                        }
                        else
                        {
                            objSQLPara[87].Value = pValue.FreeField1.ToString();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                DataTable objTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSWorkflowDetails", objSQLPara);
                if (objTable != null)
                    if (objTable.Rows.Count > 0)
                        return true;

                return false;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Replays an approved action. It clears success and error, reads the procedure name and
        /// parameters from ActionData, executes the procedure and, for some procedures, copies ids
        /// from the parameter values back onto pValue. Any failure in those steps turns into
        /// ActionIsSuccess false with the message in ActionError instead of leaving the method. The
        /// status write at the end sits outside the try, so a failure there does propagate. The
        /// same instance passed in is updated and returned.
        /// </summary>
        public static ARCOSWorkflowDetails PerformWorkflowAction(ARCOSWorkflowDetails pValue)
        {
            try
            {
                pValue.ActionIsSuccess = false;
                pValue.ActionError = "";
                string pUSPName;
                // The name is needed first because it selects both the parameter layout built next
                // and the copy-back case in the switch.
                pUSPName = GetWorkflowActionUSPName(pValue);

                SqlParameter[] objSQLParams = GenerateWorkflowActionSqlParameter(pValue, pUSPName);
                // No result set is read; anything copied back below comes from the parameter
                // objects after execution.
                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, pUSPName, objSQLParams);
                switch (pUSPName)
                {
                    case "usp_CreateUpdateNewUser":
                        // The user id comes from the entry 19 places from the end of the
                        // usp_CreateUpdateNewUser set. UserTransaction_WorkflowDetails builds its
                        // text from the same factory, so that position holds only while both use
                        // one layout. Convert.ToInt32 throws on an empty or non-numeric string,
                        // and that message ends up in ActionError.
                        pValue.TransactionForUserID = Convert.ToInt32(objSQLParams[objSQLParams.Length - 19].Value);

                        // Follow-up work runs only for "insertuser" and "update"; other action
                        // texts, such as "insert", skip all email, mobile and mail handling.
                        if (objSQLParams[0].Value.ToString().Trim() == "insertuser" || objSQLParams[0].Value.ToString().Trim() == "update")
                        {
                            // Index 17 is where UserTransaction_WorkflowDetails put UserGroup. A
                            // value of 0 stores the email and mobile from the action text and
                            // mails new users. A value above 0 on "insertuser" looks up the stored
                            // security settings instead and mails their email if there is one. A
                            // null value, left when the entry was empty, converts to 0. A negative
                            // or non-numeric value makes Convert.ToUInt64 throw, which becomes the
                            // action error.
                            if (Convert.ToUInt64(objSQLParams[17].Value) == 0)
                                CreateUpdateEMailandMobileNoDetailsForUser(pValue.ActionData, pValue.TransactionForUserID, objSQLParams);
                            else if (Convert.ToUInt64(objSQLParams[17].Value) > 0 && objSQLParams[0].Value.ToString().Trim() == "insertuser")
                            {
                                objUSS = GetUserSecuritySettings(pValue.TransactionForUserID.ToString());
                                if (objUSS != null)
                                {
                                    if (!string.IsNullOrEmpty(objUSS.EmailId))
                                    {
                                        SendCreatedUserMail(objSQLParams, objUSS.EmailId);
                                    }
                                }
                            }
                        }
                        break;

                    // Server-instance replays need nothing copied back, so this case only ends the
                    // switch.
                    case "usp_CreateUpdateServerInstance":
                        break;

                    // This array has five entries, so Length - 4, Length - 3 and Length - 2 are
                    // indices 1 (@Userid), 2 (@Groupid) and 3 (@AssignedBy). The values are the
                    // strings parsed from the action text: an action saved with user 7 and group 3
                    // sets TransactionForUserID to 7 and TransactionForUserGroupID to 3.
                    // TransactionByUserName is overwritten with the AssignedBy text.
                    case "usp_UserAndGroupTransaction":
                        pValue.TransactionForUserID = Convert.ToInt32(objSQLParams[objSQLParams.Length - 4].Value);
                        pValue.TransactionForUserGroupID = Convert.ToInt32(objSQLParams[objSQLParams.Length - 3].Value);
                        pValue.TransactionByUserName = Convert.ToString(objSQLParams[objSQLParams.Length - 2].Value);
                        break;

                    // Six entries here: Length - 4 is index 2 (@serviceid), Length - 5 is index 1
                    // (@groupid) and Length - 3 is index 3 (@AssignedBy), matching the order in
                    // which ServerAndGroupTransaction_WorkflowDetails wrote them.
                    case "usp_ServerAndGroupTransaction":
                        pValue.TransactionForServiceID = Convert.ToInt32(objSQLParams[objSQLParams.Length - 4].Value);
                        pValue.TransactionForServiceGroupID = Convert.ToInt32(objSQLParams[objSQLParams.Length - 5].Value);
                        pValue.TransactionByUserName = Convert.ToString(objSQLParams[objSQLParams.Length - 3].Value);
                        break;
                }
                // Reached only when execution and copy-back both succeed. Procedures without a
                // case, such as usp_UserAndServerRequest or usp_ModifyData, count as successful
                // once the execute returns.
                pValue.ActionIsSuccess = true;
            }
            catch (Exception Ex)
            {
                pValue.ActionIsSuccess = false;
                pValue.ActionError = Ex.Message.ToString();
            }

            // Runs on both success and failure, with an empty OperationBy, so the outcome, any
            // copied ids and any error text are stored on the workflow row. If this write throws,
            // the exception leaves the method and pValue is not returned.
            SetARCOSWorkflowDetails("update_wft_action_status", pValue, "");
            return pValue;
        }

        /// <summary>
        /// Stores the email and mobile number carried in a user action and, for a new user whose
        /// email was stored, queues the new-user mail. The action text is split the same way as in
        /// GenerateWorkflowActionSqlParameter and must have at least MaxXMLFormatTags pieces.
        /// </summary>
        private static void CreateUpdateEMailandMobileNoDetailsForUser(string actionData, int userId, SqlParameter[] usrParameters)
        {
            bool successEmailInsert = true;
            string userOperation = usrParameters[0].Value.ToString();
            string emailID = string.Empty;
            string mobileNo = string.Empty;
            string emailStrActType = string.Empty;
            string mobileStrActType = string.Empty;
            // Only "insertuser" and "update" set the two action texts; any other operation leaves
            // both empty. PerformWorkflowAction calls this method only for those two operations.
            if (userOperation == "insertuser")
            {
                emailStrActType = "insert_ss";
                mobileStrActType = "insert_dfotp";
            }
            else if (userOperation == "update")
            {
                emailStrActType = "update_ss";
                mobileStrActType = "update_dfotp";
            }
            string usrActionXML = actionData;
            string[] objValues = usrActionXML.Split(new string[] { objAWDXML.USPParamSeparatorNewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (objValues == null || objValues.Length < objAWDXML.MaxXMLFormatTags)
            {
                throw new Exception("Transaction Action XML Length Less Than Required");
            }
            // The final two split pieces, with the expected-output tags stripped, are read as the
            // email and the mobile number, so this relies on the user action text ending with
            // those two values.
            emailID = objValues[objValues.Length - 2].Replace(objAWDXML.USPEXPOUTOpen, "").Replace(objAWDXML.USPEXPOUTClose.Replace(objAWDXML.USPParamSeparatorNewLine, ""), "");
            mobileNo = objValues[objValues.Length - 1].Replace(objAWDXML.USPEXPOUTOpen, "").Replace(objAWDXML.USPEXPOUTClose.Replace(objAWDXML.USPParamSeparatorNewLine, ""), "");
            try
            {
                // A blank email skips the security-settings write and also blocks the new-user
                // mail, yet the mobile number is still processed below.
                if (!string.IsNullOrWhiteSpace(emailID))
                {
                    objUSS = new UserSecuritySettings();
                    objUSS.UserID = userId.ToString();
                    objUSS.EmailId = emailID;
                    objUSS.Photo = null;
                    // CreateUpdateUserSecuritySettings returns 1 whenever it completes; a database
                    // error arrives here as an exception from that call instead.
                    if (CreateUpdateUserSecuritySettings(objUSS, emailStrActType, CommonFunctions.LoggedInUser.UserName) != 1)
                    {
                        successEmailInsert = false;
                        throw new Exception("Error! In Inserting User Email Id");
                    }
                }
                else
                {
                    successEmailInsert = false;
                }

                // The mobile write runs after the email write, so a failure here comes after the
                // email call has already run, and no mail is sent.
                if (!string.IsNullOrWhiteSpace(mobileNo))
                {
                    objUDFOTP = new UserDualFactorOTP();
                    objUDFOTP.UserID = userId.ToString();
                    objUDFOTP.DualFactorID = 4; //Setting It To SMS On Mobile
                    objUDFOTP.MobileNo = mobileNo;
                    if (CreateUpdateUserDualFactorOTP(objUDFOTP, mobileStrActType, CommonFunctions.LoggedInUser.UserName) != 1)
                    {
                        throw new Exception("Error! In Inserting Mobile Number");
                    }
                }

                // Mail goes out only for new users whose email was written, and it is addressed to
                // the email parsed from the action text.
                if (userOperation == "insertuser" && successEmailInsert)
                {
                    SendCreatedUserMail(usrParameters, emailID);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Writes a user's email by calling usp_GetOrSetUserSecuritySettings twice with the same
        /// twelve-entry set. The first call uses strActionType with the email passed through
        /// EncryptText, and the second uses "update_ss_Approvers" with the plain email. Photo is
        /// sent as given and the two-factor entries stay unset. It returns 1 when both calls
        /// complete; any error is thrown.
        /// </summary>
        public static int CreateUpdateUserSecuritySettings(UserSecuritySettings objUSSValue, string strActionType, string AssignedBy)
        {
            try
            {
                SqlParameter[] sqlPara = new SqlParameter[12];
                sqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                sqlPara[0].Value = strActionType;
                sqlPara[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
                sqlPara[1].Value = objUSSValue.UserID;
                sqlPara[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                sqlPara[2].Value = CommonFunctions.EncryptText(objUSSValue.EmailId);
                sqlPara[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                sqlPara[3].Value = objUSSValue.Photo;
                sqlPara[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                sqlPara[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                sqlPara[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                sqlPara[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                sqlPara[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                sqlPara[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                sqlPara[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                sqlPara[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                sqlPara[11].Value = AssignedBy;
                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", sqlPara);
                // The second call reuses the same parameter objects and changes only the action,
                // user id and email, so AssignedBy and Photo carry over from the first call.
                sqlPara[0].Value = "update_ss_Approvers";
                sqlPara[1].Value = objUSSValue.UserID;
                sqlPara[2].Value = objUSSValue.EmailId;
                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", sqlPara);

                return 1;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Writes a user's second-factor details through the same procedure as the email settings.
        /// Mobile, device id, validation key, password and code pass through EncryptText, while
        /// SecretKey and the enabled flag are sent as given. The email and photo entries are left
        /// unset. It returns 1 when the call completes; errors are thrown.
        /// </summary>
        public static int CreateUpdateUserDualFactorOTP(UserDualFactorOTP objUDFOTP, string strActionType, string AssignedBy)
        {
            try
            {
                // Thirteen entries, one more than the security-settings call, with @sud_secretkey
                // added at the end.
                SqlParameter[] sqlPara = new SqlParameter[13];
                sqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                sqlPara[0].Value = strActionType;
                sqlPara[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
                sqlPara[1].Value = objUDFOTP.UserID;
                sqlPara[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                sqlPara[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                sqlPara[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                sqlPara[4].Value = objUDFOTP.DualFactorID;
                sqlPara[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                sqlPara[5].Value = objUDFOTP.IsEnabled;
                sqlPara[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                sqlPara[6].Value = CommonFunctions.EncryptText(objUDFOTP.MobileNo);
                sqlPara[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                sqlPara[7].Value = CommonFunctions.EncryptText(objUDFOTP.IMEIMAC);
                sqlPara[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                sqlPara[8].Value = CommonFunctions.EncryptText(objUDFOTP.ValidationKey);
                sqlPara[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                sqlPara[9].Value = CommonFunctions.EncryptText(objUDFOTP.ValidationPassword);
                sqlPara[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                sqlPara[10].Value = CommonFunctions.EncryptText(objUDFOTP.ValidationCode);
                sqlPara[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                sqlPara[11].Value = AssignedBy;
                sqlPara[12] = new SqlParameter("@sud_secretkey", SqlDbType.VarChar, 1000);
                sqlPara[12].Value = objUDFOTP.SecretKey;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", sqlPara);

                return 1;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Reads a user's security settings with action "select_ss". It returns null when the table
        /// is null or empty. Otherwise only the first row is used, the stored email is passed
        /// through DecryptText, and the audit fields are filled; photo and two-factor data are not
        /// read.
        /// </summary>
        public static UserSecuritySettings GetUserSecuritySettings(string pUserID)
        {
            try
            {
                UserSecuritySettings pUserSecuritySettings = null;

                // Twelve entries in the same order as CreateUpdateUserSecuritySettings; only the
                // action and the user id carry values.
                SqlParameter[] sqlPara = new SqlParameter[12];
                sqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                sqlPara[0].Value = "select_ss";
                sqlPara[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
                sqlPara[1].Value = pUserID;
                sqlPara[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                sqlPara[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                sqlPara[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                sqlPara[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                sqlPara[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                sqlPara[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                sqlPara[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                sqlPara[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                sqlPara[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                sqlPara[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                DataTable objTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", sqlPara);

                if (objTable != null)
                    if (objTable.Rows.Count > 0)
                    {
                        pUserSecuritySettings = new UserSecuritySettings();
                        pUserSecuritySettings.UserID = pUserID.ToString();
                        pUserSecuritySettings.EmailId = CommonFunctions.DecryptText(objTable.Rows[0]["sus_emailid"].ToString());
                        pUserSecuritySettings.CommonDetails.CreatedBy = objTable.Rows[0]["sus_created_by"].ToString();
                        pUserSecuritySettings.CommonDetails.ModifiedBy = objTable.Rows[0]["sus_modified_by"].ToString();
                        pUserSecuritySettings.CommonDetails.CreatedOn = CommonFunctions.ConvertToDateTime(objTable.Rows[0]["sus_created_on"].ToString());
                        pUserSecuritySettings.CommonDetails.ModifiedOn = CommonFunctions.ConvertToDateTime(objTable.Rows[0]["sus_modified_on"].ToString());
                    }
                    else
                        pUserSecuritySettings = null;

                return pUserSecuritySettings;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Builds and queues the new-user mail from the usp_CreateUpdateNewUser parameter values.
        /// Index 16 (display name) and index 2 (user name) are decrypted, and index 14, the
        /// created-by or modified-by value, is shown twice. The mail is not sent directly: it is
        /// inserted into the outbox with SendMode 1 through SetARCOSOutBox.
        /// </summary>
        private static void SendCreatedUserMail(SqlParameter[] usrParameters, string EmailID)
        {
            string EMail_toUserMail;
            string EMail_Subject;
            string EMail_Body;

            EMail_toUserMail = EmailID;
            EMail_Subject = "SELLERIX PAM New User Created";

            EMail_Body = CommonFunctions.DecryptText(usrParameters[16].Value.ToString()) + "(" + CommonFunctions.DecryptText(usrParameters[2].Value.ToString()) + ") has been Created for you in PAM by " + usrParameters[14].Value + "(" + usrParameters[14].Value + ") <BR>";
            EMail_Body = EMail_Body + "URL: " + CommonFunctions.ACMOURL + "<BR>";
            EMail_Body = EMail_Body + "User Id: " + CommonFunctions.DecryptText(usrParameters[2].Value.ToString()) + "<BR>";

            // Config entry "274"/"1" overrides the static
            // SendPasswordOfARCOSAUTHUsersInEmailNotification when a row exists. With no row, the
            // static keeps its earlier value, and because it is static the override also stays in
            // effect for later callers.
            DataTable objConfigTable = GetARCOSConfig("", "274", "1");
            if (objConfigTable != null)
            {
                if (objConfigTable.Rows.Count > 0)
                {
                    // aps_defaultvalue goes through Convert.ToInt32, so a non-numeric value throws
                    // out of this method before anything is queued.
                    CommonFunctionsUtils.SendPasswordOfARCOSAUTHUsersInEmailNotification = Convert.ToInt32(objConfigTable.Rows[0]["aps_defaultvalue"]);
                }
            }

            // When the setting is 1, a parameter 13 value equal to the ARCOSAUTH user type name
            // gets the decrypted password from index 3, and any other value gets the
            // domain-password line. Any setting other than 1 gets the contact-administrator line.
            if (CommonFunctionsUtils.SendPasswordOfARCOSAUTHUsersInEmailNotification == 1)
            {
                if (usrParameters[13].Value.ToString() == UserType.ARCOSAUTH.ToString())
                {
                    EMail_Body = EMail_Body + "Password: " + CommonFunctions.DecryptText(usrParameters[3].Value.ToString()) + "<BR>";
                }
                else
                    EMail_Body += "Password: Please Use Your Domain Password<BR>";
            }
            else
                EMail_Body += "Password: Please Contact Your Administrator<BR>";

            EMail_Body += "Please Change The Password On First Login.<BR>";
            ARCOSOutBox pValue = new ARCOSOutBox();
            pValue.SendMode = 1;
            pValue.SendTo = EMail_toUserMail;
            pValue.SendSubject = EMail_Subject;
            pValue.SendBodytext = EMail_Body;
            // Only outbox failures are rewrapped with the message prefix; earlier failures, such
            // as a decrypt or config error, leave the method unchanged.
            try
            {
                // Queued under the user name of CommonFunctions.LoggedInUser, not the workflow
                // requester.
                CommonFunctions.SetARCOSOutBox("insert", pValue, CommonFunctions.LoggedInUser.UserName);
            }
            catch (Exception ex)
            {
                throw (new Exception("Failed To Sent Email Notification to New Created User Error : " + ex.Message.ToString()));
            }
        }
        /// <summary>
        /// Extracts the procedure name from the first split piece of ActionData. Text with fewer
        /// than MaxXMLFormatTags pieces is rejected with an exception, and a null ActionData throws
        /// when Split is called.
        /// </summary>
        public static string GetWorkflowActionUSPName(ARCOSWorkflowDetails pValue)
        {
            try
            {
                string usrActionXML = pValue.ActionData;
                // RemoveEmptyEntries drops empty pieces, so adjacent separators add nothing and
                // the piece count can be lower than the number of separators.
                string[] objValues = usrActionXML.Split(new string[] { objAWDXML.USPParamSeparatorNewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (objValues.Length >= objAWDXML.MaxXMLFormatTags)
                {
                    return objAWDXML.GetDataFromXMLData_USPName(objValues[0]);
                }
                else
                {
                    throw new Exception("Transaction Action XML Length Less Than Required");
                }
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Rebuilds the parameter array for a replayed action. An empty array of the right shape is
        /// picked by procedure name, then its first paramcount entries are filled by position from
        /// the parameter pieces of ActionData. A name with no known layout throws. The
        /// usp_UserAndServerRequest branch returns early and takes its values from pValue.
        /// </summary>
        public static SqlParameter[] GenerateWorkflowActionSqlParameter(ARCOSWorkflowDetails pValue, string pUSPName)
        {
            try
            {
                SqlParameter[] objSQLPara = null;
                string usrActionXML = pValue.ActionData;
                string[] objValues = usrActionXML.Split(new string[] { objAWDXML.USPParamSeparatorNewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (objValues.Length >= objAWDXML.MaxXMLFormatTags)
                {
                    // paramcount is the count written by GenerateARCOSWorkflowActionXML. It must
                    // not exceed the chosen array's length, nor the number of pieces after the
                    // three header pieces, or the copy loop throws IndexOutOfRangeException.
                    int paramcount = CommonFunctionsUtils.GetInt32Value(objAWDXML.GetDataFromXMLData_USPParamCount(objValues[1]));
                    // These hand-written arrays must keep the same names, types and order as the
                    // matching *_WorkflowDetails builders, because the loop fills them purely by
                    // position.
                    if (pUSPName == "usp_UserAndGroupTransaction")
                    {
                        objSQLPara = new SqlParameter[]{
                             new SqlParameter("@ActionType",SqlDbType.VarChar,20)
                            ,new SqlParameter("@Userid",SqlDbType.VarChar,20)
                            ,new SqlParameter("@Groupid",SqlDbType.VarChar,20)
                            ,new SqlParameter("@AssignedBy",SqlDbType.VarChar,1000)
                            ,new SqlParameter("@Output",SqlDbType.BigInt)};
                        objSQLPara[4].Direction = ParameterDirection.Output;
                    }
                    // usp_UserAndServerTransaction gets its five-entry array here, but
                    // PerformWorkflowAction has no copy-back case for it.
                    if (pUSPName == "usp_UserAndServerTransaction")
                    {
                        objSQLPara = new SqlParameter[]{
                            new SqlParameter("@actiontype", SqlDbType.VarChar, 20),
                            new SqlParameter("@userid", SqlDbType.BigInt),
                            new SqlParameter("@serviceid", SqlDbType.BigInt),
                            new SqlParameter("@AssignedBy", SqlDbType.VarChar, 200),
                            new SqlParameter("@output", SqlDbType.Int)
                        };
                        objSQLPara[4].Direction = ParameterDirection.Output;
                    }
                    // The extra @domain entry puts the output at index 5; PerformWorkflowAction's
                    // offsets from the end depend on this six-entry shape.
                    if (pUSPName == "usp_ServerAndGroupTransaction")
                    {
                        objSQLPara = new SqlParameter[]{
                            new SqlParameter("@ActionType"
                            ,SqlDbType.VarChar,20)
                            ,new SqlParameter("@groupid"  ,SqlDbType.VarChar,20)
                            ,new SqlParameter("@serviceid",SqlDbType.VarChar,20)
                            ,new SqlParameter("@AssignedBy",SqlDbType.VarChar,1000)
                            ,new SqlParameter("@domain",SqlDbType.VarChar,200)
                            ,new SqlParameter("@Output",SqlDbType.BigInt)};
                        objSQLPara[5].Direction = ParameterDirection.Output;
                    }
                    if (pUSPName == "usp_ServerGroupAndUserGroupTransaction")
                    {
                        objSQLPara = new SqlParameter[]{
                            new SqlParameter("@ActionType",SqlDbType.VarChar,20)
                            ,new SqlParameter("@ugroupid",SqlDbType.VarChar,20)
                            ,new SqlParameter("@sgroupid",SqlDbType.VarChar,20)
                            ,new SqlParameter("@AssignedBy",SqlDbType.VarChar,1000)
                            ,new SqlParameter("@Output",SqlDbType.BigInt)};
                        objSQLPara[4].Direction = ParameterDirection.Output;
                    }
                    if (pUSPName == "usp_CreateUpdateNewUser")
                    {
                        // Users and service instances take their layout from the same
                        // USPSqlParameterMaster factories their builders used, which keeps
                        // positions aligned without listing them here.
                        USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                        objSQLPara = objUSPPara.GetSqlParameter_usp_CreateUpdateNewUser();
                    }
                    if (pUSPName == "usp_CreateUpdateServerInstance")
                    {
                        USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                        objSQLPara = objUSPPara.GetSqlParameter_usp_CreateUpdateServerInstance();
                    }

                    // Time-based requests ignore the parameter lines in ActionData: every value
                    // comes from pValue, and the method returns before the copy loop. The request
                    // is sent as an "insert" carrying the workflow's ids, time window, durations
                    // and the state of all five approvers.
                    if (pUSPName == "usp_UserAndServerRequest")
                    {
                        objSQLPara = UserServiceAccessRequest.GetSqlParameter_usp_UserAndServerRequest();
                        objSQLPara[0].Value = "insert";
                        objSQLPara[2].Value = 0;
                        objSQLPara[3].Value = pValue.TransactionForServiceID;
                        objSQLPara[4].Value = pValue.TransactionForUserID;
                        objSQLPara[5].Value = pValue.AccessType;
                        objSQLPara[6].Value = "";
                        objSQLPara[7].Value = pValue.FromTime;
                        objSQLPara[8].Value = pValue.ToTime;
                        objSQLPara[9].Value = pValue.Duration_DD;
                        objSQLPara[10].Value = pValue.Duration_HH;
                        objSQLPara[11].Value = pValue.Duration_MM;
                        objSQLPara[12].Value = pValue.Duration_SS;
                        objSQLPara[13].Value = pValue.SpecificTimeDays;
                        objSQLPara[14].Value = 1;
                        objSQLPara[15].Value = "";
                        objSQLPara[18].Value = pValue.CommonDetails.CreatedOn;
                        objSQLPara[20].Value = pValue.TransactionID;
                        objSQLPara[21].Value = pValue.CurrentStatus;
                        objSQLPara[22].Value = pValue.TransactionForUserID;
                        objSQLPara[23].Value = 1;
                        objSQLPara[29].Value = pValue.ActionOn;
                        objSQLPara[30].Value = "Admin_Workflow";
                        objSQLPara[32].Value = pValue.CommonDetails.CreatedOn;
                        objSQLPara[33].Value = pValue.CommonDetails.UserID;
                        objSQLPara[39].Value = pValue.WorkflowMatrixID;
                        objSQLPara[40].Value = pValue.ApprovalLevels;
                        objSQLPara[41].Value = pValue.CurrentLevel;
                        objSQLPara[42].Value = pValue.Approver1ID;
                        objSQLPara[43].Value = pValue.Approver1Mode;
                        objSQLPara[44].Value = pValue.Approver1User;
                        objSQLPara[45].Value = pValue.Approver1EmailID;
                        objSQLPara[46].Value = pValue.Approver1MobileNo;
                        objSQLPara[47].Value = pValue.Approver1IsNotified;
                        objSQLPara[48].Value = pValue.Approver1LastNotified;
                        objSQLPara[49].Value = pValue.Approver1Status;
                        objSQLPara[50].Value = pValue.Approver1StutusOn;
                        objSQLPara[51].Value = pValue.Approver1StatusFrom;
                        objSQLPara[52].Value = pValue.Approver1StatusComment;
                        objSQLPara[53].Value = pValue.Approver1StatusSessionID;
                        objSQLPara[54].Value = pValue.Approver2ID;
                        objSQLPara[55].Value = pValue.Approver2Mode;
                        objSQLPara[56].Value = pValue.Approver2User;
                        objSQLPara[57].Value = pValue.Approver2EmailID;
                        objSQLPara[58].Value = pValue.Approver2MobileNo;
                        objSQLPara[59].Value = pValue.Approver2IsNotified;
                        objSQLPara[60].Value = pValue.Approver2LastNotified;
                        objSQLPara[61].Value = pValue.Approver2Status;
                        objSQLPara[62].Value = pValue.Approver2StutusOn;
                        objSQLPara[63].Value = pValue.Approver2StatusFrom;
                        objSQLPara[64].Value = pValue.Approver2StatusComment;
                        objSQLPara[65].Value = pValue.Approver2StatusSessionID;
                        objSQLPara[66].Value = pValue.Approver3ID;
                        objSQLPara[67].Value = pValue.Approver3Mode;
                        objSQLPara[68].Value = pValue.Approver3User;
                        objSQLPara[69].Value = pValue.Approver3EmailID;
                        objSQLPara[70].Value = pValue.Approver3MobileNo;
                        objSQLPara[71].Value = pValue.Approver3IsNotified;
                        objSQLPara[72].Value = pValue.Approver3LastNotified;
                        objSQLPara[73].Value = pValue.Approver3Status;
                        objSQLPara[74].Value = pValue.Approver3StutusOn;
                        objSQLPara[75].Value = pValue.Approver3StatusFrom;
                        objSQLPara[76].Value = pValue.Approver3StatusComment;
                        objSQLPara[77].Value = pValue.Approver3StatusSessionID;
                        objSQLPara[78].Value = pValue.Approver4ID;
                        objSQLPara[79].Value = pValue.Approver4Mode;
                        objSQLPara[80].Value = pValue.Approver4User;
                        objSQLPara[81].Value = pValue.Approver4EmailID;
                        objSQLPara[82].Value = pValue.Approver4MobileNo;
                        objSQLPara[83].Value = pValue.Approver4IsNotified;
                        objSQLPara[84].Value = pValue.Approver4LastNotified;
                        objSQLPara[85].Value = pValue.Approver4Status;
                        objSQLPara[86].Value = pValue.Approver4StutusOn;
                        objSQLPara[87].Value = pValue.Approver4StatusFrom;
                        objSQLPara[88].Value = pValue.Approver4StatusComment;
                        objSQLPara[89].Value = pValue.Approver4StatusSessionID;
                        objSQLPara[90].Value = pValue.Approver5ID;
                        objSQLPara[91].Value = pValue.Approver5Mode;
                        objSQLPara[92].Value = pValue.Approver5User;
                        objSQLPara[93].Value = pValue.Approver5EmailID;
                        objSQLPara[94].Value = pValue.Approver5MobileNo;
                        objSQLPara[95].Value = pValue.Approver5IsNotified;
                        objSQLPara[96].Value = pValue.Approver5LastNotified;
                        objSQLPara[97].Value = pValue.Approver5Status;
                        objSQLPara[98].Value = pValue.Approver5StutusOn;
                        objSQLPara[99].Value = pValue.Approver5StatusFrom;
                        objSQLPara[100].Value = pValue.Approver5StatusComment;
                        objSQLPara[101].Value = pValue.Approver5StatusSessionID;
                        objSQLPara[102].Value = pValue.AllowedFromTime;
                        objSQLPara[103].Value = pValue.AllowedToTime;
                        // Counted from the end of the array returned by
                        // GetSqlParameter_usp_UserAndServerRequest: the entry at Length - 12
                        // becomes output and the one at Length - 11 gets TransactionForLOBID, so
                        // both move if that factory's length changes.
                        objSQLPara[objSQLPara.Length - 12].Direction = ParameterDirection.Output;
                        objSQLPara[objSQLPara.Length - 11].Value = pValue.TransactionForLOBID;
                        return objSQLPara;
                    }

                    // usp_ModifyData replay uses the same factory as ModifyData below, so its
                    // action text must list entries in that order.
                    if (pUSPName == "usp_ModifyData")
                    {
                        USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                        objSQLPara = objUSPPara.GetSqlParameter_usp_ModifyData();
                    }

                    // Reached when no branch above matched the name, for example for an action
                    // text naming a procedure this method has no layout for.
                    if (objSQLPara == null)
                    {
                        throw new Exception("Does Not Contain Definition For SqlParameters For " + pUSPName);
                    }

                    for (int i = 0; i <= paramcount - 1; i++)
                    {
                        // 3 Is The Fixed Count Starting Point For Array objValues
                        // PARAM + PARAMCOUNT + USPNAME
                        string[] objParams = objValues[3 + i].Split(new string[] { objAWDXML.USPParamSeparator }, StringSplitOptions.RemoveEmptyEntries);
                        // Each entry is split on USPParamSeparator with empty pieces removed, so
                        // an entry written with an empty value gives one piece and its parameter
                        // is set to null. Only the second piece is used, so a value that itself
                        // contained the separator is cut at its first occurrence.
                        if (objParams.Length >= 2)
                        {
                            // Bit parameters report DbType.Boolean. They become true only for "1"
                            // or any casing of "true", and false for anything else, including "0"
                            // and "False". Other types receive the raw string and rely on
                            // conversion when the command runs.
                            if (objSQLPara[i].DbType == DbType.Boolean)
                            {
                                objSQLPara[i].Value = (objParams[1].Equals("1") || objParams[1].ToLower().Equals("true")) ? true : false;
                            }
                            else
                            {
                                objSQLPara[i].Value = objParams[1];
                            }
                        }
                        else
                        {
                            objSQLPara[i].Value = null;
                        }
                    }
                }
                else
                {
                    throw new Exception("Transaction Action XML Length Less Than Required");
                }
                return objSQLPara;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Builds the readable description of a workflow from the matrix's object type and
        /// operation type, inserting pParam1 and pParam2 into fixed sentences. For example, object
        /// type UserToServices with operation Assigned, pParam1 "u1" and pParam2 "g1", gives "User
        /// u1 Assigned To g1 User Group". Any object type outside the six handled, or an operation
        /// not listed for it, throws.
        /// </summary>
        public static string GenerateARCOSWorkflowDetails(ARCOSWorkFlowMatrix pValue, string pParam1, string pParam2)
        {
            try
            {
                string strTranDesc = null;
                //User To User Group
                if (pValue.ObjectTypeID == (int)ARCOSObjectTypes.UserToServices)    // 4
                {
                    if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Assigned)
                    {   //04 Assigned
                        strTranDesc = "User " + pParam1 + " Assigned To " + pParam2 + " User Group";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Revoked)
                    {                          //05 Revoked
                        strTranDesc = "User " + pParam1 + " Revoked From " + pParam2 + " User Group";
                    }
                    else
                    {
                        strTranDesc = null;
                        throw new Exception("Unknown, SELLERIX PAM Workflow Operation Type Details");
                    }
                }
                //Service To User
                else if (pValue.ObjectTypeID == (int)ARCOSObjectTypes.ServiceGroupToService)    // 6
                {
                    if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Assigned)
                    {   //04 Assigned
                        strTranDesc = "Service " + pParam1 + " Assigned To " + pParam2 + " User";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Revoked)
                    {                                //05 Revoked
                        strTranDesc = "Service " + pParam1 + " Revoked From " + pParam2 + " User";
                    }
                    else
                    {
                        strTranDesc = null;
                        throw new Exception("Unknown, SELLERIX PAM Workflow Operation Type Details");
                    }
                }
                //Service To Service Groups
                else if (pValue.ObjectTypeID == (int)ARCOSObjectTypes.ServiceToServiceGroup)     // 5
                {
                    if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Assigned)
                    {   // 04 Assigned
                        strTranDesc = "Service " + pParam1 + " Assigned To " + pParam2 + " Service Group";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Revoked)
                    {                          // 05 Revoked
                        strTranDesc = "Service " + pParam1 + " Revoked From " + pParam2 + " Service Group";
                    }
                    else
                    {
                        strTranDesc = null;
                        throw new Exception("Unknown, SELLERIX PAM Workflow Operation Type Details");
                    }
                }
                //ServiceGroup To UserGroup
                else if (pValue.ObjectTypeID == (int)ARCOSObjectTypes.ServiceGroupToUserGroup)     // 7
                {
                    if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Assigned)
                    {   // 04 Assigned
                        strTranDesc = "Service Group " + pParam1 + " Assigned To " + pParam2 + " User Group";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Revoked)
                    {   // 05 Revoked
                        strTranDesc = "Service Group " + pParam1 + " Revoked From " + pParam2 + " User Group";
                    }
                    else
                    {
                        strTranDesc = null;
                        throw new Exception("Unknown, SELLERIX PAM Workflow Operation Type Details");
                    }
                }
                //UsersCRUD
                else if (pValue.ObjectTypeID == (int)ARCOSObjectTypes.Users)                       // 02
                {
                    // Only the Users and Servers object types accept Created, Updated and Deleted;
                    // the four link types above accept only Assigned and Revoked, and any other
                    // operation throws.
                    if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Created)
                    {   // 01 Created
                        strTranDesc = "User " + pParam1 + " Created To " + pParam2 + " User List";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Updated)
                    {               // 02 Updated
                        strTranDesc = "User " + pParam1 + " Updated From " + pParam2 + " User List";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Revoked)
                    {              // 05 Revoked
                        strTranDesc = "User " + pParam1 + " Revoked From " + pParam2 + " User List";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Deleted)
                    {              // 03 Deleted
                        strTranDesc = "User " + pParam1 + " Deleted From " + pParam2 + " User List";
                    }
                    else
                    {
                        strTranDesc = null;
                        throw new Exception("Unknown, SELLERIX PAM Workflow Operation Type Details");
                    }
                }
                //ServiceInstanceCRUD
                else if (pValue.ObjectTypeID == (int)ARCOSObjectTypes.Servers)                     // 03
                {
                    if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Created)
                    {   // 01 Created
                        strTranDesc = "Service " + pParam1 + " Created To " + pParam2 + " Service List";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Updated)
                    {              // 02 Updated
                        strTranDesc = "Service " + pParam1 + " Updated From " + pParam2 + " Service List";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Revoked)
                    {             // 05 Revoked
                        strTranDesc = "Service " + pParam1 + " Revoked From " + pParam2 + " Service List";
                    }
                    else if (pValue.OperationTypeID == (int)ARCOSOperationTypes.Deleted)
                    {             // 03 Deleted
                        strTranDesc = "Service " + pParam1 + " Deleted From " + pParam2 + " Service List";
                    }
                    else
                    {
                        strTranDesc = null;
                        throw new Exception("Unknown, SELLERIX PAM Workflow Operation Type Details");
                    }
                }
                else
                {
                    // An object type outside the six listed ends here, and the exception reaches
                    // the caller through the rethrowing catch.
                    strTranDesc = null;
                    throw new Exception("Unknown, SELLERIX PAM Workflow Object Type Details");
                }

                return strTranDesc;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }

        }
        public static DataTable GetDelegationDetails(string pActionType, int UserId, string loginUserID, string ApprovalType)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetOrSetWorkFlowDelegationDetail();
                objSQLPara[0].Value = pActionType;
                objSQLPara[3].Value = UserId;
                objSQLPara[4].Value = loginUserID;
                objSQLPara[9].Value = ApprovalType;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetWorkFlowDelegationDetail", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        public static DataTable GetDelegationDetails(string pActionType, string UserId, string loginUserID, string ApprovalType)
        {
            try
            {
                SqlParameter[] objSQLPara = GetSqlParameter_usp_GetOrSetWorkFlowDelegationDetail();
                objSQLPara[0].Value = pActionType;
                objSQLPara[12].Value = UserId;
                objSQLPara[4].Value = loginUserID;
                objSQLPara[9].Value = ApprovalType;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetWorkFlowDelegationDetail", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        public static string UserAndGroupTransaction_WorkflowDetails(int UserID, int GroupID, string AssignedBy, string strOperation)
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                    new SqlParameter("@Userid",SqlDbType.VarChar,20),
                    new SqlParameter("@Groupid",SqlDbType.VarChar,20),
                    new SqlParameter("@AssignedBy",SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",SqlDbType.BigInt)};

                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = UserID;
                objSQLPara[2].Value = GroupID;
                objSQLPara[3].Value = AssignedBy;
                objSQLPara[4].Value = 0;
                objSQLPara[4].Direction = ParameterDirection.Output;

                return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_UserAndGroupTransaction");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns a time-based user-to-service request into four entries under the name
        /// usp_UserAndServerRequest. On replay these entries are not copied, because
        /// GenerateWorkflowActionSqlParameter fills that procedure's parameters from the workflow
        /// record. Unlike the other builders it has no try block, so errors pass straight to the
        /// caller.
        /// </summary>
        public static string UserAndServerTransactionTimebased_WorkflowDetails(int ServerID, int UserID, string AssignedBy, string strOperation)
        {
            SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                    new SqlParameter("@userid",SqlDbType.BigInt),
                    new SqlParameter("@serviceid",SqlDbType.BigInt),
                    new SqlParameter("@AssignedBy",SqlDbType.VarChar,200)};

            objSQLPara[0].Value = strOperation;
            objSQLPara[1].Value = UserID;
            objSQLPara[2].Value = ServerID;
            objSQLPara[3].Value = AssignedBy;

            return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_UserAndServerRequest");

        }

        public static string UserAndServerTransaction_WorkflowDetails(int ServerID, int UserID, string AssignedBy, string strOperation)
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@actiontype", SqlDbType.VarChar, 20),
                    new SqlParameter("@userid", SqlDbType.BigInt),
                    new SqlParameter("@serviceid", SqlDbType.BigInt),
                    new SqlParameter("@AssignedBy", SqlDbType.VarChar, 200),
                    new SqlParameter("@output", SqlDbType.Int) };

                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = UserID;
                objSQLPara[2].Value = ServerID;
                objSQLPara[3].Value = AssignedBy;
                objSQLPara[4].Value = 0;
                objSQLPara[4].Direction = ParameterDirection.Output;

                return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_UserAndServerTransaction");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static string ServerAndGroupTransaction_WorkflowDetails(int ServerID, int GroupID, string AssignedBy, string Domain, string strOperation)
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                     new SqlParameter("@ActionType",SqlDbType.VarChar,20)
                    ,new SqlParameter("@groupid"  ,SqlDbType.VarChar,20)
                    ,new SqlParameter("@serviceid",SqlDbType.VarChar,20)
                    ,new SqlParameter("@AssignedBy",SqlDbType.VarChar,1000)
                    ,new SqlParameter("@domain",SqlDbType.VarChar,200)
                    ,new SqlParameter("@Output",SqlDbType.BigInt)};
                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = GroupID;
                objSQLPara[2].Value = ServerID;
                objSQLPara[3].Value = AssignedBy;
                objSQLPara[4].Value = Domain;
                objSQLPara[5].Value = 0;
                objSQLPara[5].Direction = ParameterDirection.Output;

                return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_ServerAndGroupTransaction");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static string ServerGroupAndUserGroupTransaction_WorkflowDetails(int ServerGroupID, int UserGroupID, string AssignedBy, string strOperation)
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[]{
                    new SqlParameter("@ActionType",SqlDbType.VarChar,20)
                    ,new SqlParameter("@ugroupid",SqlDbType.VarChar,20)
                    ,new SqlParameter("@sgroupid",SqlDbType.VarChar,20)
                    ,new SqlParameter("@AssignedBy",SqlDbType.VarChar,1000)
                    ,new SqlParameter("@Output",SqlDbType.BigInt)};
                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = UserGroupID;
                objSQLPara[2].Value = ServerGroupID;
                objSQLPara[3].Value = AssignedBy;
                objSQLPara[4].Value = 0;
                objSQLPara[4].Direction = ParameterDirection.Output;

                return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_ServerGroupAndUserGroupTransaction");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns a user create or update into action text using the same factory as replay, so
        /// positions line up on both sides. User name, password, domain, display name and both
        /// aliases are encrypted first, so the action text holds encrypted forms, which
        /// SendCreatedUserMail decrypts. Entries not assigned here are written with whatever the
        /// factory left in them.
        /// </summary>
        public static string UserTransaction_WorkflowDetails(Users pValue, string strOperation)
        {
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_CreateUpdateNewUser();
                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = pValue.CommonDetails.ID;
                objSQLPara[2].Value = CommonFunctionsUtils.EncryptText(pValue.UserName);
                objSQLPara[3].Value = CommonFunctionsUtils.EncryptText(pValue.Password);
                // The admin flag at index 4 is true only for UserType.Admin; every other user type
                // sends false.
                if (pValue.UserType == UserType.Admin)
                    objSQLPara[4].Value = true;
                else
                    objSQLPara[4].Value = false;
                objSQLPara[5].Value = pValue.CommonDetails.ValidUntil;
                objSQLPara[6].Value = pValue.PDropUser;
                objSQLPara[7].Value = pValue.PNewServices;
                objSQLPara[8].Value = pValue.PPasswordChange;
                objSQLPara[9].Value = pValue.PShowPassword;
                objSQLPara[10].Value = pValue.PGroup;
                objSQLPara[11].Value = pValue.PTemplate;
                objSQLPara[12].Value = pValue.PProfile;
                objSQLPara[13].Value = CommonFunctionsUtils.EncryptText(pValue.DomainName);
                // Index 14 carries CreatedBy for "insert", "insertuser" and "checked", and
                // ModifiedBy for any other operation; SendCreatedUserMail shows this value as the
                // creator.
                if (strOperation == "insert" || strOperation == "insertuser")
                    objSQLPara[14].Value = pValue.CommonDetails.CreatedBy;
                else if (strOperation == "checked")
                    objSQLPara[14].Value = pValue.CommonDetails.CreatedBy;
                else
                    objSQLPara[14].Value = pValue.CommonDetails.ModifiedBy;

                objSQLPara[15].Value = pValue.CheckedBy;
                objSQLPara[16].Value = CommonFunctionsUtils.EncryptText(pValue.UserDisplayName);
                // Index 17 carries UserGroup. PerformWorkflowAction tests this slot to decide
                // between storing the email and mobile from the action text and mailing an already
                // stored address.
                objSQLPara[17].Value = pValue.UserGroup;
                objSQLPara[18].Value = pValue.EmailID;
                objSQLPara[26].Value = 0;
                objSQLPara[27].Value = pValue.LOBID;
                objSQLPara[28].Value = CommonFunctionsUtils.EncryptText(pValue.UserNameAlias);
                objSQLPara[29].Value = CommonFunctionsUtils.EncryptText(pValue.UserPasswordAlias);
                objSQLPara[30].Value = pValue.PAssignAllServices;
                objSQLPara[32].Value = pValue.Description1;
                objSQLPara[33].Value = pValue.Description1Name;
                objSQLPara[34].Value = pValue.Description1Value;
                objSQLPara[35].Value = pValue.Description2;
                objSQLPara[36].Value = pValue.Description2Name;
                objSQLPara[37].Value = pValue.Description2Value;
                objSQLPara[38].Value = pValue.Description3;
                objSQLPara[39].Value = pValue.Description3Name;
                objSQLPara[40].Value = pValue.Description3Value;
                objSQLPara[41].Value = pValue.Description4;
                objSQLPara[42].Value = pValue.Description4Name;
                objSQLPara[43].Value = pValue.Description4Value;
                objSQLPara[44].Value = pValue.ATSPin;

                return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_CreateUpdateNewUser");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns a service-instance create or update into action text using the same factory that
        /// replay uses. Connection details pass through EncryptText, the service password through
        /// EncryptText_XWD, and the three boolean options become 1 or 0. ServerTypes is written at
        /// index 29.
        /// </summary>
        public static string ServiceTransaction_WorkflowDetails(Servers pValue, string strOperation)
        {
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_CreateUpdateServerInstance();
                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = pValue.CommonDetails.ID;
                objSQLPara[2].Value = (int)pValue.ServerServiceType;
                objSQLPara[3].Value = CommonFunctionsUtils.EncryptText(pValue.ServiceUserName);
                objSQLPara[4].Value = CommonFunctionsUtils.EncryptText_XWD(pValue.ServicePassword);
                objSQLPara[5].Value = CommonFunctionsUtils.EncryptText(pValue.HostName);
                objSQLPara[6].Value = CommonFunctionsUtils.EncryptText(pValue.IPAddress);
                objSQLPara[7].Value = pValue.CommonDetails.ValidUntil;
                objSQLPara[8].Value = pValue.CommonDetails.CreatedBy;
                objSQLPara[9].Value = CommonFunctionsUtils.EncryptText(pValue.Domain);
                objSQLPara[10].Value = CommonFunctionsUtils.EncryptText(pValue.DBInstanceName);
                objSQLPara[11].Value = CommonFunctionsUtils.EncryptText(pValue.Port);
                if (pValue.RDPEnetrpriseManager) objSQLPara[12].Value = 1; else objSQLPara[12].Value = 0;
                if (pValue.IsUserLockToConsole) objSQLPara[13].Value = 1; else objSQLPara[13].Value = 0;
                objSQLPara[14].Value = pValue.UseServerID;
                objSQLPara[15].Value = CommonFunctionsUtils.EncryptText(pValue.Field1);
                objSQLPara[16].Value = CommonFunctionsUtils.EncryptText(pValue.Field2);
                objSQLPara[17].Value = CommonFunctionsUtils.EncryptText(pValue.Field3);
                objSQLPara[18].Value = CommonFunctionsUtils.EncryptText(pValue.Field4);
                objSQLPara[19].Value = 0;
                objSQLPara[20].Value = pValue.LOBID;
                if (pValue.NamedService) objSQLPara[21].Value = 1; else objSQLPara[21].Value = 0;
                objSQLPara[23].Value = pValue.DynamicPort;
                objSQLPara[24].Value = CommonFunctionsUtils.EncryptText(pValue.ServiceUserDisplayName);
                objSQLPara[25].Value = CommonFunctionsUtils.EncryptText(pValue.ServiceUserDescription);
                objSQLPara[26].Value = pValue.IsKeyEnabled;
                objSQLPara[27].Value = pValue.IsRoboticProcess;
                objSQLPara[28].Value = pValue.AllowXwdReq;
                objSQLPara[29].Value = pValue.ServerTypes;

                return GenerateARCOSWorkflowActionXML(objSQLPara, "usp_CreateUpdateServerInstance");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs usp_CreateUpdateServerInstance at once rather than through a workflow. It uses the
        /// same mapping as ServiceTransaction_WorkflowDetails, except that index 29 (ServerTypes)
        /// is not set. It returns the first cell of the first result row as an int; no row makes
        /// Rows[0] throw, and that exception is rethrown.
        /// </summary>
        public static int CreateUpdateServerInstance(Servers pValue, string strOperation)
        {
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_CreateUpdateServerInstance();
                objSQLPara[0].Value = strOperation;
                objSQLPara[1].Value = pValue.CommonDetails.ID;
                objSQLPara[2].Value = (int)pValue.ServerServiceType;
                objSQLPara[3].Value = CommonFunctionsUtils.EncryptText(pValue.ServiceUserName);
                objSQLPara[4].Value = CommonFunctionsUtils.EncryptText_XWD(pValue.ServicePassword);
                objSQLPara[5].Value = CommonFunctionsUtils.EncryptText(pValue.HostName);
                objSQLPara[6].Value = CommonFunctionsUtils.EncryptText(pValue.IPAddress);
                objSQLPara[7].Value = pValue.CommonDetails.ValidUntil;
                objSQLPara[8].Value = pValue.CommonDetails.CreatedBy;
                objSQLPara[9].Value = CommonFunctionsUtils.EncryptText(pValue.Domain);
                objSQLPara[10].Value = CommonFunctionsUtils.EncryptText(pValue.DBInstanceName);
                objSQLPara[11].Value = CommonFunctionsUtils.EncryptText(pValue.Port);
                if (pValue.RDPEnetrpriseManager) objSQLPara[12].Value = 1; else objSQLPara[12].Value = 0;
                if (pValue.IsUserLockToConsole) objSQLPara[13].Value = 1; else objSQLPara[13].Value = 0;
                objSQLPara[14].Value = pValue.UseServerID;
                objSQLPara[15].Value = CommonFunctionsUtils.EncryptText(pValue.Field1);
                objSQLPara[16].Value = CommonFunctionsUtils.EncryptText(pValue.Field2);
                objSQLPara[17].Value = CommonFunctionsUtils.EncryptText(pValue.Field3);
                objSQLPara[18].Value = CommonFunctionsUtils.EncryptText(pValue.Field4);
                objSQLPara[19].Value = 0;
                objSQLPara[20].Value = pValue.LOBID;
                if (pValue.NamedService) objSQLPara[21].Value = 1; else objSQLPara[21].Value = 0;
                objSQLPara[23].Value = pValue.DynamicPort;
                objSQLPara[24].Value = CommonFunctionsUtils.EncryptText(pValue.ServiceUserDisplayName);
                objSQLPara[25].Value = CommonFunctionsUtils.EncryptText(pValue.ServiceUserDescription);
                objSQLPara[26].Value = pValue.IsKeyEnabled;
                objSQLPara[27].Value = pValue.IsRoboticProcess;
                objSQLPara[28].Value = pValue.AllowXwdReq;
                string strID = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_CreateUpdateServerInstance", objSQLPara).Rows[0][0].ToString();

                return CommonFunctionsUtils.GetInt32Value(strID);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Prints a password envelope for a new service only when
        /// IsGeneratePasswordEnvelopeForNewServiceEnabled returns true. It returns -1 when the
        /// feature is off or any exception occurs; otherwise it passes on NewPasswordEnvelopPrint's
        /// result, which is itself -1 on failure.
        /// </summary>
        public static int GeneratePasswordEnvelopeForNewService(int ServerID, int PrintedBy)
        {
            try
            {
                if (IsGeneratePasswordEnvelopeForNewServiceEnabled())
                {
                    return NewPasswordEnvelopPrint(ServerID, PrintedBy);
                }
            }
            catch (Exception)
            {
                // Supress
            }

            return -1;
        }

        public static int NewPasswordEnvelopPrint(int ServerID, int PrintedBy)
        {
            try
            {
                SqlParameter[] objSQLPara = new SqlParameter[3];
                objSQLPara[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                objSQLPara[0].Value = ServerID;
                objSQLPara[1] = new SqlParameter("@PrintedByID", SqlDbType.BigInt);
                objSQLPara[1].Value = PrintedBy;
                objSQLPara[2] = new SqlParameter("@OutPut", SqlDbType.BigInt);
                objSQLPara[2].Value = 0;
                objSQLPara[2].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_NewPasswordEnvelopPrint", objSQLPara);

                // The output is compared as text, so only an exact "0" takes the -1 branch.
                if (objSQLPara[2].Value.ToString() != "0")
                    return CommonFunctionsUtils.GetInt32Value(objSQLPara[2].Value.ToString());
                else
                    return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Reads config entry "134"/"0" and treats its default value as enabled only when it is
        /// exactly "1". No row, a null table or any exception gives false.
        /// </summary>
        public static bool IsGeneratePasswordEnvelopeForNewServiceEnabled()
        {
            try
            {
                DataTable objTable = GetARCOSConfig("", "134", "0");
                if (objTable != null)
                    if (objTable.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(objTable.Rows[0]["aps_defaultvalue"].ToString());
                    }
            }
            catch (Exception)
            {
                // Supress
            }

            return false;
        }
        /// <summary>
        /// Fills the first three entries of the config parameter set and returns the procedure's
        /// table. Errors are rethrown; IsGeneratePasswordEnvelopeForNewServiceEnabled suppresses
        /// them, while SendCreatedUserMail lets them through.
        /// </summary>
        public static DataTable GetARCOSConfig(string ActionType, string aps_id, string aps_id_subid)
        {
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_GetARCOSConfig();
                objSQLPara[0].Value = ActionType;
                objSQLPara[1].Value = aps_id;
                objSQLPara[2].Value = aps_id_subid;
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSConfig", objSQLPara);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        /// <summary>
        /// Only the exact string "1" gives true; "true", " 1" and null all give false. Comparing
        /// null with == does not throw, so null reaches the plain false return.
        /// </summary>
        public static bool GetBooleanFrom1OR0(string pValue)
        {
            try
            {
                if (pValue == "1")
                    return true;

                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Adds an audit row through usp_AddNewLogToARCOSLog and returns its id from the first
        /// result cell, or -1 if nothing was logged or anything failed. Null texts become empty
        /// strings first. MakerUserId fills the user entry, and user is used only when MakerUserId
        /// is null or empty.
        /// </summary>
        public static int ARCOSServerLogging(ARCOSObjectTypes objType, ARCOSOperationTypes oprType, string strObjectRef, string strOldValue, string strNewValue, string MakerUserId = "", string user = "")
        {
            int intARCOSLogID = -1;
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_AddNewLogToARCOSLog();
                if (strObjectRef == null) strObjectRef = "";
                if (strOldValue == null) strOldValue = "";
                if (strNewValue == null) strNewValue = "";
                objSQLPara[1].Value = (int)objType;
                objSQLPara[2].Value = (int)oprType;
                objSQLPara[3].Value = strObjectRef;
                objSQLPara[4].Value = strOldValue;
                objSQLPara[5].Value = strNewValue;
                if (MakerUserId != null && MakerUserId != "")
                {
                    objSQLPara[6].Value = MakerUserId;
                }
                else
                {
                    objSQLPara[6].Value = user;
                }

                // When reference, old and new values are all blank, only a Services entry with a
                // "Created" operation is logged; any other blank entry is skipped and returns -1.
                if (strObjectRef.Trim() == "" && strOldValue.Trim() == "" && strNewValue.Trim() == "")
                {
                    if (objType == ARCOSObjectTypes.Services && Convert.ToString(oprType) == "Created")
                    {
                        if (strNewValue != "EvdaNia.ARCOSWorkFlowMatrix")
                        {
                            // Rows[0][0] on an empty result throws, and the empty catch then
                            // leaves -1 as the return value.
                            intARCOSLogID = GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_AddNewLogToARCOSLog", objSQLPara).Rows[0][0].ToString());
                        }
                    }
                }
                else
                {
                    // A new value equal to "EvdaNia.ARCOSWorkFlowMatrix" is not logged. That is
                    // the text object.ToString gives for that type unless the type overrides
                    // ToString.
                    if (strNewValue != "EvdaNia.ARCOSWorkFlowMatrix")
                    {
                        intARCOSLogID = GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_AddNewLogToARCOSLog", objSQLPara).Rows[0][0].ToString());
                    }
                }
            }
            catch (Exception)
            {
                // Supress Debug Logging
            }

            return intARCOSLogID;
        }
        /// <summary>
        /// Converts via ToString and Convert.ToInt32: "12" gives 12, while null, "", "abc" or a
        /// value beyond int range give -1, which cannot be told apart from a stored -1.
        /// </summary>
        public static int GetInt32Value(object Value)
        {
            try
            {
                return System.Convert.ToInt32(Value.ToString());
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Computes the next password-history id as the current maximum plus one, so "41" gives 42.
        /// An empty table gives 1. Any error, such as a null table or an empty or non-numeric
        /// maximum, returns 0.
        /// </summary>
        public static int CreatePasswordHistoryLogID()
        {
            int returnID = 0;
            try
            {
                DataTable objTemp;
                ARCOSCommonSelectParameter strOutput = new ARCOSCommonSelectParameter();

                strOutput.ActionType = "CreatePasswordHistoryLogID";
                objTemp = GetSelectData(strOutput);
                if (objTemp.Rows.Count > 0)
                {
                    returnID = Convert.ToInt32(objTemp.Rows[0]["maxsphlogid"].ToString()) + 1;

                }
                else
                {
                    returnID = 1;
                }

                return returnID;
            }
            catch
            {
                //Supress Error
            }
            return returnID;
        }
        /// <summary>
        /// Copies all 27 fields of ARCOSCommonSelectParameter into usp_GetSelectData by position
        /// and returns the resulting table; the action type decides what the procedure selects.
        /// </summary>
        public static DataTable GetSelectData(ARCOSCommonSelectParameter commonSelectParameter)
        {
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_GetSelectData();
                objSQLPara[0].Value = commonSelectParameter.ActionType;
                objSQLPara[1].Value = commonSelectParameter.UserID;
                objSQLPara[2].Value = commonSelectParameter.ServerID;
                objSQLPara[3].Value = commonSelectParameter.ServerTypeID;
                objSQLPara[4].Value = commonSelectParameter.ServerGroupID;
                objSQLPara[5].Value = commonSelectParameter.ServerCommand;
                objSQLPara[6].Value = commonSelectParameter.UserTypes;
                objSQLPara[7].Value = commonSelectParameter.SearchData1;
                objSQLPara[8].Value = commonSelectParameter.SearchData2;
                objSQLPara[9].Value = commonSelectParameter.sad_id;
                objSQLPara[10].Value = commonSelectParameter.sad_domain_name;
                objSQLPara[11].Value = commonSelectParameter.sad_isactive;
                objSQLPara[12].Value = commonSelectParameter.pcc_pcm_id;
                objSQLPara[13].Value = commonSelectParameter.pIPAddress;
                objSQLPara[14].Value = commonSelectParameter.FromDate;
                objSQLPara[15].Value = commonSelectParameter.ToDate;
                objSQLPara[16].Value = commonSelectParameter.sph_id;
                objSQLPara[17].Value = commonSelectParameter.tbv_id;
                objSQLPara[18].Value = commonSelectParameter.tbv_value;
                objSQLPara[19].Value = commonSelectParameter.sws_connection_id;
                objSQLPara[20].Value = commonSelectParameter.UserName;
                objSQLPara[21].Value = commonSelectParameter.Wft_trans_id;
                objSQLPara[22].Value = commonSelectParameter.ProfileID;
                objSQLPara[23].Value = commonSelectParameter.SessionLogID;
                objSQLPara[24].Value = commonSelectParameter.OperationBy;
                objSQLPara[25].Value = commonSelectParameter.Output;

                objSQLPara[26].Value = commonSelectParameter.LOBID;
                var dt = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetSelectData", objSQLPara);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sends the thirty free fields plus pic, OperationBy and LOBID to usp_ModifyData. It
        /// returns 1 when the call completes and 0 on any exception, so callers never see the error
        /// itself.
        /// </summary>
        public static int ModifyData(ARCOSCommonModifyParameter commonModifyParameter)
        {
            try
            {
                USPSqlParameterMaster objUSPPara = new USPSqlParameterMaster();
                SqlParameter[] objSQLPara = objUSPPara.GetSqlParameter_usp_ModifyData();
                objSQLPara[0].Value = commonModifyParameter.ActionType;
                objSQLPara[1].Value = commonModifyParameter.Freefield1;
                objSQLPara[2].Value = commonModifyParameter.Freefield2;
                objSQLPara[3].Value = commonModifyParameter.Freefield3;
                objSQLPara[4].Value = commonModifyParameter.Freefield4;
                objSQLPara[5].Value = commonModifyParameter.Freefield5;
                objSQLPara[6].Value = commonModifyParameter.Freefield6;
                objSQLPara[7].Value = commonModifyParameter.Freefield7;
                objSQLPara[8].Value = commonModifyParameter.Freefield8;
                objSQLPara[9].Value = commonModifyParameter.Freefield9;
                objSQLPara[10].Value = commonModifyParameter.Freefield10;
                objSQLPara[11].Value = commonModifyParameter.Freefield11;
                objSQLPara[12].Value = commonModifyParameter.Freefield12;
                objSQLPara[13].Value = commonModifyParameter.Freefield13;
                objSQLPara[14].Value = commonModifyParameter.Freefield14;
                objSQLPara[15].Value = commonModifyParameter.Freefield15;
                objSQLPara[16].Value = commonModifyParameter.Freefield16;
                objSQLPara[17].Value = commonModifyParameter.Freefield17;
                objSQLPara[18].Value = commonModifyParameter.Freefield18;
                objSQLPara[19].Value = commonModifyParameter.Freefield19;
                objSQLPara[20].Value = commonModifyParameter.Freefield20;
                objSQLPara[21].Value = commonModifyParameter.Freefield21;
                objSQLPara[22].Value = commonModifyParameter.Freefield22;
                objSQLPara[23].Value = commonModifyParameter.Freefield23;
                objSQLPara[24].Value = commonModifyParameter.Freefield24;
                objSQLPara[25].Value = commonModifyParameter.Freefield25;
                objSQLPara[26].Value = commonModifyParameter.Freefield26;
                objSQLPara[27].Value = commonModifyParameter.Freefield27;
                objSQLPara[28].Value = commonModifyParameter.Freefield28;
                objSQLPara[29].Value = commonModifyParameter.Freefield29;
                objSQLPara[30].Value = commonModifyParameter.Freefield30;
                objSQLPara[31].Value = commonModifyParameter.pic;
                objSQLPara[32].Value = commonModifyParameter.OperationBy;
                objSQLPara[33].Value = commonModifyParameter.LOBID;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_ModifyData", objSQLPara);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs usp_BulkUpdate with four NVarChar parameters; ServiceID has size -1, which means
        /// nvarchar(max). The returned table is not read: 1 means the call completed and 0 means it
        /// threw.
        /// </summary>
        public static int BulkUpdate(string ActionType, string ServiceID, string ColumnNameVariable, string user)
        {
            int returnValue = 0;
            SqlParameter[] objSQLPara = new SqlParameter[4];
            objSQLPara[0] = new SqlParameter("@ActionType", SqlDbType.NVarChar, 1000);
            objSQLPara[0].Value = ActionType;
            objSQLPara[1] = new SqlParameter("@ServiceID", SqlDbType.NVarChar, -1);
            objSQLPara[1].Value = ServiceID;
            objSQLPara[2] = new SqlParameter("@ColumnNameVariable", SqlDbType.NVarChar, 8000);
            objSQLPara[2].Value = ColumnNameVariable;
            objSQLPara[3] = new SqlParameter("@loggedusername", SqlDbType.NVarChar, 1000);
            objSQLPara[3].Value = user;

            try
            {
                DataTable objTable = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_BulkUpdate", objSQLPara);
                returnValue = 1;
            }
            catch (Exception)
            {
                // Supress Debug Logging
            }

            return returnValue;
        }
    }
}
