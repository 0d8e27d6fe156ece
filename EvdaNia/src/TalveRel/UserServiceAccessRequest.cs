/*
 * Calls four SQL Server stored procedures through ADO.NET to read and write user-to-service access
 * requests, their logs, time-based service commands and approval-workflow rows. Each result comes
 * back as a DataTable, or as an Int32 taken from its first cell. Each GetSqlParameter_ builder
 * creates a new, fully typed array in a fixed order, marks @Output as an output parameter and
 * seeds @LOBID from the static SelectedLOBID. The public methods fill only the slots their action
 * needs, by numeric index, and pass the array to CommonFunctionsDB.ReturnDataTable. Every index a
 * caller uses therefore depends on the exact order and count of entries in its builder.
 * GetUserAndServerRequest_EntityObject works the other way, turning one result row into an
 * EvdaNia.UserAndServerRequest.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
  /// <summary>
  /// Static class with no instance state; SelectedLOBID is the only field. Each method builds its
  /// own parameter array, so calls do not share SqlParameter objects.
  /// </summary>
  public static  class UserServiceAccessRequest
    {
        public static string SelectedLOBID = "0";
        public static SqlParameter[] GetSqlParameter_usp_UserAndServerRequest()
        {
            try
            {
                // Approver levels 1 to 5 and the ad hoc level each take 12 consecutive entries in
                // the same order: id, mode, user, email, mobile, notified, notified_last, status,
                // status_on, status_from, status_comment and status_sul_id. Level n therefore
                // starts at 42 + 12 × (n − 1); level 3 starts at 42 + 24 = 66 and ends at 77.
                SqlParameter[] lSqlParameter = new SqlParameter[] {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                    new SqlParameter("@ust_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_id_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_service_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_sud_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_access_type", SqlDbType.BigInt),
                    new SqlParameter("@ust_description", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_access_fromtime", SqlDbType.DateTime),
                    new SqlParameter("@ust_access_totime", SqlDbType.DateTime),
                    new SqlParameter("@ust_access_duration_DD", SqlDbType.BigInt),
                    new SqlParameter("@ust_access_duration_HH", SqlDbType.BigInt),
                    new SqlParameter("@ust_access_duration_MM", SqlDbType.BigInt),
                    new SqlParameter("@ust_access_duration_SS", SqlDbType.BigInt),
                    new SqlParameter("@ust_allowed_days", SqlDbType.VarChar, 255),
					
					new SqlParameter("@ust_rtm_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_rtm_id_others", SqlDbType.VarChar, 255),
                    new SqlParameter("@ust_rrt_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_rrt_id_details", SqlDbType.VarChar, 255),
                    new SqlParameter("@ust_requested_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_verificationcode", SqlDbType.VarChar, 10),
                    new SqlParameter("@ust_uid", SqlDbType.VarChar, 255),
                    new SqlParameter("@ust_sas_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_isactive", SqlDbType.Bit),
                    new SqlParameter("@ust_original_values", SqlDbType.VarChar, 8000),
                    new SqlParameter("@ust_change_level", SqlDbType.BigInt),
                    new SqlParameter("@ust_changed_values", SqlDbType.VarChar, 8000),
                    new SqlParameter("@ust_changed_by", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_changed_by_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_changed_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_assigned_by", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_assigned_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_assigned_on", SqlDbType.DateTime),
                    new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_terminate_after_duration", SqlDbType.BigInt),
                    new SqlParameter("@ust_allow_session_extension", SqlDbType.BigInt),
                    new SqlParameter("@ust_session_extension_ref_ust_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_no_of_sessions_allowed", SqlDbType.BigInt),
                    new SqlParameter("@ust_no_of_sessions_taken", SqlDbType.BigInt),
                    new SqlParameter("@ust_wfc_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_wfc_approval_levels", SqlDbType.BigInt),
                    new SqlParameter("@ust_current_wfc_approval_levels", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l1_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l1_mode", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l1_user", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l1_email", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l1_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l1_notified", SqlDbType.Bit),
                    new SqlParameter("@ust_approver_l1_notified_last", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l1_status", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l1_status_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l1_status_from", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l1_status_comment", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l1_status_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l2_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l2_mode", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l2_user", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l2_email", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l2_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l2_notified", SqlDbType.Bit),
                    new SqlParameter("@ust_approver_l2_notified_last", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l2_status", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l2_status_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l2_status_from", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l2_status_comment", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l2_status_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l3_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l3_mode", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l3_user", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l3_email", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l3_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l3_notified", SqlDbType.Bit),
                    new SqlParameter("@ust_approver_l3_notified_last", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l3_status", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l3_status_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l3_status_from", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l3_status_comment", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l3_status_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l4_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l4_mode", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l4_user", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l4_email", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l4_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l4_notified", SqlDbType.Bit),
                    new SqlParameter("@ust_approver_l4_notified_last", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l4_status", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l4_status_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l4_status_from", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l4_status_comment", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l4_status_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l5_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l5_mode", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l5_user", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l5_email", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l5_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_l5_notified", SqlDbType.Bit),
                    new SqlParameter("@ust_approver_l5_notified_last", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l5_status", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_l5_status_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_l5_status_from", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l5_status_comment", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_l5_status_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_access_allowed_fromtime", SqlDbType.DateTime),
                    new SqlParameter("@ust_access_allowed_totime", SqlDbType.DateTime),
                    new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                    new SqlParameter("@LOBID", SqlDbType.BigInt),
                    new SqlParameter("@ust_revoked_by", SqlDbType.BigInt),
                    new SqlParameter("@ust_revoked_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_revoke_reason", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_command_profile", SqlDbType.VarChar, 1000),
                    
                    new SqlParameter("@ust_approver_l1_cmdprofile_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_approver_l2_cmdprofile_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_approver_l3_cmdprofile_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_approver_l4_cmdprofile_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_approver_l5_cmdprofile_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@ust_serviceidlist", SqlDbType.NVarChar, 1000),
					
					new SqlParameter("@ust_approver_ladh_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_ladh_mode", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_ladh_user", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_ladh_email", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_ladh_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@ust_approver_ladh_notified", SqlDbType.Bit),
                    new SqlParameter("@ust_approver_ladh_notified_last", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_ladh_status", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_ladh_status_on", SqlDbType.DateTime),
                    new SqlParameter("@ust_approver_ladh_status_from", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_ladh_status_comment", SqlDbType.VarChar, 500),
                    new SqlParameter("@ust_approver_ladh_status_sul_id", SqlDbType.BigInt),
                    new SqlParameter("@ust_approver_ladh_cmdprofile_comment", SqlDbType.VarChar, 1000),
                };
                // With 129 entries, Length - 25 is index 104, @Output. It is the only entry given
                // Output direction, so the procedure can write a message back into it. Adding a
                // parameter after it would move this offset onto a different entry.
                lSqlParameter[lSqlParameter.Length - 25].Direction = ParameterDirection.Output;
                // Length - 24 is index 105, @LOBID, set to SelectedLOBID as it stands now.
                // GetUserAndServerRequest, both SetUserAndServerRequest overloads and
                // RevokeServiceAccess never assign index 105, so this seed is the LOB value those
                // calls send.
                lSqlParameter[lSqlParameter.Length - 24].Value = SelectedLOBID;
                return lSqlParameter;
            }
            catch (Exception ex) 
            { 
                // Any exception raised while building the array passes on to the caller; nothing
                // is logged or replaced with a default.
                throw ex; 
            }
        }

        public static SqlParameter[] GetSqlParameter_usp_UserAndServerRequestLogs()
        {
            try
            {
                SqlParameter[] lSqlParameter = new SqlParameter[] {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                    new SqlParameter("@filterFrom", SqlDbType.VarChar, 50),
                    new SqlParameter("@filterTo", SqlDbType.VarChar, 50),
                    new SqlParameter("@username", SqlDbType.VarChar, 1000),
                    new SqlParameter("@encpUserName", SqlDbType.VarChar, 1000),
                    new SqlParameter("@userID", SqlDbType.VarChar, 1000),
                    new SqlParameter("@serviceIpAddress", SqlDbType.VarChar, 1000),
                    new SqlParameter("@serviceDescription", SqlDbType.VarChar, 1000),
                    new SqlParameter("@encpserviceDescription", SqlDbType.VarChar, 1000),
                    new SqlParameter("@serviceID", SqlDbType.VarChar, 50),
                    new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50),
                    new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50),
                    new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50),
                    new SqlParameter("@serviceGroupID", SqlDbType.VarChar, 50),
                    new SqlParameter("@userGroupID", SqlDbType.VarChar, 50),
                    new SqlParameter("@referenceNo", SqlDbType.VarChar, 255),
                    new SqlParameter("@serviceTypeID", SqlDbType.VarChar, 50),
                    new SqlParameter("@serviceTypeDescription", SqlDbType.VarChar, 1000),
                    new SqlParameter("@workflowID", SqlDbType.VarChar, 50),
                    new SqlParameter("@workflowUID", SqlDbType.VarChar, 255),
                    new SqlParameter("@approverUserName", SqlDbType.VarChar, 255),
                    new SqlParameter("@approverID", SqlDbType.VarChar, 255),
                    new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                    new SqlParameter("@LOBID", SqlDbType.BigInt)
                };
                // Length - 2 is index 22, @Output, and Length - 1 is index 23, @LOBID. The
                // time-based and workflow builders use the same last-two pattern, so new entries
                // in any of them must go before @Output to keep both offsets on the right
                // parameters.
                lSqlParameter[lSqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // Both log readers replace this seed with -100 or with the filter object's LOBID.
                // Through them, SelectedLOBID never reaches usp_UserAndServerRequestLogs.
                lSqlParameter[lSqlParameter.Length - 1].Value = SelectedLOBID;
                return lSqlParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SqlParameter[] GetSqlParameter_usp_GetOrSetTimeBasedServiceCommand()
        {
            try
            {
                SqlParameter[] lSqlParameter = new SqlParameter[] {                    
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100),         
                    new SqlParameter("@stc_ust_id", SqlDbType.BigInt),
                    new SqlParameter("@stc_ssc_id", SqlDbType.BigInt),
                    new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                    new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                    new SqlParameter("@LOBID", SqlDbType.BigInt)
                };
                // With a length of 6, @Output is index 4 and @LOBID is index 5, which keeps the
                // SelectedLOBID seed in both callers.
                lSqlParameter[lSqlParameter.Length - 2].Direction = ParameterDirection.Output;
                lSqlParameter[lSqlParameter.Length - 1].Value = SelectedLOBID;
                return lSqlParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static DataTable GetUserAndServerRequest(string pActionType, string pUID, int pUst_ID = 0, string serviceid = "")
        {
            try
            {
                // A new array per call means values from an earlier request never carry over into
                // this one.
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_UserAndServerRequest();
                lSqlParameter[0].Value = pActionType;
                lSqlParameter[20].Value = pUID;
                lSqlParameter[1].Value = pUst_ID;
                // serviceid is routed by action type. For DuplicateRequestdetails it goes into
                // index 3, @ust_service_id, which is a BigInt parameter and so takes a single id.
                // For DuplicateRequest it goes into the NVarChar list parameter below. For any
                // other action it is ignored.
                if (pActionType == "DuplicateRequestdetails")
                {
                    lSqlParameter[3].Value = serviceid;
                }
                else if (pActionType == "DuplicateRequest")
                {
                    // Length - 14 is 129 - 14 = 115, @ust_serviceidlist. The 13 entries after it
                    // are the ad hoc approver fields 116-128, so adding entries to the tail of the
                    // builder moves this offset.
                    lSqlParameter[lSqlParameter.Length - 14].Value = serviceid;
                }
                // A row from the returned table can be passed to
                // GetUserAndServerRequest_EntityObject only if it carries every ust_ column that
                // method reads without a Columns.Contains check.
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_UserAndServerRequest", lSqlParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Function that gets the Commands available to user in user request window w.r.t Server Type (Windows OS,...)
        /// </summary>
        /// <param name="ServerServiceTypeID">Service/Server Type id</param>
        /// <returns></returns>
        public static DataTable GetServerARCOSConfigCommandsToUser(Int32 ServerServiceTypeID)
        {
            try
            {
                // Builds its own four-entry array instead of using a shared builder, so neither
                // @LOBID nor @Output is sent to usp_GetServerARCOSConfigCommandsToUser and
                // SelectedLOBID has no effect here.
                SqlParameter[] parameters = new SqlParameter[4];
                parameters[0] = new SqlParameter("@userID", SqlDbType.VarChar, 20);
                // User id and service id are both sent as 0. That leaves the service type and the
                // fixed "select" action as the only values that vary between calls.
                parameters[0].Value = 0;
                parameters[1] = new SqlParameter("@serviceID", SqlDbType.VarChar, 20);
                parameters[1].Value = 0;
                parameters[2] = new SqlParameter("@servicetypeid", SqlDbType.VarChar, 20);
                // An Int32 goes into a VarChar(20) parameter. Every Int32 fits, since the longest
                // form, -2147483648, has 11 characters.
                parameters[2].Value = ServerServiceTypeID;
                parameters[3] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                parameters[3].Value = "select";
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetServerARCOSConfigCommandsToUser", parameters);
            }
            catch
            {
                // Any failure, whether in building the parameters or in the database call, returns
                // null instead of throwing. The other methods here rethrow, so callers of this
                // method must check for null before reading the table.
                return null;
            }
        }

        public static Int32 SetUserAndServerRequest(string pActionType, EvdaNia.UserAndServerRequest pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_UserAndServerRequest();
                lSqlParameter[0].Value = pActionType;
                // Indexes 1-32 follow the builder's order one to one. For example, RefID lands in
                // 2, @ust_id_id, and UserID in 4, @ust_sud_id.
                lSqlParameter[1].Value = pValue.ID;
                lSqlParameter[2].Value = pValue.RefID;
                lSqlParameter[3].Value = pValue.ServiceID;
                lSqlParameter[4].Value = pValue.UserID;
                lSqlParameter[5].Value = pValue.AccessTypeID;
                lSqlParameter[6].Value = pValue.Description;
                lSqlParameter[7].Value = pValue.FromTime;
                lSqlParameter[8].Value = pValue.ToTime;
                // The access duration goes out as four separate BigInt parts, days, hours, minutes
                // and seconds, in slots 9-12, not as one combined value.
                lSqlParameter[9].Value = pValue.Duration_DD;
                lSqlParameter[10].Value = pValue.Duration_HH;
                lSqlParameter[11].Value = pValue.Duration_MM;
                lSqlParameter[12].Value = pValue.Duration_SS;
                lSqlParameter[13].Value = pValue.AllowedDays;
                // Slots 14-17 carry the request type id, its free-text details, the reference type
                // id and its details, matching the @ust_rtm_ and @ust_rrt_ entries in the builder.
                lSqlParameter[14].Value = pValue.RequestTypeID;
                lSqlParameter[15].Value = pValue.RequestOtherDetails;
                lSqlParameter[16].Value = pValue.ReferenceTypeID;
                lSqlParameter[17].Value = pValue.ReferenceDetails;
                lSqlParameter[18].Value = pValue.RequestedOn;
                lSqlParameter[19].Value = pValue.VerificationCode;
                lSqlParameter[20].Value = pValue.UID;
                lSqlParameter[21].Value = pValue.ApprovalStatusID;
                lSqlParameter[22].Value = pValue.UserLogInID;
                // IsActive passes through CommonFunctionsUtils.GetBitValue before going into the
                // Bit parameter @ust_isactive. The per-level IsNotified flags below are assigned
                // as they are.
                lSqlParameter[23].Value = CommonFunctionsUtils.GetBitValue(pValue.IsActive);
                lSqlParameter[24].Value = pValue.OriginalValues;
                lSqlParameter[25].Value = pValue.ChangeLevel;
                lSqlParameter[26].Value = pValue.ChangedValues;
                lSqlParameter[27].Value = pValue.ChangedBy;
                lSqlParameter[28].Value = pValue.ChangedByComment;
                lSqlParameter[29].Value = pValue.ChangedOn;
                lSqlParameter[30].Value = pValue.AssignedBy;
                lSqlParameter[31].Value = pValue.AssignedByComment;
                lSqlParameter[32].Value = pValue.AssignedOn;
                lSqlParameter[33].Value = OperationBy;
                lSqlParameter[34].Value = pValue.TerminateAfterDuration;
                lSqlParameter[35].Value = pValue.AllowSessionExtension;
                lSqlParameter[36].Value = pValue.SessionExtensionRef;
                lSqlParameter[37].Value = pValue.NoOfSessionsAllowed;
                lSqlParameter[38].Value = pValue.NoOfSessionsTaken;
                lSqlParameter[39].Value = pValue.WorkFlowIDToBeUsed;
                // Slot 39 is the workflow id to use, and slots 40 and 41 hold the approval level
                // count and the current level. The five 12-entry approver blocks follow.
                lSqlParameter[40].Value = pValue.ApprovalLevels;//= @ust_wfc_approval_levels
                lSqlParameter[41].Value = pValue. CurrentApprovalLevel;//= @ust_current_wfc_approval_levels
                // Level 1 block, indexes 42-53. Each later level starts 12 entries further on: 54,
                // 66, 78 and 90.
                lSqlParameter[42].Value = pValue.Approver1ID;//= @ust_approver_l1_id
                lSqlParameter[43].Value = pValue.Approver1Mode;//= @ust_approver_l1_mode
                lSqlParameter[44].Value = pValue.Approver1User;//= @ust_approver_l1_user
                lSqlParameter[45].Value = pValue.Approver1Email;//= @ust_approver_l1_email
                lSqlParameter[46].Value = pValue.Approver1Mobile;//= @ust_approver_l1_mobile
                lSqlParameter[47].Value = pValue.Approver1IsNotified;//= @ust_approver_l1_notified
                lSqlParameter[48].Value = pValue.Approver1LastNotified;//= @ust_approver_l1_notified_last
                lSqlParameter[49].Value = pValue.Approver1Status;//= @ust_approver_l1_status
                lSqlParameter[50].Value = pValue.Approver1StutusOn;//= @ust_approver_l1_status_on
                lSqlParameter[51].Value = pValue.Approver1StatusFrom;//= @ust_approver_l1_status_from
                lSqlParameter[52].Value = pValue.Approver1StatusComment;//= @ust_approver_l1_status_comment
                lSqlParameter[53].Value = pValue.Approver1StatusSessionID;//= @ust_approver_l1_status_sul_id
                // Level 2 block, 54-65, in the same field order as level 1.
                lSqlParameter[54].Value = pValue.Approver2ID;//= @ust_approver_l2_id
                lSqlParameter[55].Value = pValue.Approver2Mode;//= @ust_approver_l2_mode
                lSqlParameter[56].Value = pValue.Approver2User;//= @ust_approver_l2_user
                lSqlParameter[57].Value = pValue.Approver2Email;//= @ust_approver_l2_email
                lSqlParameter[58].Value = pValue.Approver2Mobile;//= @ust_approver_l2_mobile
                lSqlParameter[59].Value = pValue.Approver2IsNotified;//= @ust_approver_l2_notified
                lSqlParameter[60].Value = pValue.Approver2LastNotified;//= @ust_approver_l2_notified_last
                lSqlParameter[61].Value = pValue.Approver2Status;//= @ust_approver_l2_status
                lSqlParameter[62].Value = pValue.Approver2StutusOn;//= @ust_approver_l2_status_on
                lSqlParameter[63].Value = pValue.Approver2StatusFrom;//= @ust_approver_l2_status_from
                lSqlParameter[64].Value = pValue.Approver2StatusComment;//= @ust_approver_l2_status_comment
                lSqlParameter[65].Value = pValue.Approver2StatusSessionID;//= @ust_approver_l2_status_sul_id
                // Level 3 block, 66-77.
                lSqlParameter[66].Value = pValue.Approver3ID;//= @ust_approver_l3_id
                lSqlParameter[67].Value = pValue.Approver3Mode;//= @ust_approver_l3_mode
                lSqlParameter[68].Value = pValue.Approver3User;//= @ust_approver_l3_user
                lSqlParameter[69].Value = pValue.Approver3Email;//= @ust_approver_l3_email
                lSqlParameter[70].Value = pValue.Approver3Mobile;//= @ust_approver_l3_mobile
                lSqlParameter[71].Value = pValue.Approver3IsNotified;//= @ust_approver_l3_notified
                lSqlParameter[72].Value = pValue.Approver3LastNotified;//= @ust_approver_l3_notified_last
                lSqlParameter[73].Value = pValue.Approver3Status;//= @ust_approver_l3_status
                lSqlParameter[74].Value = pValue.Approver3StutusOn;//= @ust_approver_l3_status_on
                lSqlParameter[75].Value = pValue.Approver3StatusFrom;//= @ust_approver_l3_status_from
                lSqlParameter[76].Value = pValue.Approver3StatusComment;//= @ust_approver_l3_status_comment
                lSqlParameter[77].Value = pValue.Approver3StatusSessionID;//= @ust_approver_l3_status_sul_id
                // Level 4 block, 78-89.
                lSqlParameter[78].Value = pValue.Approver4ID;//= @ust_approver_l4_id
                lSqlParameter[79].Value = pValue.Approver4Mode;//= @ust_approver_l4_mode
                lSqlParameter[80].Value = pValue.Approver4User;//= @ust_approver_l4_user
                lSqlParameter[81].Value = pValue.Approver4Email;//= @ust_approver_l4_email
                lSqlParameter[82].Value = pValue.Approver4Mobile;//= @ust_approver_l4_mobile
                lSqlParameter[83].Value = pValue.Approver4IsNotified;//= @ust_approver_l4_notified
                lSqlParameter[84].Value = pValue.Approver4LastNotified;//= @ust_approver_l4_notified_last
                lSqlParameter[85].Value = pValue.Approver4Status;//= @ust_approver_l4_status
                lSqlParameter[86].Value = pValue.Approver4StutusOn;//= @ust_approver_l4_status_on
                lSqlParameter[87].Value = pValue.Approver4StatusFrom;//= @ust_approver_l4_status_from
                lSqlParameter[88].Value = pValue.Approver4StatusComment;//= @ust_approver_l4_status_comment
                lSqlParameter[89].Value = pValue.Approver4StatusSessionID;//= @ust_approver_l4_status_sul_id
                // Level 5 block, 90-101, which ends just before the allowed-time slots.
                lSqlParameter[90].Value = pValue.Approver5ID;//= @ust_approver_l5_id
                lSqlParameter[91].Value = pValue.Approver5Mode;//= @ust_approver_l5_mode
                lSqlParameter[92].Value = pValue.Approver5User;//= @ust_approver_l5_user
                lSqlParameter[93].Value = pValue.Approver5Email;//= @ust_approver_l5_email
                lSqlParameter[94].Value = pValue.Approver5Mobile;//= @ust_approver_l5_mobile
                lSqlParameter[95].Value = pValue.Approver5IsNotified;//= @ust_approver_l5_notified
                lSqlParameter[96].Value = pValue.Approver5LastNotified;//= @ust_approver_l5_notified_last
                lSqlParameter[97].Value = pValue.Approver5Status;//= @ust_approver_l5_status
                lSqlParameter[98].Value = pValue.Approver5StutusOn;//= @ust_approver_l5_status_on
                lSqlParameter[99].Value = pValue.Approver5StatusFrom;//= @ust_approver_l5_status_from
                lSqlParameter[100].Value = pValue.Approver5StatusComment;//= @ust_approver_l5_status_comment
                lSqlParameter[101].Value = pValue.Approver5StatusSessionID;//				= @ust_approver_l5_status_sul_id
                // Slots 102 and 103 take the allowed access window. The jump from 103 to 109 skips
                // @Output, @LOBID and the three revoke slots, and only RevokeServiceAccess fills
                // those revoke slots.
                lSqlParameter[102].Value = pValue.AllowedFromTime;
                lSqlParameter[103].Value = pValue.AllowedToTime;
                // Index 109 is @ust_command_profile, a VarChar(1000) that receives the numeric
                // CommandProfileID. Slots 110-114 carry the per-level command-profile comments,
                // and 115 is left unset.
                lSqlParameter[109].Value = pValue.CommandProfileID;
                lSqlParameter[110].Value = pValue.Approver1CommandProfileComment;
                lSqlParameter[111].Value = pValue.Approver2CommandProfileComment;
                lSqlParameter[112].Value = pValue.Approver3CommandProfileComment;
                lSqlParameter[113].Value = pValue.Approver4CommandProfileComment;
                lSqlParameter[114].Value = pValue.Approver5CommandProfileComment;

                // Ad hoc approver block, 116-127, in the same 12-field order as the numbered
                // levels. Its command-profile comment follows at 128, the last entry in the array.
                lSqlParameter[116].Value = pValue.ApproveradhocID;//= @ust_approver_ladh_id
                lSqlParameter[117].Value = pValue.ApproveradhocMode;//= @ust_approver_ladh_mode
                lSqlParameter[118].Value = pValue.ApproveradhocUser;//= @ust_approver_ladh_user
                lSqlParameter[119].Value = pValue.ApproveradhocEmail;//= @ust_approver_ladh_email
                lSqlParameter[120].Value = pValue.ApproveradhocMobile;//= @ust_approver_ladh_mobile
                lSqlParameter[121].Value = pValue.ApproveradhocIsNotified;//= @ust_approver_ladh_notified
                lSqlParameter[122].Value = pValue.ApproveradhocLastNotified;//= @ust_approver_ladh_notified_last
                lSqlParameter[123].Value = pValue.ApproveradhocStatus;//= @ust_approver_ladh_status
                lSqlParameter[124].Value = pValue.ApproveradhocStutusOn;//= @ust_approver_ladh_status_on
                lSqlParameter[125].Value = pValue.ApproveradhocStatusFrom;//= @ust_approver_ladh_status_from
                lSqlParameter[126].Value = pValue.ApproveradhocStatusComment;//= @ust_approver_ladh_status_comment
                lSqlParameter[127].Value = pValue.ApproveradhocStatusSessionID;//= @ust_approver_ladh_status_sul_id  
                lSqlParameter[128].Value = pValue.ApproveradhocCommandProfileComment;
               
                // Reads the first cell of the first row and converts it with GetInt32Value; the
                // @Output value is not read back. If the procedure returns no rows, Rows[0] throws
                // IndexOutOfRangeException, which the catch passes on.
                return CommonFunctionsUtils.GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_UserAndServerRequest", lSqlParameter).Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an EvdaNia.UserAndServerRequest from one result row. Columns read without a
        /// Contains check must exist in the row's table, or the DataRow indexer throws
        /// ArgumentException; these are all the ust_ columns used below, including
        /// ust_command_profile and the five level cmdprofile_comment columns. Columns that only
        /// some result shapes carry are read only when present: display labels, service details,
        /// EmailID and Forwardby.
        /// </summary>
        public static EvdaNia.UserAndServerRequest GetUserAndServerRequest_EntityObject(DataRow pDataRow)
        {
            try
            {
                // Properties not assigned below keep whatever the new object starts with. That
                // covers the status, status time, status source, status comment and status session
                // id of all five levels, the revoke fields and the whole ad hoc approver block. If
                // an entity built here is passed back to SetUserAndServerRequest, those starting
                // values are sent, not the row's.
                EvdaNia.UserAndServerRequest lUserAndServerRequest = new EvdaNia.UserAndServerRequest();
                // Every column is read through ToString(), so a database NULL reaches the
                // conversion helpers as an empty string rather than as DBNull. Id columns that the
                // setters send as BigInt are read back through GetInt32Value.
                lUserAndServerRequest.ID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_id"].ToString());
                lUserAndServerRequest.RefID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_id_id"].ToString());
                lUserAndServerRequest.ServiceID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_service_id"].ToString());
                lUserAndServerRequest.UserID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_sud_id"].ToString());
                lUserAndServerRequest.AccessTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_access_type"].ToString());
                // Text columns are copied as strings with no conversion.
                lUserAndServerRequest.Description = pDataRow["ust_description"].ToString();
                lUserAndServerRequest.FromTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_access_fromtime"].ToString());
                lUserAndServerRequest.ToTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_access_totime"].ToString());
                lUserAndServerRequest.Duration_DD = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_access_duration_DD"].ToString());
                lUserAndServerRequest.Duration_HH = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_access_duration_HH"].ToString());
                lUserAndServerRequest.Duration_MM = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_access_duration_MM"].ToString());
                lUserAndServerRequest.Duration_SS = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_access_duration_SS"].ToString());
                lUserAndServerRequest.AllowedDays = pDataRow["ust_allowed_days"].ToString();
                lUserAndServerRequest.RequestTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_rtm_id"].ToString());
                lUserAndServerRequest.RequestOtherDetails = pDataRow["ust_rtm_id_others"].ToString();
                lUserAndServerRequest.ReferenceTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_rrt_id"].ToString());
                lUserAndServerRequest.ReferenceDetails = pDataRow["ust_rrt_id_details"].ToString();
                lUserAndServerRequest.RequestedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_requested_on"].ToString());
                lUserAndServerRequest.VerificationCode = pDataRow["ust_verificationcode"].ToString();
                lUserAndServerRequest.UID = pDataRow["ust_uid"].ToString();
                lUserAndServerRequest.ApprovalStatusID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_sas_id"].ToString());
                lUserAndServerRequest.UserLogInID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_sul_id"].ToString());
                // IsActive and the per-level notified flags go through GetBooleanValue; on the
                // write side, IsActive goes through GetBitValue.
                lUserAndServerRequest.IsActive = CommonFunctionsUtils.GetBooleanValue(pDataRow["ust_isactive"].ToString());
                lUserAndServerRequest.OriginalValues = pDataRow["ust_original_values"].ToString();
                lUserAndServerRequest.ChangeLevel = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_change_level"].ToString());

                // The change and assignment audit columns map one to one onto the values the
                // setters send at indexes 24-32.
                lUserAndServerRequest.ChangedValues = pDataRow["ust_changed_values"].ToString();
                lUserAndServerRequest.ChangedBy = pDataRow["ust_changed_by"].ToString();
                lUserAndServerRequest.ChangedByComment = pDataRow["ust_changed_by_comment"].ToString();
                lUserAndServerRequest.ChangedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_changed_on"].ToString());
                lUserAndServerRequest.AssignedBy = pDataRow["ust_assigned_by"].ToString();
                lUserAndServerRequest.AssignedByComment = pDataRow["ust_assigned_comment"].ToString();
                lUserAndServerRequest.AssignedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_assigned_on"].ToString());
                lUserAndServerRequest.TerminateAfterDuration = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_terminate_after_duration"].ToString());
                lUserAndServerRequest.AllowSessionExtension = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_allow_session_extension"].ToString());
                lUserAndServerRequest.SessionExtensionRef = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_session_extension_ref_ust_id"].ToString());
                lUserAndServerRequest.NoOfSessionsAllowed = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_no_of_sessions_allowed"].ToString());
                lUserAndServerRequest.NoOfSessionsTaken = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_no_of_sessions_taken"].ToString());
                lUserAndServerRequest.WorkFlowIDToBeUsed = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_wfc_id"].ToString());
                // For each approver level, only seven of the twelve stored fields are read back:
                // id, mode, user, email, mobile, the notified flag and the last-notified time.
                lUserAndServerRequest.ApprovalLevels = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_wfc_approval_levels"].ToString());//= @ust_wfc_approval_levels
                lUserAndServerRequest.CurrentApprovalLevel = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_current_wfc_approval_levels"].ToString());//= @ust_current_wfc_approval_levels
                lUserAndServerRequest.Approver1ID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l1_id"].ToString());//= @ust_approver_l1_id
                lUserAndServerRequest.Approver1Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l1_mode"].ToString());//= @ust_approver_l1_mode
                lUserAndServerRequest.Approver1User = pDataRow["ust_approver_l1_user"].ToString();//= @ust_approver_l1_user
                lUserAndServerRequest.Approver1Email = pDataRow["ust_approver_l1_email"].ToString();//= @ust_approver_l1_email
                lUserAndServerRequest.Approver1Mobile = pDataRow["ust_approver_l1_mobile"].ToString();//= @ust_approver_l1_mobile
                lUserAndServerRequest.Approver1IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["ust_approver_l1_notified"].ToString());//= @ust_approver_l1_notified
                lUserAndServerRequest.Approver1LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_approver_l1_notified_last"].ToString());//= @ust_approver_l1_notified_last
                lUserAndServerRequest.Approver2ID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l2_id"].ToString());//= @ust_approver_l2_id
                lUserAndServerRequest.Approver2Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l2_mode"].ToString());//= @ust_approver_l2_mode
                lUserAndServerRequest.Approver2User = pDataRow["ust_approver_l2_user"].ToString();//= @ust_approver_l2_user
                lUserAndServerRequest.Approver2Email = pDataRow["ust_approver_l2_email"].ToString();//= @ust_approver_l2_email
                lUserAndServerRequest.Approver2Mobile = pDataRow["ust_approver_l2_mobile"].ToString();//= @ust_approver_l2_mobile
                lUserAndServerRequest.Approver2IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["ust_approver_l2_notified"].ToString());//= @ust_approver_l2_notified
                lUserAndServerRequest.Approver2LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_approver_l2_notified_last"].ToString());//= @ust_approver_l2_notified_last
                lUserAndServerRequest.Approver3ID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l3_id"].ToString());//= @ust_approver_l3_id
                lUserAndServerRequest.Approver3Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l3_mode"].ToString());//= @ust_approver_l3_mode
                lUserAndServerRequest.Approver3User = pDataRow["ust_approver_l3_user"].ToString();//= @ust_approver_l3_user
                lUserAndServerRequest.Approver3Email = pDataRow["ust_approver_l3_email"].ToString();//= @ust_approver_l3_email
                lUserAndServerRequest.Approver3Mobile = pDataRow["ust_approver_l3_mobile"].ToString();//= @ust_approver_l3_mobile
                lUserAndServerRequest.Approver3IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["ust_approver_l3_notified"].ToString());//= @ust_approver_l3_notified
                lUserAndServerRequest.Approver3LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_approver_l3_notified_last"].ToString());//= @ust_approver_l3_notified_last
                lUserAndServerRequest.Approver4ID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l4_id"].ToString());//= @ust_approver_l4_id
                lUserAndServerRequest.Approver4Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l4_mode"].ToString());//= @ust_approver_l4_mode
                lUserAndServerRequest.Approver4User = pDataRow["ust_approver_l4_user"].ToString();//= @ust_approver_l4_user
                lUserAndServerRequest.Approver4Email = pDataRow["ust_approver_l4_email"].ToString();//= @ust_approver_l4_email
                lUserAndServerRequest.Approver4Mobile = pDataRow["ust_approver_l4_mobile"].ToString();//= @ust_approver_l4_mobile
                lUserAndServerRequest.Approver4IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["ust_approver_l4_notified"].ToString());//= @ust_approver_l4_notified
                lUserAndServerRequest.Approver4LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_approver_l4_notified_last"].ToString());//= @ust_approver_l4_notified_last
                lUserAndServerRequest.Approver5ID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l5_id"].ToString());//= @ust_approver_l5_id
                lUserAndServerRequest.Approver5Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_approver_l5_mode"].ToString());//= @ust_approver_l5_mode
                lUserAndServerRequest.Approver5User = pDataRow["ust_approver_l5_user"].ToString();//= @ust_approver_l5_user
                lUserAndServerRequest.Approver5Email = pDataRow["ust_approver_l5_email"].ToString();//= @ust_approver_l5_email
                lUserAndServerRequest.Approver5Mobile = pDataRow["ust_approver_l5_mobile"].ToString();//= @ust_approver_l5_mobile
                lUserAndServerRequest.Approver5IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["ust_approver_l5_notified"].ToString());//= @ust_approver_l5_notified
                lUserAndServerRequest.Approver5LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_approver_l5_notified_last"].ToString());//= @ust_approver_l5_notified_last
                // The allowed window is read back into the properties the setters send at indexes
                // 102 and 103.
                lUserAndServerRequest.AllowedFromTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_access_allowed_fromtime"].ToString());
                lUserAndServerRequest.AllowedToTime = CommonFunctionsUtils.ConvertToDateTime(pDataRow["ust_access_allowed_totime"].ToString());

                // Columns whose names contain spaces exist only in some result shapes. Each is
                // guarded by Columns.Contains and, when absent, leaves its property unset.
                if (pDataRow.Table.Columns.Contains("Requested Access Type"))
                {
                    lUserAndServerRequest.RequestedAccessType = pDataRow["Requested Access Type"].ToString();
                }
                if (pDataRow.Table.Columns.Contains("Access Duration FromDate"))
                {
                    lUserAndServerRequest.AccessDurationFromDate = CommonFunctionsUtils.ConvertToDateTime(pDataRow["Access Duration FromDate"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("Access Duration ToDate"))
                {
                    lUserAndServerRequest.AccessDurationToDate = CommonFunctionsUtils.ConvertToDateTime(pDataRow["Access Duration ToDate"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("Access Duration Time"))
                {
                    lUserAndServerRequest.AccessDurationTime = pDataRow["Access Duration Time"].ToString();
                }
                if (pDataRow.Table.Columns.Contains("Access Period"))
                {
                    lUserAndServerRequest.AccessPeriod = pDataRow["Access Period"].ToString();
                }

                // ust_command_profile is read unconditionally and converted to Int32, so every row
                // passed in must carry it. It is the same value the setters send at index 109.
                lUserAndServerRequest.CommandProfileID = CommonFunctionsUtils.GetInt32Value(pDataRow["ust_command_profile"].ToString());

                // The ssu_ and ss_ columns pass through CommonFunctionsUtils.DecryptText before
                // assignment. They are guarded because only some result shapes include them.
                if (pDataRow.Table.Columns.Contains("ssu_username"))
                {
                    lUserAndServerRequest.UserName = CommonFunctionsUtils.DecryptText(pDataRow["ssu_username"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("ssu_displayname"))
                {
                    lUserAndServerRequest.DisplayName = CommonFunctionsUtils.DecryptText(pDataRow["ssu_displayname"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("ss_domain_name"))
                {
                    lUserAndServerRequest.Domain = CommonFunctionsUtils.DecryptText(pDataRow["ss_domain_name"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("ss_server_ip"))
                {
                    lUserAndServerRequest.IPAddress = CommonFunctionsUtils.DecryptText(pDataRow["ss_server_ip"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("ss_server_host"))
                {
                    lUserAndServerRequest.HostName = CommonFunctionsUtils.DecryptText(pDataRow["ss_server_host"].ToString());
                }
                if (pDataRow.Table.Columns.Contains("ss_username"))
                {
                    lUserAndServerRequest.ServiceUserName = CommonFunctionsUtils.DecryptText(pDataRow["ss_username"].ToString());
                }
                // ss_service_type_id is the one guarded service column that is not decrypted; it
                // is converted straight to Int32.
                if (pDataRow.Table.Columns.Contains("ss_service_type_id"))
                {
                    lUserAndServerRequest.ServiceType = CommonFunctionsUtils.GetInt32Value(pDataRow["ss_service_type_id"].ToString());
                }

                // EmailID is stored in Freefield1, and this method writes that property nowhere
                // else.
                if (pDataRow.Table.Columns.Contains("EmailID"))
                {
                    lUserAndServerRequest.Freefield1 = pDataRow["EmailID"].ToString();
                }
                // The five level command-profile comment columns are read without a Contains
                // check, so a row missing any of them throws. The ad hoc comment column is not
                // read.
                lUserAndServerRequest.Approver1CommandProfileComment = pDataRow["ust_approver_l1_cmdprofile_comment"].ToString();
                lUserAndServerRequest.Approver2CommandProfileComment = pDataRow["ust_approver_l2_cmdprofile_comment"].ToString();
                lUserAndServerRequest.Approver3CommandProfileComment = pDataRow["ust_approver_l3_cmdprofile_comment"].ToString();
                lUserAndServerRequest.Approver4CommandProfileComment = pDataRow["ust_approver_l4_cmdprofile_comment"].ToString();
                lUserAndServerRequest.Approver5CommandProfileComment = pDataRow["ust_approver_l5_cmdprofile_comment"].ToString();
                // Forwardby fills ForwardedBy only when the result shape includes it.
                if (pDataRow.Table.Columns.Contains("Forwardby"))
                {
                    lUserAndServerRequest.ForwardedBy = pDataRow["Forwardby"].ToString();
                }
                return lUserAndServerRequest;
            }
            catch (Exception ex)
            {
                throw ex;   
            }
        }


        public static DataTable GetServiceRequestTypes()
        {
            try
            {
                DataTable lResultDataTable = GetUserAndServerRequest("GetServiceRequestTypes", "");
                return lResultDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets user and server request logs
        /// </summary>
        /// <param name="pActionType">Action Type</param>
        /// <param name="pValue">Session Filters</param>
        /// <returns></returns>
        public static DataTable GetUserAndServerRequestLogs(string pActionType, EvdaNia.UserAndServerRequestLogsParams pValue)
        {
            try
            {
                // A new 24-entry array per call. Filters are assigned by index: 6 is
                // @serviceIpAddress, 15 is @referenceNo, and 18-21 are the workflow id, workflow
                // UID, approver user name and approver id.
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_UserAndServerRequestLogs();
                lSqlParameter[0].Value = pActionType;
                lSqlParameter[1].Value = pValue.FilterFrom;
                lSqlParameter[2].Value = pValue.FilterTo;
                // The plain user name and its encrypted form are both sent, in slots 3 and 4.
                lSqlParameter[3].Value = pValue.UserName;
                lSqlParameter[4].Value = pValue.UserNameEncrypted;
                lSqlParameter[6].Value = pValue.ServiceIpAddress;
                lSqlParameter[18].Value = pValue.WorkFlowID;
                lSqlParameter[19].Value = pValue.WorkFlowUID;
                lSqlParameter[20].Value = pValue.ApproverUserName;
                lSqlParameter[21].Value = pValue.ApproverID;
                lSqlParameter[15].Value = pValue.ReferenceNo;
                // The default @LOBID becomes -100, replacing the SelectedLOBID seed. When
                // pValue.LOBID has at least one character it is sent instead; for example, a LOBID
                // of "12" replaces -100 in slot 23.
                lSqlParameter[23].Value = -100;
                 if (pValue.LOBID.Length > 0)
                  lSqlParameter[23].Value = pValue.LOBID;

                // Returns the result table as it is; @Output at 22 is marked as an output
                // parameter but not read here.
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_UserAndServerRequestLogs", lSqlParameter); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Function that set service and Command Ids that are valid for time based access
        /// </summary>
        /// <param name="ServiceTimeBasedID">Service Id</param>
        /// <param name="ServiceCommandId">Associated Command Id</param>
        /// <param name="OperationBy">User Id who performed the Operation</param>
        /// <returns></returns>
        public static Int32 SetServiceCommands(Int32 ServiceTimeBasedID, Int32 ServiceCommandId, string OperationBy)
        {
            try
            {
                // Uses the "insert" action with slots 1-3 set. Slot 4, @Output, is not read, and
                // slot 5 keeps the SelectedLOBID seed.
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_GetOrSetTimeBasedServiceCommand();
                lSqlParameter[0].Value = "insert";
                lSqlParameter[1].Value = ServiceTimeBasedID;
                lSqlParameter[2].Value = ServiceCommandId;
                lSqlParameter[3].Value = OperationBy;
                DataTable resultDt = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetTimeBasedServiceCommand", lSqlParameter);
                // Returns the first cell of the first result row as an Int32. An empty result
                // throws when Rows[0] is read, and the exception passes on.
                return CommonFunctionsUtils.GetInt32Value(resultDt.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Function to get service command corrosponding to service time id
        /// </summary>
        /// <param name="ServiceTimeBasedID">service Time Id</param>
        /// <returns></returns>
        public static DataTable GetServiceCommands(Int32 ServiceTimeBasedID)
        {
            try
            {
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_GetOrSetTimeBasedServiceCommand();
                // Only the action and the id in slot 1 are set. Slots 2 (@stc_ssc_id) and 3
                // (@OperationBy) have no Value for this select.
                lSqlParameter[0].Value = "select";
                lSqlParameter[1].Value = ServiceTimeBasedID;              
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetTimeBasedServiceCommand", lSqlParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Function to Revoke Service Access
        /// </summary>
        /// <param name="pActionType"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static DataTable RevokeServiceAccess(string pActionType, EvdaNia.UserAndServerRequest pValue, int UserId)
        {
            try
            {
                // Reuses the 129-entry request array but fills only the action, @ust_id and the
                // three revoke slots. All other fields, including the approver and time fields,
                // have no Value.
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_UserAndServerRequest();
                lSqlParameter[0].Value = pActionType;
                lSqlParameter[1].Value = pValue.ID;
                // Index 106, @ust_revoked_by (BigInt), takes the UserId argument, not a property
                // of pValue. Indexes 107 and 108 take the revoke time and reason from pValue.
                lSqlParameter[106].Value = UserId;
                lSqlParameter[107].Value = pValue.RevokedOn;
                lSqlParameter[108].Value = pValue.RevokeReason;
                
                // Returns the whole result table; nothing is read from @Output.
                return  CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_UserAndServerRequest", lSqlParameter); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


         /// <summary>
        /// Gets user and service password reset logs
        /// </summary>
        /// <param name="pActionType">Action Type</param>
        /// <param name="pValue">Session Filters</param>
        /// <returns></returns>
        public static DataTable GetUserServicePasswordRequestLog(string pActionType, EvdaNia.UserAndServerRequestLogsParams pValue)
        {
            try
            {
                // Same as GetUserAndServerRequestLogs, except that slot 15, @referenceNo, is not
                // set, so no reference-number filter is sent.
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_UserAndServerRequestLogs();
                lSqlParameter[0].Value = pActionType;
                lSqlParameter[1].Value = pValue.FilterFrom;
                lSqlParameter[2].Value = pValue.FilterTo;
                lSqlParameter[3].Value = pValue.UserName;
                lSqlParameter[4].Value = pValue.UserNameEncrypted;
                lSqlParameter[6].Value = pValue.ServiceIpAddress;
                lSqlParameter[18].Value = pValue.WorkFlowID;
                lSqlParameter[19].Value = pValue.WorkFlowUID;
                lSqlParameter[20].Value = pValue.ApproverUserName;
                lSqlParameter[21].Value = pValue.ApproverID;               
                // Same LOBID rule as the request-log reader: -100 unless pValue.LOBID is
                // non-empty.
                lSqlParameter[23].Value = -100;             
                if (pValue.LOBID.Length > 0)
                    lSqlParameter[23].Value = pValue.LOBID;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_UserAndServerRequestLogs", lSqlParameter); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public static DataTable SetUserAndServerRequest(string pActionType, EvdaNia.UserAndServerRequest pValue)
        {
            try
            {
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_UserAndServerRequest();
                lSqlParameter[0].Value = pActionType;
                lSqlParameter[1].Value = pValue.ID;
                lSqlParameter[2].Value = pValue.RefID;
                lSqlParameter[3].Value = pValue.ServiceID;
                lSqlParameter[4].Value = pValue.UserID;
                lSqlParameter[5].Value = pValue.AccessTypeID;
                lSqlParameter[6].Value = pValue.Description;
                lSqlParameter[7].Value = pValue.FromTime;
                lSqlParameter[8].Value = pValue.ToTime;
                // The duration parts in slots 9-12 are sent separately, just as in the other
                // overload.
                lSqlParameter[9].Value = pValue.Duration_DD;
                lSqlParameter[10].Value = pValue.Duration_HH;
                lSqlParameter[11].Value = pValue.Duration_MM;
                lSqlParameter[12].Value = pValue.Duration_SS;
                lSqlParameter[13].Value = pValue.AllowedDays;
                lSqlParameter[14].Value = pValue.RequestTypeID;
                lSqlParameter[15].Value = pValue.RequestOtherDetails;
                lSqlParameter[16].Value = pValue.ReferenceTypeID;
                lSqlParameter[17].Value = pValue.ReferenceDetails;
                lSqlParameter[18].Value = pValue.RequestedOn;
                lSqlParameter[19].Value = pValue.VerificationCode;
                lSqlParameter[20].Value = pValue.UID;
                lSqlParameter[21].Value = pValue.ApprovalStatusID;
                lSqlParameter[22].Value = pValue.UserLogInID;
                // IsActive is converted with GetBitValue here too, so both overloads send
                // @ust_isactive in the same form.
                lSqlParameter[23].Value = CommonFunctionsUtils.GetBitValue(pValue.IsActive);
                lSqlParameter[24].Value = pValue.OriginalValues;
                lSqlParameter[25].Value = pValue.ChangeLevel;
                lSqlParameter[26].Value = pValue.ChangedValues;
                lSqlParameter[27].Value = pValue.ChangedBy;
                lSqlParameter[28].Value = pValue.ChangedByComment;
                lSqlParameter[29].Value = pValue.ChangedOn;
                lSqlParameter[30].Value = pValue.AssignedBy;
                lSqlParameter[31].Value = pValue.AssignedByComment;
                lSqlParameter[32].Value = pValue.AssignedOn;
                // @OperationBy is always an empty string in this overload. The other overload
                // sends its OperationBy argument in this slot.
                lSqlParameter[33].Value = "";
                lSqlParameter[34].Value = pValue.TerminateAfterDuration;
                lSqlParameter[35].Value = pValue.AllowSessionExtension;
                lSqlParameter[36].Value = pValue.SessionExtensionRef;
                lSqlParameter[37].Value = pValue.NoOfSessionsAllowed;
                lSqlParameter[38].Value = pValue.NoOfSessionsTaken;
                lSqlParameter[39].Value = pValue.WorkFlowIDToBeUsed;
                // The workflow and approver slots 39-101 follow the same 12-per-level layout as
                // the other overload.
                lSqlParameter[40].Value = pValue.ApprovalLevels;//= @ust_wfc_approval_levels
                lSqlParameter[41].Value = pValue.CurrentApprovalLevel;//= @ust_current_wfc_approval_levels
                lSqlParameter[42].Value = pValue.Approver1ID;//= @ust_approver_l1_id
                lSqlParameter[43].Value = pValue.Approver1Mode;//= @ust_approver_l1_mode
                lSqlParameter[44].Value = pValue.Approver1User;//= @ust_approver_l1_user
                lSqlParameter[45].Value = pValue.Approver1Email;//= @ust_approver_l1_email
                lSqlParameter[46].Value = pValue.Approver1Mobile;//= @ust_approver_l1_mobile
                lSqlParameter[47].Value = pValue.Approver1IsNotified;//= @ust_approver_l1_notified
                lSqlParameter[48].Value = pValue.Approver1LastNotified;//= @ust_approver_l1_notified_last
                lSqlParameter[49].Value = pValue.Approver1Status;//= @ust_approver_l1_status
                lSqlParameter[50].Value = pValue.Approver1StutusOn;//= @ust_approver_l1_status_on
                lSqlParameter[51].Value = pValue.Approver1StatusFrom;//= @ust_approver_l1_status_from
                lSqlParameter[52].Value = pValue.Approver1StatusComment;//= @ust_approver_l1_status_comment
                lSqlParameter[53].Value = pValue.Approver1StatusSessionID;//= @ust_approver_l1_status_sul_id
                lSqlParameter[54].Value = pValue.Approver2ID;//= @ust_approver_l2_id
                lSqlParameter[55].Value = pValue.Approver2Mode;//= @ust_approver_l2_mode
                lSqlParameter[56].Value = pValue.Approver2User;//= @ust_approver_l2_user
                lSqlParameter[57].Value = pValue.Approver2Email;//= @ust_approver_l2_email
                lSqlParameter[58].Value = pValue.Approver2Mobile;//= @ust_approver_l2_mobile
                lSqlParameter[59].Value = pValue.Approver2IsNotified;//= @ust_approver_l2_notified
                lSqlParameter[60].Value = pValue.Approver2LastNotified;//= @ust_approver_l2_notified_last
                lSqlParameter[61].Value = pValue.Approver2Status;//= @ust_approver_l2_status
                lSqlParameter[62].Value = pValue.Approver2StutusOn;//= @ust_approver_l2_status_on
                lSqlParameter[63].Value = pValue.Approver2StatusFrom;//= @ust_approver_l2_status_from
                lSqlParameter[64].Value = pValue.Approver2StatusComment;//= @ust_approver_l2_status_comment
                lSqlParameter[65].Value = pValue.Approver2StatusSessionID;//= @ust_approver_l2_status_sul_id
                lSqlParameter[66].Value = pValue.Approver3ID;//= @ust_approver_l3_id
                lSqlParameter[67].Value = pValue.Approver3Mode;//= @ust_approver_l3_mode
                lSqlParameter[68].Value = pValue.Approver3User;//= @ust_approver_l3_user
                lSqlParameter[69].Value = pValue.Approver3Email;//= @ust_approver_l3_email
                lSqlParameter[70].Value = pValue.Approver3Mobile;//= @ust_approver_l3_mobile
                lSqlParameter[71].Value = pValue.Approver3IsNotified;//= @ust_approver_l3_notified
                lSqlParameter[72].Value = pValue.Approver3LastNotified;//= @ust_approver_l3_notified_last
                lSqlParameter[73].Value = pValue.Approver3Status;//= @ust_approver_l3_status
                lSqlParameter[74].Value = pValue.Approver3StutusOn;//= @ust_approver_l3_status_on
                lSqlParameter[75].Value = pValue.Approver3StatusFrom;//= @ust_approver_l3_status_from
                lSqlParameter[76].Value = pValue.Approver3StatusComment;//= @ust_approver_l3_status_comment
                lSqlParameter[77].Value = pValue.Approver3StatusSessionID;//= @ust_approver_l3_status_sul_id
                lSqlParameter[78].Value = pValue.Approver4ID;//= @ust_approver_l4_id
                lSqlParameter[79].Value = pValue.Approver4Mode;//= @ust_approver_l4_mode
                lSqlParameter[80].Value = pValue.Approver4User;//= @ust_approver_l4_user
                lSqlParameter[81].Value = pValue.Approver4Email;//= @ust_approver_l4_email
                lSqlParameter[82].Value = pValue.Approver4Mobile;//= @ust_approver_l4_mobile
                lSqlParameter[83].Value = pValue.Approver4IsNotified;//= @ust_approver_l4_notified
                lSqlParameter[84].Value = pValue.Approver4LastNotified;//= @ust_approver_l4_notified_last
                lSqlParameter[85].Value = pValue.Approver4Status;//= @ust_approver_l4_status
                lSqlParameter[86].Value = pValue.Approver4StutusOn;//= @ust_approver_l4_status_on
                lSqlParameter[87].Value = pValue.Approver4StatusFrom;//= @ust_approver_l4_status_from
                lSqlParameter[88].Value = pValue.Approver4StatusComment;//= @ust_approver_l4_status_comment
                lSqlParameter[89].Value = pValue.Approver4StatusSessionID;//= @ust_approver_l4_status_sul_id
                lSqlParameter[90].Value = pValue.Approver5ID;//= @ust_approver_l5_id
                lSqlParameter[91].Value = pValue.Approver5Mode;//= @ust_approver_l5_mode
                lSqlParameter[92].Value = pValue.Approver5User;//= @ust_approver_l5_user
                lSqlParameter[93].Value = pValue.Approver5Email;//= @ust_approver_l5_email
                lSqlParameter[94].Value = pValue.Approver5Mobile;//= @ust_approver_l5_mobile
                lSqlParameter[95].Value = pValue.Approver5IsNotified;//= @ust_approver_l5_notified
                lSqlParameter[96].Value = pValue.Approver5LastNotified;//= @ust_approver_l5_notified_last
                lSqlParameter[97].Value = pValue.Approver5Status;//= @ust_approver_l5_status
                lSqlParameter[98].Value = pValue.Approver5StutusOn;//= @ust_approver_l5_status_on
                lSqlParameter[99].Value = pValue.Approver5StatusFrom;//= @ust_approver_l5_status_from
                lSqlParameter[100].Value = pValue.Approver5StatusComment;//= @ust_approver_l5_status_comment
                lSqlParameter[101].Value = pValue.Approver5StatusSessionID;//				= @ust_approver_l5_status_sul_id
                lSqlParameter[102].Value = pValue.AllowedFromTime;
                lSqlParameter[103].Value = pValue.AllowedToTime;
                // After 103 the mapping jumps to 109. @Output, the @LOBID seed and the revoke
                // slots stay as the builder left them.
                lSqlParameter[109].Value = pValue.CommandProfileID;
                lSqlParameter[110].Value = pValue.Approver1CommandProfileComment;
                lSqlParameter[111].Value = pValue.Approver2CommandProfileComment;
                lSqlParameter[112].Value = pValue.Approver3CommandProfileComment;
                lSqlParameter[113].Value = pValue.Approver4CommandProfileComment;
                lSqlParameter[114].Value = pValue.Approver5CommandProfileComment;

                // Returns the table without reading @Output or any single cell.
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_UserAndServerRequest", lSqlParameter); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static DataTable GetARCOSPRAWFM(string pActionType, EvdaNia.ARCOSPRAWFM pValue)
        {
            try
            {

                // Only the value slots for the specific IP, account and user are set. Their Bit
                // flags at 14, 16 and 18 (@wfc_is_specific_...) have no Value.
                SqlParameter[] lSqlParameter = GetSqlParameter_usp_GetORSetARCOSPRAWFM();
                lSqlParameter[0].Value = pActionType;
                lSqlParameter[3].Value = pValue.LOBID;
                lSqlParameter[4].Value = pValue.UserGroupID;
                lSqlParameter[5].Value = pValue.ServiceGroupID;
                lSqlParameter[15].Value = pValue.SpecificIPAddress;
                lSqlParameter[17].Value = pValue.SpecificAccountID;
                lSqlParameter[19].Value = pValue.SpecificUserID;
                lSqlParameter[35].Value = pValue.UserRequestTypeID;
                lSqlParameter[40].Value = pValue.FreeField6;
                // AutoRejectExpiredRequests fills four more slots: FreeField5 goes to index 1,
                // @wfc_id, and FreeField2-4 go to @wfc_freefield2-4 at 36-38. For any other action
                // those slots stay without values.
                if (pActionType == "AutoRejectExpiredRequests")
                {
                    lSqlParameter[1].Value = pValue.FreeField5;
                    lSqlParameter[36].Value = pValue.FreeField2;
                    lSqlParameter[37].Value = pValue.FreeField3;
                    lSqlParameter[38].Value = pValue.FreeField4;
                }
                // Returns the result table; @Output at 44 is not read.
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSPRAWFM", lSqlParameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds 46 entries for usp_GetORSetARCOSPRAWFM. Approver levels here take three entries
        /// each (id, user, mode), from 20 to 34, so level n's id is at 20 + 3 × (n − 1); level 4's
        /// id is at 29.
        /// </summary>
        public static SqlParameter[] GetSqlParameter_usp_GetORSetARCOSPRAWFM()
        {
            try
            {
                // @wfc_urt_id at 35 is VarChar(1000), not BigInt. Free fields 2-8 occupy 36-42,
                // with no freefield1, followed by @OperationBy (43), @Output (44) and @LOBID (45).
                SqlParameter[] lSqlParameter = new SqlParameter[] {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                    new SqlParameter("@wfc_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_description", SqlDbType.VarChar, 255),
                    new SqlParameter("@wfc_sls_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_usr_group_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_srv_group_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approval_levels", SqlDbType.BigInt),
                    new SqlParameter("@wfc_is_sporw", SqlDbType.Bit),
                    new SqlParameter("@wfc_is_sentr", SqlDbType.Bit),
                    new SqlParameter("@wfc_isactive", SqlDbType.Bit),
                    new SqlParameter("@wfc_is_specific_time", SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_time_from", SqlDbType.DateTime),
                    new SqlParameter("@wfc_specific_time_to", SqlDbType.DateTime),
                    new SqlParameter("@wfc_days", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_specific_ipaddress", SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_ipaddress", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_specific_accountid", SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_accountid", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_specific_userid", SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_userid", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_approver_l1_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l1_user", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_approver_l1_mode", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l2_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l2_user", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_approver_l2_mode", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l3_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l3_user", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_approver_l3_mode", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l4_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l4_user", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_approver_l4_mode", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l5_id", SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l5_user", SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_approver_l5_mode", SqlDbType.BigInt),

                    new SqlParameter("@wfc_urt_id", SqlDbType.VarChar, 1000),

                    new SqlParameter("@wfc_freefield2", SqlDbType.VarChar, 1000),
                    new SqlParameter("@wfc_freefield3", SqlDbType.VarChar, 1000),
                    new SqlParameter("@wfc_freefield4", SqlDbType.VarChar, 1000),
                    new SqlParameter("@wfc_freefield5", SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield6", SqlDbType.VarChar, 1000),
                    new SqlParameter("@wfc_freefield7", SqlDbType.VarChar, 1000),
                    new SqlParameter("@wfc_freefield8", SqlDbType.VarChar, 1000),
                    new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                    new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                    new SqlParameter("@LOBID", SqlDbType.BigInt)
                    
                };
                // With 46 entries, Length - 2 is 44, @Output, and Length - 1 is 45, @LOBID.
                lSqlParameter[lSqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // Seeded with SelectedLOBID; GetARCOSPRAWFM leaves this slot untouched and sends
                // its own LOBID through @wfc_sls_id.
                lSqlParameter[lSqlParameter.Length - 1].Value = SelectedLOBID;
                return lSqlParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
