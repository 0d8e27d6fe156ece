/*
 * Builds the ordered SqlParameter arrays for a set of stored procedures, with one public method
 * per procedure and no database access. Each method creates new parameters with their names, SQL
 * types and sizes. Where a procedure hands a value back, the method marks that parameter as
 * Output. For some procedures it also fills @LOBID from the class's SelectedLOBID. All other
 * values start unset and are filled by index or by name; after execution, the Output entries carry
 * the procedure's result in their Value. Several methods find the output or @LOBID entry by its
 * offset from the end of the array, so the order of entries is part of each method's contract.
 */
using System.Data.SqlClient;
using System.Data;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        #region usp_GetorSetLinkedDomain -> used to call the Stored Procedure usp_GetorSetLinkedDomain

        public SqlParameter[] GetSqlParameter_usp_GetorSetLinkedDomain()
        {
            try
            {
                // @Output must stay last, because the next step finds it by position, not by name.
                // Inserting a parameter after it would make the new entry the output and leave
                // @Output as a plain input.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",SqlDbType.VarChar,200),
                    new SqlParameter("@DomainId",SqlDbType.Int),
                    new SqlParameter("@LinkedDomainId",SqlDbType.Int),
                    new SqlParameter("@isActive",SqlDbType.Bit),
                    new SqlParameter("@FreeField1",SqlDbType.VarChar,8000),
                    new SqlParameter("@FreeField2",SqlDbType.VarChar,8000),
                    new SqlParameter("@FreeField3",SqlDbType.VarChar,8000),
                    new SqlParameter("@freefield4",SqlDbType.VarChar,8000),
                    new SqlParameter("@FreeField5",SqlDbType.VarChar,8000),
                    new SqlParameter("@OperationBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@Output",SqlDbType.VarChar,1000),
                };

                // In this eleven-entry array, Length - 1 is 10, the @Output entry. Marking it
                // Output lets SqlClient write the procedure's value back into its Value after
                // execution, and the size of 1000 set above bounds how much of that text is kept.
                objSqlParameter[objSqlParameter.Length - 1].Direction = ParameterDirection.Output;

                // A new array is built on each call, so each caller gets its own parameter
                // objects. A SqlParameter can belong to only one command's parameter collection at
                // a time, so one returned array cannot be attached to two commands at once.
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                // Creating these objects touches no database, so this handler only passes a
                // construction exception on to the caller.
                throw ex;
            }
        }

        #endregion

        #region usp_GetorCreateRadiusResponse -> used to call the Stored Procedure usp_GetorCreateRadiusResponse

        public SqlParameter[] GetSqlParameter_usp_GetorCreateRadiusResponse()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",SqlDbType.VarChar,200),
                    new SqlParameter("@RadiusState",SqlDbType.VarChar,150),
                    new SqlParameter("@UserID",SqlDbType.VarChar,150),
                    new SqlParameter("@Output",SqlDbType.VarChar,1000)
                };

                // The same end-of-array rule applies as above: in this four-entry array, Length -
                // 1 is 3, the @Output entry, so any new input must go before it.
                objSqlParameter[objSqlParameter.Length - 1].Direction = ParameterDirection.Output;

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetSessionDetailsForExport -> used to call the Stored Procedure usp_GetSessionDetailsForExport

        /// <summary>
        /// Builds the two inputs for usp_GetSessionDetailsForExport. No entry is marked Output, so
        /// this array gives the procedure nothing to write a value back into.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetSessionDetailsForExport()
        {
            try
            {
                // @SessionID is BigInt and takes a 64-bit integer. Both values are left unset.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {

                    new SqlParameter("@ActionType",SqlDbType.VarChar,50),
                    new SqlParameter("@SessionID",SqlDbType.BigInt)
               };

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_CreateUpdateServiceType -> used to call the Stored Procedure usp_CreateUpdateServiceType

        /// <summary>
        /// Uses fixed indexes instead of an initializer.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateServiceType()
        {
            try
            {
                // The size of 8 must equal the highest index used below plus one. Assigning index
                // 8, for example, would throw IndexOutOfRangeException.
                SqlParameter[] objSqlParameter = new SqlParameter[8];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@tbv_id", SqlDbType.Int);
                objSqlParameter[2] = new SqlParameter("@tbv_ids", SqlDbType.VarChar, 8000);
                objSqlParameter[3] = new SqlParameter("@tbv_code", SqlDbType.VarChar, 1000);
                objSqlParameter[4] = new SqlParameter("@tbv_description", SqlDbType.VarChar, 1000);
                // SqlDbType.DateTime maps to SQL Server's datetime type, whose range is narrower
                // than .NET DateTime. DateTime.MinValue, for instance, falls outside it and fails
                // when sent.
                objSqlParameter[5] = new SqlParameter("@tbv_valid_until", SqlDbType.DateTime);
                objSqlParameter[6] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 200);
                objSqlParameter[7] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // Index 7 is the last slot of the eight-entry array. Direction is set only after
                // that slot holds a parameter, because setting it on an empty slot would throw
                // NullReferenceException.
                objSqlParameter[7].Direction = ParameterDirection.Output;

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {
                throw ex;

            }
        }

        #endregion

        #region usp_GetUsersServicesGroupsMapping -> used to call the Stored Procedure usp_GetUsersServicesGroupsMapping

        public SqlParameter[] GetSqlParameter_usp_GetUsersServicesGroupsMapping()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                    new SqlParameter("@LOBID",SqlDbType.BigInt)
               };

                // Length - 1 is 1 here, the @LOBID entry. It takes SelectedLOBID as it is when
                // this method runs, so that member must be set first. Assigning a new
                // SelectedLOBID afterwards does not change an array already returned.
                objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_RecordUserServerMappingDetails -> used to call the Stored Procedure usp_RecordUserServerMappingDetails

        public SqlParameter[] GetSqlParameter_usp_RecordUserServerMappingDetails()
        {
            try
            {
                // The last two positions are fixed: @File_ID must stay second to last and @LOBID
                // last, because both are located below by their offset from the end.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                     new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                     new SqlParameter("@uum_FileName",SqlDbType.VarChar,1000),
                     new SqlParameter("@uum_Created_by",SqlDbType.VarChar,1000),
                     new SqlParameter("@uud_UserId",SqlDbType.BigInt),
                     new SqlParameter("@uud_UserName",SqlDbType.VarChar,1000),
                     new SqlParameter("@uud_usr_group_id",SqlDbType.Int),
                     new SqlParameter("@uud_usr_group_name",SqlDbType.VarChar,200),
                     new SqlParameter("@uud_ss_service_id",SqlDbType.BigInt),
                     new SqlParameter("@uud_ss_server_ip",SqlDbType.VarChar,1000),
                     new SqlParameter("@uud_ss_username",SqlDbType.VarChar,1000),
                     new SqlParameter("@uud_srv_group_id",SqlDbType.Int),
                     new SqlParameter("@uud_srv_group_name",SqlDbType.VarChar,200),
                     new SqlParameter("@uud_Remarks",SqlDbType.VarChar,2000),
                     new SqlParameter("@uud_Status",SqlDbType.Bit),
                     new SqlParameter("@uud_uum_id",SqlDbType.BigInt),
                     new SqlParameter("@uud_Val_Remarks",SqlDbType.VarChar,2000),
                     new SqlParameter("@uud_Val_Status",SqlDbType.Bit),
                     new SqlParameter("@File_ID",SqlDbType.BigInt,1000),
                     new SqlParameter("@LOBID",SqlDbType.BigInt)
                };

                // With 19 entries, Length - 2 is 17, the @File_ID entry, which becomes Output so
                // the procedure can write a value back into it. The size of 1000 given for it has
                // no effect, since SqlClient ignores Size for fixed-length types such as BigInt.
                objSqlParameter[objSqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // Length - 1 is 18, the @LOBID entry. It is filled from SelectedLOBID at build
                // time, the same as in the mapping-groups method above.
                objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetElevationRestrictionProcessDetails -> used to call the Stored Procedure usp_GetElevationRestrictionProcessDetails

        /// <summary>
        /// Returns two unset inputs for usp_GetElevationRestrictionProcessDetails, with no output
        /// parameter.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetElevationRestrictionProcessDetails()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                     new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                     new SqlParameter("@LoggedInUser",SqlDbType.VarChar,1000)
                };

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetPEDMAdminUser -> used to call the Stored Procedure usp_GetPEDMAdminUser

        public SqlParameter[] GetSqlParameter_usp_GetPEDMAdminUser()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {

                new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                new SqlParameter("@Hostname",SqlDbType.VarChar,1000),
                new SqlParameter("@Domainname",SqlDbType.VarChar,1000)
               };

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetARCOSServerConfiguration -> used to call the Stored Procedure usp_GetARCOSServerConfiguration

        public SqlParameter[] GetSqlParameter_usp_GetARCOSServerConfiguration()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                     new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                     new SqlParameter("@tbv_id",SqlDbType.Int),
                     new SqlParameter("@tbv_value",SqlDbType.VarChar,50),
                     new SqlParameter("@tbv_second_value",SqlDbType.VarChar,50),
                     new SqlParameter("@tbv_code",SqlDbType.VarChar,1000),
                     new SqlParameter("@tbv_description",SqlDbType.VarChar,1000),
                     new SqlParameter("@tbv_freefield1",SqlDbType.VarChar,1000),
                     new SqlParameter("@tbv_freefield2",SqlDbType.VarChar,1000),
                     new SqlParameter("@tbv_freefield3",SqlDbType.VarChar,1000),
                     new SqlParameter("@tbv_freefield4",SqlDbType.VarChar,1000),
                     new SqlParameter("@OperationBy",SqlDbType.VarChar,1000)
                };

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetPasswordStatusLog -> used to call the Stored Procedure usp_GetPasswordStatusLog

        public SqlParameter[] GetSqlParameter_usp_GetPasswordStatusLog()
        {
            try
            {
                // The size of 5 matches indexes 0 to 4 used below.
                SqlParameter[] objSqlParameter = new SqlParameter[5];
                objSqlParameter[0] = new SqlParameter("@Search", SqlDbType.VarChar, 1000);
                objSqlParameter[1] = new SqlParameter("@SearchEN", SqlDbType.VarChar, 1000);
                // @ServiceGroupID is sent as text of up to 50 characters, not as a number.
                objSqlParameter[2] = new SqlParameter("@ServiceGroupID", SqlDbType.VarChar, 50);
                objSqlParameter[3] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // The output is addressed by index 3 rather than Length - 1, so adding @LOBID
                // after it does not move it. Reordering these entries means updating both fixed
                // indexes.
                objSqlParameter[3].Direction = ParameterDirection.Output;
                objSqlParameter[4] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                // @LOBID takes SelectedLOBID when the array is built, the same as in the other
                // @LOBID methods.
                objSqlParameter[4].Value = SelectedLOBID;
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetARCOSLobWiseConfig -> used to call the Stored Procedure usp_GetOrSetARCOSLobWiseConfig

        /// <summary>
        /// Returns fourteen unset inputs for usp_GetOrSetARCOSLobWiseConfig, at indexes 0 to 13,
        /// with no output parameter.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetARCOSLobWiseConfig()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[14];

                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 1000);
                objSqlParameter[1] = new SqlParameter("@lcm_config_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@lcm_slsid", SqlDbType.BigInt);
                objSqlParameter[3] = new SqlParameter("@lcm_default_value", SqlDbType.VarChar, 1000);
                objSqlParameter[4] = new SqlParameter("@lcm_slsname", SqlDbType.VarChar, 50);
                // @lcm_isActive is declared as VarChar of size 50 rather than Bit, so its value is
                // sent as text.
                objSqlParameter[5] = new SqlParameter("@lcm_isActive", SqlDbType.VarChar, 50);
                objSqlParameter[6] = new SqlParameter("@lcm_freefield1", SqlDbType.VarChar, 1000);
                objSqlParameter[7] = new SqlParameter("@lcm_freefield2", SqlDbType.VarChar, 1000);
                objSqlParameter[8] = new SqlParameter("@lcm_freefield3", SqlDbType.VarChar, 1000);
                objSqlParameter[9] = new SqlParameter("@lcm_freefield4", SqlDbType.VarChar, 1000);
                objSqlParameter[10] = new SqlParameter("@lcm_freefield5", SqlDbType.VarChar, 1000);
                objSqlParameter[11] = new SqlParameter("@lcm_OperationBy", SqlDbType.VarChar, 1000);
                objSqlParameter[12] = new SqlParameter("@lcm_OperationByID", SqlDbType.VarChar, 1000);
                // @lcm_OperationOn is DateTime and has SQL Server datetime's range, as noted for
                // @tbv_valid_until.
                objSqlParameter[13] = new SqlParameter("@lcm_OperationOn", SqlDbType.DateTime);


                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_SSHKeyChange -> used to call the Stored Procedure usp_SSHKeyChange

        /// <summary>
        /// Returns thirteen unset inputs for usp_SSHKeyChange: key text in putty and openssh forms,
        /// each with an _encrypted variant, plus a passphrase, an availability flag, the operator
        /// and four spare fields.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_SSHKeyChange()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                     new SqlParameter("@ActionType",SqlDbType.VarChar,1000),
                     new SqlParameter("@ssv_serviceid",SqlDbType.BigInt,20),
                     new SqlParameter("@ssv_sshkey_putty",SqlDbType.VarChar,8000),
                     new SqlParameter("@ssv_sshkey_putty_encrypted",SqlDbType.VarChar,8000),
                     new SqlParameter("@ssv_sshkey_openssh",SqlDbType.VarChar,8000),
                     new SqlParameter("@ssv_sshkey_openssh_encrypted",SqlDbType.VarChar,8000),
                     new SqlParameter("@ssv_passphrase",SqlDbType.VarChar,1000),
                     new SqlParameter("@ssv_iskey_available",SqlDbType.Bit),
                     new SqlParameter("@ss_operation_by",SqlDbType.VarChar,1000),
                     new SqlParameter("@ss_field_1",SqlDbType.VarChar,4000),
                     new SqlParameter("@ss_field_2",SqlDbType.VarChar,4000),
                     new SqlParameter("@ss_field_3",SqlDbType.VarChar,4000),
                     new SqlParameter("@ss_field_4",SqlDbType.VarChar,4000),
                };

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetSSHkeyResetFailure -> used to call the Stored Procedure usp_GetOrSetSSHkeyResetFailure

        public SqlParameter[] GetSqlParameter_usp_GetOrSetSSHkeyResetFailure()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[14];
                objSqlParameter[0] = new SqlParameter("@sskha_ActionType", SqlDbType.VarChar, 1000);
                objSqlParameter[1] = new SqlParameter("@sskha_sph_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@sskha_service_id", SqlDbType.BigInt);
                objSqlParameter[3] = new SqlParameter("@sskha_username", SqlDbType.VarChar, 1000);
                objSqlParameter[4] = new SqlParameter("@sskha_curr_sshkey", SqlDbType.VarChar, 8000);
                objSqlParameter[5] = new SqlParameter("@sskha_new_sshkey", SqlDbType.VarChar, 8000);
                objSqlParameter[6] = new SqlParameter("@sskha_curr_passphrase", SqlDbType.VarChar, 1000);
                objSqlParameter[7] = new SqlParameter("@sskha_new_passphrase", SqlDbType.VarChar, 1000);
                objSqlParameter[8] = new SqlParameter("@sskha_startedby", SqlDbType.VarChar, 1000);
                objSqlParameter[9] = new SqlParameter("@sskha_alert_emailID", SqlDbType.VarChar, 1000);
                objSqlParameter[10] = new SqlParameter("@sskha_freefield1", SqlDbType.VarChar, 1000);
                objSqlParameter[11] = new SqlParameter("@sskha_freefield2", SqlDbType.VarChar, 1000);
                objSqlParameter[12] = new SqlParameter("@sskha_freefield3", SqlDbType.VarChar, 1000);
                objSqlParameter[13] = new SqlParameter("@sskha_id", SqlDbType.BigInt);
                // Because @sskha_id is a BigInt output, its Value after execution holds the 64-bit
                // integer the procedure wrote back, or DBNull if it wrote none.
                objSqlParameter[13].Direction = ParameterDirection.Output;

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetPasswordResetFailure -> used to call the Stored Procedure usp_GetOrSetPasswordResetFailure

        public SqlParameter[] GetSqlParameter_usp_GetOrSetPasswordResetFailure()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[11];
                objSqlParameter[0] = new SqlParameter("@spha_ActionType", SqlDbType.VarChar, 1000);
                objSqlParameter[1] = new SqlParameter("@spha_sph_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@spha_service_id", SqlDbType.BigInt);
                objSqlParameter[3] = new SqlParameter("@spha_username", SqlDbType.VarChar, 1000);
                objSqlParameter[4] = new SqlParameter("@spha_curr_password", SqlDbType.VarChar, 1000);
                objSqlParameter[5] = new SqlParameter("@spha_new_password", SqlDbType.VarChar, 1000);
                objSqlParameter[6] = new SqlParameter("@spha_startedby", SqlDbType.VarChar, 1000);
                objSqlParameter[7] = new SqlParameter("@spha_alert_emailID", SqlDbType.VarChar, 1000);
                objSqlParameter[8] = new SqlParameter("@spha_freefield1", SqlDbType.VarChar, 1000);
                objSqlParameter[9] = new SqlParameter("@spha_id", SqlDbType.BigInt);
                // @spha_id is addressed by index 9 rather than Length - 1, because
                // @spha_server_groupid is added after it.
                objSqlParameter[9].Direction = ParameterDirection.Output;
                // No size is given, so Size stays 0 and SqlClient infers the size from whatever
                // value is assigned.
                objSqlParameter[10] = new SqlParameter("@spha_server_groupid", SqlDbType.VarChar);

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetPasswordResetFailureEmailID -> used to call the Stored Procedure usp_GetOrSetPasswordResetFailureEmailID

        public SqlParameter[] GetSqlParameter_usp_GetOrSetPasswordResetFailureEmailID()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[8];
                objSqlParameter[0] = new SqlParameter("@sphe_sph_id", SqlDbType.BigInt);
                // @sphe_IsAlertSent is BigInt, so it takes an integer, not a bool.
                objSqlParameter[1] = new SqlParameter("@sphe_IsAlertSent", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@sphe_AlertEmail", SqlDbType.VarChar, 1000);
                objSqlParameter[3] = new SqlParameter("@sphe_freefield1", SqlDbType.VarChar, 1000);
                objSqlParameter[4] = new SqlParameter("@sphe_freefield2", SqlDbType.VarChar, 1000);
                objSqlParameter[5] = new SqlParameter("@sphe_freefield3", SqlDbType.VarChar, 1000);
                objSqlParameter[6] = new SqlParameter("@spha_id", SqlDbType.BigInt);
                objSqlParameter[6].Direction = ParameterDirection.Output;

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region ups_SSO_API_SERVICE_PROCESS -> used to call the Stored Procedure ups_SSO_API_SERVICE_PROCESS

        /// <summary>
        /// Returns nine unset inputs for ups_SSO_API_SERVICE_PROCESS. The procedure name begins
        /// with ups_, not usp_, and every parameter name here is lower case.
        /// </summary>
        public SqlParameter[] GetSqlParameter_ups_SSO_API_SERVICE_PROCESS()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[9];
                objSqlParameter[0] = new SqlParameter("@actiontype", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@isactive", SqlDbType.Bit);
                objSqlParameter[2] = new SqlParameter("@reftag", SqlDbType.VarChar, 500);
                // @apiurl sends at most 500 characters, and @param1 to @param4 send at most 255
                // each.
                objSqlParameter[3] = new SqlParameter("@apiurl", SqlDbType.VarChar, 500);
                objSqlParameter[4] = new SqlParameter("@param1", SqlDbType.VarChar, 255);
                objSqlParameter[5] = new SqlParameter("@param2", SqlDbType.VarChar, 255);
                objSqlParameter[6] = new SqlParameter("@param3", SqlDbType.VarChar, 255);
                objSqlParameter[7] = new SqlParameter("@param4", SqlDbType.VarChar, 255);
                objSqlParameter[8] = new SqlParameter("@updateddate", SqlDbType.DateTime);

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetNotificationEmailIDForSessionsOutsideARCOS_Notification -> used to call the Stored Procedure usp_GetOrSetNotificationEmailIDForSessionsOutsideARCOS_Notification

        /// <summary>
        /// Returns four unset inputs with the same names, types and sizes as the
        /// GetSqlParameter_usp_GetORSetConfigForSessionsOutsideARCOS method below. The two are
        /// built separately, so a change to one leaves the other unchanged.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetNotificationEmailIDForSessionsOutsideARCOS_Notification()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[4];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@soan_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@soan_user_id", SqlDbType.BigInt);
                objSqlParameter[3] = new SqlParameter("@soan_created_by", SqlDbType.VarChar, 100);
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetNotificationEmailIDForSessionsOutsideARCOS -> used to call the Stored Procedure usp_GetOrSetNotificationEmailIDForSessionsOutsideARCOS

        public SqlParameter[] GetSqlParameter_usp_GetOrSetNotificationEmailIDForSessionsOutsideARCOS()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[1];

                objSqlParameter[0] = new SqlParameter("@ActionPerformed", SqlDbType.VarChar, 20);

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetOrSetActionTypesForSessionsOutsideARCOS -> used to call the Stored Procedure usp_GetOrSetActionTypesForSessionsOutsideARCOS

        public SqlParameter[] GetSqlParameter_usp_GetOrSetActionTypesForSessionsOutsideARCOS()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[4];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@soa_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@soa_action", SqlDbType.VarChar, 100);
                objSqlParameter[3] = new SqlParameter("@soa_is_active", SqlDbType.Bit);
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetORSetConfigForSessionsOutsideARCOS -> used to call the Stored Procedure usp_GetORSetConfigForSessionsOutsideARCOS

        public SqlParameter[] GetSqlParameter_usp_GetORSetConfigForSessionsOutsideARCOS()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[4];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@soan_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@soan_user_id", SqlDbType.BigInt);
                objSqlParameter[3] = new SqlParameter("@soan_created_by", SqlDbType.VarChar, 100);
                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_ViewGetAOALogs -> used to call the Stored Procedure usp_ViewGetAOALogs

        public SqlParameter[] GetSqlParameter_usp_ViewGetAOALogs()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[4];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                objSqlParameter[1] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 100);
                objSqlParameter[2] = new SqlParameter("@filterTo", SqlDbType.VarChar, 100);
                objSqlParameter[3] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // Index 3 is also Length - 1 here. If entries are inserted before @Output, this
                // fixed index has to move with it.
                objSqlParameter[3].Direction = ParameterDirection.Output;

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetorSetAPPURLDetails -> used to call the Stored Procedure usp_GetorSetAPPURLDetails

        public SqlParameter[] GetSqlParameter_usp_GetorSetAPPURLDetails()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[2];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@ID", SqlDbType.BigInt);

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetandSetAppSettings -> used to call the Stored Procedure usp_GetandSetAppSettings

        public SqlParameter[] GetSqlParameter_usp_GetandSetAppSettings()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[11];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@AppName", SqlDbType.VarChar, 100);
                objSqlParameter[2] = new SqlParameter("@Url", SqlDbType.VarChar, 500);
                objSqlParameter[3] = new SqlParameter("@UserName", SqlDbType.VarChar, 50);
                objSqlParameter[4] = new SqlParameter("@id", SqlDbType.Int);
                objSqlParameter[5] = new SqlParameter("@IpAddress", SqlDbType.VarChar, 50);
                objSqlParameter[6] = new SqlParameter("@Port1", SqlDbType.VarChar, 50);
                objSqlParameter[7] = new SqlParameter("@Port2", SqlDbType.VarChar, 50);
                objSqlParameter[8] = new SqlParameter("@IsSSL", SqlDbType.Bit);
                objSqlParameter[9] = new SqlParameter("@AppCode", SqlDbType.VarChar, 50);
                objSqlParameter[10] = new SqlParameter("@IsActive", SqlDbType.Bit);

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region usp_GetORSetReportDownloadParam -> used to call the Stored Procedure usp_GetORSetReportDownloadParam

        public SqlParameter[] GetSqlParameter_usp_GetORSetReportDownloadParam()
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[24];

                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@ard_report_id", SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@ard_user_id", SqlDbType.BigInt);
                objSqlParameter[3] = new SqlParameter("@ard_download_link", SqlDbType.VarChar, 1000);
                objSqlParameter[4] = new SqlParameter("@ard_fileType", SqlDbType.VarChar, 100);
                // @ard_active_days is an Int. The counts and flags below, such as
                // @ard_total_downloads and @ard_is_sent, are sent as text of up to 100 characters.
                objSqlParameter[5] = new SqlParameter("@ard_active_days", SqlDbType.Int);
                objSqlParameter[6] = new SqlParameter("@ard_operationBy", SqlDbType.VarChar, 100);
                objSqlParameter[7] = new SqlParameter("@ard_control_lob", SqlDbType.VarChar, 100);
                objSqlParameter[8] = new SqlParameter("@ard_control_df", SqlDbType.VarChar, 100);
                objSqlParameter[9] = new SqlParameter("@ard_control_dt", SqlDbType.VarChar, 100);
                objSqlParameter[10] = new SqlParameter("@ard_control_ugroup", SqlDbType.VarChar, 100);
                objSqlParameter[11] = new SqlParameter("@ard_control_sgroup", SqlDbType.VarChar, 100);
                objSqlParameter[12] = new SqlParameter("@ard_control_user", SqlDbType.VarChar, 100);
                objSqlParameter[13] = new SqlParameter("@ard_control_service", SqlDbType.VarChar, 100);
                objSqlParameter[14] = new SqlParameter("@ard_service_type", SqlDbType.VarChar, 100);
                objSqlParameter[15] = new SqlParameter("@ard_is_report_downloaded", SqlDbType.VarChar, 100);
                objSqlParameter[16] = new SqlParameter("@ard_emailID", SqlDbType.VarChar, 100);
                objSqlParameter[17] = new SqlParameter("@ard_total_downloads", SqlDbType.VarChar, 100);
                objSqlParameter[18] = new SqlParameter("@ard_freefield1", SqlDbType.VarChar, 100);
                objSqlParameter[19] = new SqlParameter("@ard_freefield2", SqlDbType.VarChar, 100);
                objSqlParameter[20] = new SqlParameter("@ard_freefield3", SqlDbType.VarChar, 100);
                objSqlParameter[21] = new SqlParameter("@ard_freefield4", SqlDbType.VarChar, 100);
                objSqlParameter[22] = new SqlParameter("@ard_is_sent", SqlDbType.VarChar, 100);
                // @OutRowId is NVarChar with size 20, so the row id comes back as Unicode text of
                // at most 20 characters, not as a number. It must be converted after execution if
                // a numeric id is needed.
                objSqlParameter[23] = new SqlParameter("@OutRowId", SqlDbType.NVarChar, 20);
                objSqlParameter[23].Direction = ParameterDirection.Output;

                return objSqlParameter;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        #endregion

    }
}
