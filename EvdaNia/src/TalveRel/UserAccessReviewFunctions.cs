/*
 * Builds the parameter list for the stored procedure usp_GetORSetUserAccessReview, fills it for
 * reads and writes, and turns result rows back into EvdaNia.UserAccessReview objects. Every call
 * path starts from GetSqlParameter_usp_GetORSetUserAccessReview, and the other methods then set
 * values by array position rather than by parameter name. The parameter order is therefore a
 * contract shared by all four methods. The static SelectedLOBID is read each time a parameter
 * array is built, so whatever value it holds at call time goes to @LOBID for every caller.
 */
using System;
using System.Data.SqlClient;
using System.Data;


namespace TalveRel
{
    /// <summary>
    /// FUNCTIONS TO HANDLE USER ACCESS REVIEW ENTITY AND PROCEDURE USP_GetORSetUserAccessReview
    /// </summary>
    public static class UserAccessReviewFunctions
    {
        #region
        /// <summary>
        /// PARAMETER VARIABLE TO HOLD SelectedLOBID
        /// </summary>
        public static string SelectedLOBID = "0";
        #endregion

        #region
        /// <summary>
        /// Returns USP Parameter Object for User Access Review Procedure
        /// </summary>
        /// <returns>Returns a SqlParameter Array</returns>
        public static SqlParameter[] GetSqlParameter_usp_GetORSetUserAccessReview()
        {
            try
            {
                // The callers address these parameters by index: 0 is @ActionType, 1 to 9 are the
                // review header, 10 to 16 are level one, 17 to 23 are level two, 41 is @urd_sud_id
                // and 43 is @OperationBy. Inserting, removing or reordering an entry shifts every
                // later index and silently routes values into the wrong parameters. The
                // index-based assignments in both GetUserAccessReview overloads and in
                // SetUserAccessReview must be updated together with this list.
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100),

                    new SqlParameter("@uar_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_trans_id", SqlDbType.VarChar, 500),
                    new SqlParameter("@uar_description", SqlDbType.VarChar, 500),
                    new SqlParameter("@uar_sls_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_usr_group_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_srv_group_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_validtill", SqlDbType.DateTime),
                    new SqlParameter("@uar_next_uar_date", SqlDbType.DateTime),
                    new SqlParameter("@uar_approval_levels", SqlDbType.BigInt),
                    
                    new SqlParameter("@uar_approver_l1_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_approver_l1_mode", SqlDbType.BigInt),
                    new SqlParameter("@uar_approver_l1_user", SqlDbType.VarChar,500),
                    new SqlParameter("@uar_approver_l1_email", SqlDbType.VarChar,50),
                    new SqlParameter("@uar_approver_l1_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@uar_approver_l1_notified", SqlDbType.Bit),
                    new SqlParameter("@uar_approver_l1_notified_last", SqlDbType.DateTime),
                    
                    new SqlParameter("@uar_approver_l2_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_approver_l2_mode", SqlDbType.BigInt),
                    new SqlParameter("@uar_approver_l2_user", SqlDbType.VarChar,500),
                    new SqlParameter("@uar_approver_l2_email", SqlDbType.VarChar,50),
                    new SqlParameter("@uar_approver_l2_mobile", SqlDbType.VarChar, 50),
                    new SqlParameter("@uar_approver_l2_notified", SqlDbType.Bit),
                    new SqlParameter("@uar_approver_l2_notified_last", SqlDbType.DateTime),
                    
                    new SqlParameter("@uar_current_status_sas_id", SqlDbType.BigInt),
                    new SqlParameter("@uar_current_status_sal_id", SqlDbType.BigInt),

                    new SqlParameter("@uar_is_force_close", SqlDbType.Bit),
                    new SqlParameter("@uar_force_close_comment", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_force_close_by", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_force_close_on", SqlDbType.DateTime),

                    new SqlParameter("@uar_isactive", SqlDbType.Bit),

                    new SqlParameter("@uar_end_user_notified_pre", SqlDbType.Bit),
                    new SqlParameter("@uar_end_user_notified_post", SqlDbType.Bit),

                    new SqlParameter("@uar_freefield1", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield2", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield3", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield4", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield5", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield6", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield7", SqlDbType.VarChar, 1000),
                    new SqlParameter("@uar_freefield8", SqlDbType.VarChar, 1000),



                    new SqlParameter("@urd_sud_id", SqlDbType.BigInt),
                    new SqlParameter("@urd_service_id", SqlDbType.BigInt),
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),

                    new SqlParameter("@ValidDays",SqlDbType.BigInt),
                    new SqlParameter("@RepeatMonths",SqlDbType.BigInt),

                    new SqlParameter("@Output",SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",SqlDbType.BigInt)

                    };

                // The array holds 48 parameters, so Length - 2 is index 46, @Output, and Length -
                // 1 is index 47, @LOBID. Both are located relative to the end, so they must stay
                // the last two entries.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;

                // @LOBID is filled from the shared static SelectedLOBID, which starts as the
                // string "0". Callers must set it before building parameters, because it is
                // neither passed in nor reset here.
                parameters[parameters.Length - 1].Value = UserAccessReviewFunctions.SelectedLOBID;


                return parameters;
            }
            catch (Exception err)
            {
                throw err;
            }
        }//END FUNCTION
        #endregion

        #region
        public static DataTable GetUserAccessReview(string pActionType)
        {
            try
            {

                SqlParameter[] _SqlParameter = UserAccessReviewFunctions.GetSqlParameter_usp_GetORSetUserAccessReview();

                _SqlParameter[0].Value = pActionType;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetUserAccessReview", _SqlParameter);
            }
            catch(Exception error)
            {
                throw error;
            }

        }//END FUNCTION
        #endregion

        #region
        /// <summary>
        /// Filtered read: each id argument is applied only when it is non-empty, and an empty
        /// string leaves the matching parameter without a value. The arguments must not be null,
        /// since .Length is read on each of them.
        /// </summary>
        public static DataTable GetUserAccessReview(string pActionType, string pUserAccessReviewID,string pUserGroupID, string pUserID,string pApproverID)
        {
            try
            {

                SqlParameter[] _SqlParameter = UserAccessReviewFunctions.GetSqlParameter_usp_GetORSetUserAccessReview();

                _SqlParameter[0].Value = pActionType;
                
                // For example, passing "15" here sets @uar_id to "15", while passing "" leaves
                // index 1 unset and the other filters still apply.
                if (pUserAccessReviewID.Length > 0)
                    _SqlParameter[1].Value = pUserAccessReviewID;

                // Index 5 is @uar_usr_group_id.
                if (pUserGroupID.Length > 0)
                    _SqlParameter[5].Value = pUserGroupID;


                // The approver filter goes to index 10, @uar_approver_l1_id. A level-two approver
                // id is never sent from this method.
                if (pApproverID.Length > 0)
                    _SqlParameter[10].Value = pApproverID;

                // The user filter goes to index 41, @urd_sud_id, not to a uar_ column. This is the
                // same slot that SetUserAccessReview fills from pValue.UserID.
                if (pUserID.Length > 0)
                    _SqlParameter[41].Value = pUserID;


                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetUserAccessReview", _SqlParameter);
            }
            catch (Exception error)
            {
                throw error;
            }

        }//END FUNCTION
        #endregion


        #region
        public static int SetUserAccessReview(string pActionType, EvdaNia.UserAccessReview pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] _SqlParameter = UserAccessReviewFunctions.GetSqlParameter_usp_GetORSetUserAccessReview();

                _SqlParameter[0].Value = pActionType;

                // Index 1 onward follows the parameter order exactly; see the layout noted where
                // the array is built.
                _SqlParameter[1].Value = pValue.ID;
                _SqlParameter[2].Value = pValue.TransactionID;
                _SqlParameter[3].Value = pValue.Description;
                // pValue.LOBID goes to @uar_sls_id at index 4. This is separate from @LOBID, which
                // still comes from SelectedLOBID.
                _SqlParameter[4].Value = pValue.LOBID;
                _SqlParameter[5].Value = pValue.UserGroupID;
                _SqlParameter[6].Value = pValue.ServiceGroupID;
                _SqlParameter[7].Value = pValue.ValidTill;
                _SqlParameter[8].Value = pValue.NextReviewDate;
                _SqlParameter[9].Value = pValue.ApprovalLevels;


                _SqlParameter[10].Value = pValue.Approver1ID;
                _SqlParameter[11].Value = pValue.Approver1Mode;
                _SqlParameter[12].Value = pValue.Approver1User;
                _SqlParameter[13].Value = pValue.Approver1Email;
                _SqlParameter[14].Value = pValue.Approver1Mobile;
                // Boolean flags pass through CommonFunctionsUtils.GetBitValue before reaching the
                // Bit parameters. The same is done for the level-two flag, force close, active and
                // both end-user notification flags.
                _SqlParameter[15].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver1IsNotified);
                _SqlParameter[16].Value = pValue.Approver1LastNotified;


                _SqlParameter[17].Value = pValue.Approver2ID;
                _SqlParameter[18].Value = pValue.Approver2Mode;
                _SqlParameter[19].Value = pValue.Approver2User;
                _SqlParameter[20].Value = pValue.Approver2Email;
                _SqlParameter[21].Value = pValue.Approver2Mobile;
                _SqlParameter[22].Value = CommonFunctionsUtils.GetBitValue(pValue.Approver2IsNotified);
                _SqlParameter[23].Value = pValue.Approver2LastNotified;


                // Indices 24 and 25 carry the status id (@uar_current_status_sas_id) and the level
                // id (@uar_current_status_sal_id).
                _SqlParameter[24].Value = pValue.CurrentStatus;
                _SqlParameter[25].Value = pValue.CurrentLevel;

                _SqlParameter[26].Value = CommonFunctionsUtils.GetBitValue(pValue.IsForceClosed);
                _SqlParameter[27].Value = pValue.ForceClosedComment;
                _SqlParameter[28].Value = pValue.ForceClosedBy;
                _SqlParameter[29].Value = pValue.ForceClosedOn;


                _SqlParameter[30].Value = CommonFunctionsUtils.GetBitValue(pValue.IsActive);


                _SqlParameter[31].Value = CommonFunctionsUtils.GetBitValue(pValue.IsUserNotifiedPre);
                _SqlParameter[32].Value = CommonFunctionsUtils.GetBitValue(pValue.IsUserNotifiedPost); 



                _SqlParameter[33].Value = pValue.FreeField1;
                _SqlParameter[34].Value = pValue.FreeField2;
                _SqlParameter[35].Value = pValue.FreeField3;
                _SqlParameter[36].Value = pValue.FreeField4;
                _SqlParameter[37].Value = pValue.FreeField5;
                _SqlParameter[38].Value = pValue.FreeField6;
                _SqlParameter[39].Value = pValue.FreeField7;
                _SqlParameter[40].Value = pValue.FreeField8;


                // Indices 41 and 42 feed @urd_sud_id and @urd_service_id from the entity's UserID
                // and ServiceID.
                _SqlParameter[41].Value = pValue.UserID;
                _SqlParameter[42].Value = pValue.ServiceID;
                _SqlParameter[43].Value = OperationBy;

                _SqlParameter[44].Value = pValue.ValidDays;
                _SqlParameter[45].Value = pValue.RepeatMonths;


                // The result is the first column of the first row of the returned table, converted
                // through its string form by GetInt32Value. The @Output parameter is not read. If
                // the procedure returns no rows, Rows[0] throws.
                return CommonFunctionsUtils.GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetUserAccessReview", _SqlParameter).Rows[0][0].ToString());



            }
            catch (Exception error)
            {
                throw error;
            }

        }//END FUNCTION
        #endregion


        #region
        /// <summary>
        /// Maps one result row into a new UserAccessReview. Every column is read through ToString
        /// and then converted, so a DBNull column reaches the converters as an empty string. The
        /// row must contain every column named below, including joined ones such as sls_name,
        /// srv_group_name, sas_description and sal_description; a missing column makes the DataRow
        /// indexer throw.
        /// </summary>
        public static EvdaNia.UserAccessReview GetUserAccessReview_EntityObject(System.Data.DataRow pDataRow)
        {
            try
            {

                EvdaNia.UserAccessReview _object = new EvdaNia.UserAccessReview();

                // The id arrives from a BigInt parameter but is converted with GetInt32Value here.
                // The same applies to the other id columns.
                _object.ID = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_id"].ToString());
                _object.TransactionID = pDataRow["uar_trans_id"].ToString();
                _object.Description = pDataRow["uar_description"].ToString();
                _object.LOBID = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_sls_id"].ToString());
                // The line-of-business name is stored in a form that must pass through
                // CommonFunctionsUtils.DecryptText. It is the only column here that is decrypted.
                _object.LOBName = CommonFunctionsUtils.DecryptText(pDataRow["sls_name"].ToString());
                _object.UserGroupID = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_usr_group_id"].ToString());
                _object.ServiceGroupID = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_srv_group_id"].ToString());
                // srv_group_name, like sls_name, is not one of the procedure's uar_ parameters. It
                // comes from whatever the read action returns alongside the review columns.
                _object.ServiceGroupName = pDataRow["srv_group_name"].ToString();
                _object.ValidTill = CommonFunctionsUtils.ConvertToDateTime(pDataRow["uar_validtill"].ToString());
                _object.NextReviewDate = CommonFunctionsUtils.ConvertToDateTime(pDataRow["uar_next_uar_date"].ToString());
                _object.ApprovalLevels = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_approval_levels"].ToString());

                _object.Approver1ID = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_approver_l1_id"].ToString());
                _object.Approver1Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_approver_l1_mode"].ToString());
                _object.Approver1User = pDataRow["uar_approver_l1_user"].ToString();
                _object.Approver1Email = pDataRow["uar_approver_l1_email"].ToString();
                _object.Approver1Mobile = pDataRow["uar_approver_l1_mobile"].ToString();
                _object.Approver1IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["uar_approver_l1_notified"].ToString());
                _object.Approver1LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["uar_approver_l1_notified_last"].ToString());

                _object.Approver2ID = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_approver_l2_id"].ToString());
                _object.Approver2Mode = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_approver_l2_mode"].ToString());
                _object.Approver2User = pDataRow["uar_approver_l2_user"].ToString();
                _object.Approver2Email = pDataRow["uar_approver_l2_email"].ToString();
                _object.Approver2Mobile = pDataRow["uar_approver_l2_mobile"].ToString();
                _object.Approver2IsNotified = CommonFunctionsUtils.GetBooleanValue(pDataRow["uar_approver_l2_notified"].ToString());
                _object.Approver2LastNotified = CommonFunctionsUtils.ConvertToDateTime(pDataRow["uar_approver_l2_notified_last"].ToString());


                _object.CurrentStatus = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_current_status_sas_id"].ToString());
                // Each status and level id is paired with a description column from the same row.
                // Only the ids are sent back by SetUserAccessReview.
                _object.CurrentStatusDescription = pDataRow["sas_description"].ToString();
                _object.CurrentLevel = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_current_status_sal_id"].ToString());
                _object.CurrentLevelDescription = pDataRow["sal_description"].ToString();


                _object.IsForceClosed = CommonFunctionsUtils.GetBooleanValue(pDataRow["uar_is_force_close"].ToString());
                _object.ForceClosedComment = pDataRow["uar_force_close_comment"].ToString();
                _object.ForceClosedBy = pDataRow["uar_force_close_by"].ToString();
                _object.ForceClosedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["uar_force_close_on"].ToString());


                _object.IsActive = CommonFunctionsUtils.GetBooleanValue(pDataRow["uar_isactive"].ToString());


                _object.IsUserNotifiedPre = CommonFunctionsUtils.GetBooleanValue(pDataRow["uar_end_user_notified_pre"].ToString());
                _object.IsUserNotifiedPost = CommonFunctionsUtils.GetBooleanValue(pDataRow["uar_end_user_notified_post"].ToString());


                _object.FreeField1 = pDataRow["uar_freefield1"].ToString();
                _object.FreeField2 = pDataRow["uar_freefield2"].ToString();
                _object.FreeField3 = pDataRow["uar_freefield3"].ToString();
                _object.FreeField4 = pDataRow["uar_freefield4"].ToString();
                _object.FreeField5 = pDataRow["uar_freefield5"].ToString();
                _object.FreeField6 = pDataRow["uar_freefield6"].ToString();
                _object.FreeField7 = pDataRow["uar_freefield7"].ToString();
                _object.FreeField8 = pDataRow["uar_freefield8"].ToString();
                // Creation details go into the nested CommonDetails object, which the constructor
                // must already have created. SetUserAccessReview does not write them back, because
                // the operator is passed separately as @OperationBy.
                _object.CommonDetails.CreatedBy = pDataRow["uar_created_by"].ToString();
                _object.CommonDetails.CreatedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["uar_created_on"].ToString());

                // uar_valid_days and uar_repeat_months map to ValidDays and RepeatMonths. They are
                // the columns written through @ValidDays and @RepeatMonths.
                _object.ValidDays = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_valid_days"].ToString());
                _object.RepeatMonths = CommonFunctionsUtils.GetInt32Value(pDataRow["uar_repeat_months"].ToString());

                return _object;
            }
            catch (Exception err)
            {
                throw err;
            }

        }//END FUNCTION
        #endregion
    }//END CLASS
}//END NAMESPACE
