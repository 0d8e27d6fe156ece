/*
 * Builds the parameter arrays for a set of stored procedures, with one method per procedure. Each
 * method returns new SqlParameter objects whose names, SQL types and sizes must match that
 * procedure's signature. Callers assign the input values, attach the array to a command, and after
 * execution read @Output, which every builder that includes it marks as output or input-output.
 * Most builders also preset @LOBID from SelectedLOBID, so the value used is the one that member
 * held when the builder ran, not when the command runs.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        public SqlParameter[] GetSqlParameter_usp_GetORSetARCOSPRAWFM()
        {
            try
            {
                // Each VarChar size caps how many characters are sent for that parameter; a longer
                // value the caller assigns is cut to that size rather than rejected.
                SqlParameter[] spParam ={ new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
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
                                          new SqlParameter("@wfc_specific_time_from",SqlDbType.DateTime),
                                          new SqlParameter("@wfc_specific_time_to",SqlDbType.DateTime),
                                          new SqlParameter("@wfc_days",SqlDbType.VarChar,255),
                                          new SqlParameter("@wfc_is_specific_ipaddress",SqlDbType.Bit),
                                          new SqlParameter("@wfc_specific_ipaddress",SqlDbType.VarChar,255),
                                          new SqlParameter("@wfc_is_specific_accountid",SqlDbType.Bit),
                                          new SqlParameter("@wfc_specific_accountid",SqlDbType.VarChar,255),
                                          new SqlParameter("@wfc_is_specific_userid",SqlDbType.Bit),
                                          new SqlParameter("@wfc_specific_userid",SqlDbType.VarChar,255),
                                          new SqlParameter("@wfc_approver_l1_id", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l1_user", SqlDbType.VarChar, 255),
                                          new SqlParameter("@wfc_approver_l1_mode", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l2_id", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l2_user", SqlDbType.VarChar, 255),
                                          new SqlParameter("@wfc_approver_l2_mode", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l3_id", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l3_user", SqlDbType.VarChar, 255),
                                          new SqlParameter("@wfc_approver_l3_mode", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l4_id", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l4_user", SqlDbType.VarChar, 255),
                                          new SqlParameter("@wfc_approver_l4_mode", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l5_id", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_approver_l5_user", SqlDbType.VarChar, 255),
                                          new SqlParameter("@wfc_approver_l5_mode", SqlDbType.BigInt),
                                          new SqlParameter("@wfc_urt_id", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield2", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield3", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield4", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield5", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield6", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield7", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@wfc_freefield8", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@LOBID", SqlDbType.BigInt)};

                // Length is 46, so Length - 2 is index 44, @Output. The output direction lets the
                // procedure return a message, and the 1000 size is required because an output
                // VarChar needs a nonzero Size.
                spParam[spParam.Length - 2].Direction = ParameterDirection.Output;

                // Length - 1 is index 45, @LOBID, the only input value this builder fills; every
                // other input is left for the caller.
                spParam[spParam.Length - 1].Value = SelectedLOBID;

                return spParam;
            }
            catch (Exception ex)
            {
                // Any exception raised while constructing the array is rethrown to the caller
                // instead of returning a partial array; the same handling repeats in every builder
                // below.
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_Set_Requisition_for_CWA()
        {
            try
            {
                SqlParameter[] spParam ={ new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                                          new SqlParameter("@cwa_session_id", SqlDbType.BigInt),
                                          new SqlParameter("@cwa_command", SqlDbType.VarChar, 100),
                                          new SqlParameter("@cwa_description", SqlDbType.VarChar, 255),
                                          new SqlParameter("@cwa_sas_id", SqlDbType.BigInt),
                                          new SqlParameter("@cwa_isactive", SqlDbType.Bit),
                                          new SqlParameter("@cwa_requested_by", SqlDbType.BigInt),
                                          new SqlParameter("@cwa_trans_id", SqlDbType.VarChar, 255),
                                          new SqlParameter("@wda_approval_level", SqlDbType.BigInt),
                                          new SqlParameter("@wda_approver_id", SqlDbType.BigInt),
                                          new SqlParameter("@cwa_freefield1", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@cwa_freefield2", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@cwa_freefield3", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@cwa_freefield4", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@cwa_freefield5", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@cwa_wfc_id", SqlDbType.BigInt),
                                          new SqlParameter("@Output", SqlDbType.VarChar, 1000)};

                // With 17 entries, Length - 1 is index 16, @Output; because the offset counts from
                // the end, it stays correct only while @Output remains the final entry.
                spParam[spParam.Length - 1].Direction = ParameterDirection.Output;

                return spParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns 8 parameters for usp_ViewUserAccessLog. The date range, the viewer's group-admin
        /// flag, the viewer's user id and the admin group id are all VarChar, so callers convert
        /// them to text before assigning.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_ViewUserAccessLog()
        {
            try
            {
                // This array is fixed-size and filled by explicit index. Adding a parameter means
                // raising the size and shifting the @Output and @LOBID indexes together; otherwise
                // a slot stays null or an index runs past the end.
                SqlParameter[] spparams = new SqlParameter[8];
                spparams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                spparams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                spparams[2] = new SqlParameter("@username", SqlDbType.VarChar, 1000);
                spparams[3] = new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50);
                spparams[4] = new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50);
                spparams[5] = new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50);
                spparams[6] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // Index 6 is @Output here; the direction is set on the same slot just created so
                // the procedure can write its message back.
                spparams[6].Direction = ParameterDirection.Output;
                spparams[7] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                // Index 7 is @LOBID, the only input this builder fills, read from SelectedLOBID at
                // this moment.
                spparams[7].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewUserActivityStatus()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[9];
                spparams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                spparams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                spparams[2] = new SqlParameter("@username", SqlDbType.VarChar, 1000);
                // @deactivated allows at most 5 characters, far shorter than the other text inputs
                // here.
                spparams[3] = new SqlParameter("@deactivated", SqlDbType.VarChar, 5);
                spparams[4] = new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50);
                spparams[5] = new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50);
                spparams[6] = new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50);
                spparams[7] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // @Output is at index 7 here, not 6 as in the access-log builder, because of the
                // extra @deactivated slot.
                spparams[7].Direction = ParameterDirection.Output;
                spparams[8] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[8].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewServiceReferenceLog()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[7];
                spparams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                spparams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                spparams[2] = new SqlParameter("@username", SqlDbType.VarChar, 1000);
                // @encryptedUserName is a separate input from @username at index 2; the caller
                // fills each one independently.
                spparams[3] = new SqlParameter("@encryptedUserName", SqlDbType.VarChar, 1000);
                spparams[4] = new SqlParameter("@referenceNo", SqlDbType.VarChar, 255);
                spparams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[5].Direction = ParameterDirection.Output;
                spparams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[6].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetPasswordManagerSearchV2()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[9];
                spparams[0] = new SqlParameter("@Search", SqlDbType.VarChar, 1000);
                spparams[1] = new SqlParameter("@SearchEN", SqlDbType.VarChar, 1000);
                spparams[2] = new SqlParameter("@ServiceGroupID", SqlDbType.VarChar, 50);
                spparams[3] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[3].Direction = ParameterDirection.Output;
                // @LOBID is preset even though it is not last; its fixed index 4 is what ties it
                // to SelectedLOBID here.
                spparams[4] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[4].Value = SelectedLOBID;
                // The two name parameters are capped at 50 characters, while the matching
                // @freefield1 and @freefield2 values allow 3000, the largest size in this file.
                spparams[5] = new SqlParameter("@freefield1Name", SqlDbType.VarChar, 50);
                spparams[6] = new SqlParameter("@freefield2Name", SqlDbType.VarChar, 50);
                spparams[7] = new SqlParameter("@freefield1", SqlDbType.VarChar, 3000);
                spparams[8] = new SqlParameter("@freefield2", SqlDbType.VarChar, 3000);
                
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_SetLOGServiceGroups()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[7];
                spparams[0] = new System.Data.SqlClient.SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                spparams[1] = new System.Data.SqlClient.SqlParameter("@lsg_id", SqlDbType.BigInt);
                spparams[2] = new System.Data.SqlClient.SqlParameter("@lsg_sls_id", SqlDbType.BigInt);
                spparams[3] = new System.Data.SqlClient.SqlParameter("@lsg_srv_group_id", SqlDbType.BigInt);
                spparams[4] = new System.Data.SqlClient.SqlParameter("@lsg_valid_until", SqlDbType.DateTime);
                spparams[5] = new System.Data.SqlClient.SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                spparams[6] = new System.Data.SqlClient.SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // Index 6, the last slot, is @Output, and it is the only parameter whose direction
                // is not input.
                spparams[6].Direction = ParameterDirection.Output;
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_SetLOGUserGroups()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[7];
                spparams[0] = new System.Data.SqlClient.SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                spparams[1] = new System.Data.SqlClient.SqlParameter("@lug_id", SqlDbType.BigInt);
                spparams[2] = new System.Data.SqlClient.SqlParameter("@lug_sls_id", SqlDbType.BigInt);
                spparams[3] = new System.Data.SqlClient.SqlParameter("@lug_usr_group_id", SqlDbType.BigInt);
                spparams[4] = new System.Data.SqlClient.SqlParameter("@lug_valid_until", SqlDbType.DateTime);
                spparams[5] = new System.Data.SqlClient.SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                spparams[6] = new System.Data.SqlClient.SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[6].Direction = ParameterDirection.Output;
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetGroups()
        {
            try
            {
                SqlParameter[] spParam ={ new SqlParameter("@GroupType", SqlDbType.VarChar, 50),
                                          new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@LOBID", SqlDbType.BigInt)
                                      };

                // With 3 entries, Length - 2 is index 1, @Output.
                spParam[spParam.Length - 2].Direction = ParameterDirection.Output;

                // Length - 1 is index 2, @LOBID, leaving only @GroupType for the caller.
                spParam[spParam.Length - 1].Value = SelectedLOBID;

                return spParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetServerGroupInOrNotInUserGroup()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[4];
                spparams[0] = new System.Data.SqlClient.SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                spparams[1] = new System.Data.SqlClient.SqlParameter("@LookInGroup", SqlDbType.Int);
                spparams[2] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[2].Direction = ParameterDirection.Output;
                spparams[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[3].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetUserServerGroupAndServers()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[4];
                spparams[0] = new System.Data.SqlClient.SqlParameter("@ActionType", SqlDbType.VarChar,200);
                spparams[1] = new System.Data.SqlClient.SqlParameter("@usp_UserId", SqlDbType.BigInt);
                spparams[2] = new System.Data.SqlClient.SqlParameter("@usp_UserId_New", SqlDbType.BigInt);
                spparams[3] = new System.Data.SqlClient.SqlParameter("@OperationBy", SqlDbType.VarChar, 200);
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same names, types, sizes and directions as the non-WithAll group builder, as
        /// an independent array. Changing one procedure's signature therefore needs a matching edit
        /// in this method as well.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetServerGroupInOrNotInUserGroupWithAll()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[4];
                spparams[0] = new System.Data.SqlClient.SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                spparams[1] = new System.Data.SqlClient.SqlParameter("@LookInGroup", SqlDbType.Int);
                spparams[2] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[2].Direction = ParameterDirection.Output;
                spparams[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[3].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_IsServerAllReadyPresent()
        {
            try
            {
                SqlParameter[] spParam ={ new SqlParameter("@ServiceHostName", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServiceIP", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServicePortNo", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServiceDomainName", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServiceUsername", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServicePassword", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServiceTypeID", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@ServiceID", SqlDbType.BigInt),
                                          new SqlParameter("@ServiceDBinstanceName", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@LOBID", SqlDbType.BigInt),
                                          new SqlParameter("@ActionType", SqlDbType.VarChar, 100)
                                          };

                // Because @ActionType follows @LOBID, the offsets differ from the other builders:
                // Length is 12, so Length - 3 is index 9, @Output.
                spParam[spParam.Length - 3].Direction = ParameterDirection.Output;

                // Length - 2 is index 10, @LOBID; @ActionType at index 11 is left for the caller.
                spParam[spParam.Length - 2].Value = SelectedLOBID;
                return spParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        public SqlParameter[] GetSqlParameter_usp_GetAllActiveServers()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[4]; 
                spparams[0] = new SqlParameter("@Active", SqlDbType.VarChar, 100);
                // @ServiceType is an Int, unlike the text-typed service type id in the
                // server-presence builder, so callers pass a number here.
                spparams[1] = new SqlParameter("@ServiceType", SqlDbType.Int);
                spparams[2] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[2].Direction = ParameterDirection.Output;
                spparams[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[3].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns 4 parameters for usp_GetAllCurrentPasswordPritingDetails, with the log id and
        /// status id both passed as 1000-character text rather than numbers.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetAllCurrentPasswordPritingDetails()
        {
            try
            {
                SqlParameter[] spParam ={ 
                                          new SqlParameter("@PritingLogID", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@PritingStatusID", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                          new SqlParameter("@LOBID", SqlDbType.BigInt)};

                // Length is 4, so Length - 2 is index 2, @Output, and Length - 1 on the next step
                // is index 3, @LOBID.
                spParam[spParam.Length - 2].Direction = ParameterDirection.Output;

                spParam[spParam.Length - 1].Value = SelectedLOBID;
                return spParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetAllPasswordEnvelopLog()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[4]; 
                spparams[0] = new SqlParameter("@SearchData", SqlDbType.VarChar, 1000);
                spparams[1] = new SqlParameter("@SearchDataEN", SqlDbType.VarChar, 1000);
                spparams[2] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[2].Direction = ParameterDirection.Output;
                spparams[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[3].Value = SelectedLOBID;
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetPasswordProfile()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[3];
                spparams[0] = new SqlParameter("@ProfileID", SqlDbType.BigInt);               
                spparams[1] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[1].Direction = ParameterDirection.Output;
                spparams[2] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[2].Value = SelectedLOBID; 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetPasswordPolicyToService()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[6];
                spparams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                spparams[1] = new SqlParameter("@ProfileID", SqlDbType.BigInt);                
                spparams[2] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                spparams[3] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                spparams[4] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                spparams[4].Direction = ParameterDirection.Output;
                spparams[5] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[5].Value = SelectedLOBID;                 
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetOrSetServiceParam()
        {
            try
            {
                SqlParameter[] spOrSetServiceParams_Param ={ new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                                                             new SqlParameter("@ssp_sso_services_id", SqlDbType.BigInt),
                                                             new SqlParameter("@ssp_stv_id", SqlDbType.BigInt),
                                                             new SqlParameter("@ssp_allow_pwd_change", SqlDbType.Bit),
                                                             new SqlParameter("@ssp_min_pwd_age", SqlDbType.BigInt),
                                                             new SqlParameter("@ssp_max_pwd_age", SqlDbType.BigInt),
                                                             new SqlParameter("@ssp_useglobal_pwd_policy", SqlDbType.Bit),
                                                             new SqlParameter("@ssp_pwd_policy", SqlDbType.BigInt),
                                                             new SqlParameter("@ssp_freefield1", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield2", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield3", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield4", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield5", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield6", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield7", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_freefield8", SqlDbType.VarChar,1000),
                                                             new SqlParameter("@ssp_last_pwd_change_on", SqlDbType.DateTime),
                                                             new SqlParameter("@ssp_current_pwd_age", SqlDbType.BigInt),
                                                             new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000),
                                                             new SqlParameter("@Output", SqlDbType.VarChar, 1000),
                                                             new SqlParameter("@LOBID", SqlDbType.BigInt),
                                                             new SqlParameter("@ssp_allow_pwd_change_on_session_Disconnection", SqlDbType.Bit)};

                // Length is 22, so Length - 6 is index 16, @ssp_last_pwd_change_on. It gets a
                // fixed date given as a string, and that value is sent for this DateTime parameter
                // unless the caller assigns another one.
                spOrSetServiceParams_Param[spOrSetServiceParams_Param.Length - 6].Value = "01 Jan 2016";

                // Length - 3 is index 19, @Output.
                spOrSetServiceParams_Param[spOrSetServiceParams_Param.Length - 3].Direction = ParameterDirection.Output;
                // Length - 2 is index 20, @LOBID; index 21, the session-disconnection flag, stays
                // unset for the caller.
                spOrSetServiceParams_Param[spOrSetServiceParams_Param.Length - 2].Value = SelectedLOBID; 
                return spOrSetServiceParams_Param;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetARCOSConfig()
        {
            try
            {
                SqlParameter[] spparams = new SqlParameter[5];
                spparams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                spparams[1] = new SqlParameter("@aps_id", SqlDbType.BigInt);
                spparams[2] = new SqlParameter("@aps_id_subid", SqlDbType.BigInt); 
                spparams[3] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // Unlike the other builders, @Output is InputOutput here. Any value the caller
                // assigns before execution is sent to the procedure, and whatever the procedure
                // writes back replaces it.
                spparams[3].Direction = ParameterDirection.InputOutput;
                spparams[4] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                spparams[4].Value = SelectedLOBID;
                return spparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
