/*
 * Builds a new array of named, typed SqlParameter objects for each stored procedure the data layer
 * calls. The caller fills in the values and attaches the array to a SqlCommand. No method here
 * reads or writes a field, so the methods are independent and can be called in any order. Where a
 * procedure returns a value, the matching parameter is marked as output, either in its initializer
 * or by indexing from the end of the finished array, so for those methods the order of the array
 * is part of the contract. Only GetSqlParameter_usp_GetAllActiveServersLOBWise takes an argument,
 * which it stores as a parameter value.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
    /// <summary>
    /// The USPSqlParameterMaster class is intended to encapsulate high performance,
    /// scalable best practices for common uses of SqlClient.
    /// </summary>
    public partial class USPSqlParameterMaster
    {
        /// <summary>
        /// GetOrSetApproverDetails
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetApproverDetails()
        {
            // The block only builds objects; if anything throws while the array is built, the
            // catch below rethrows it to the caller.
            try
            {
                // Each call creates a new array and new SqlParameter instances. A SqlParameter can
                // belong to only one SqlParameterCollection at a time, so callers need a fresh
                // array for each command rather than sharing one. The names must match the
                // procedure's parameter names. VarChar sizes cap what is sent: a 600-character
                // approver name is cut to its first 500 characters.
                SqlParameter[] ArrParam ={   new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                                               new SqlParameter("@wfcd_id", SqlDbType.BigInt),
											 new SqlParameter("@wfcd_wfc_id", SqlDbType.BigInt),
											 new SqlParameter("@wfcd_workflow_type",SqlDbType.BigInt),											 
                                             new SqlParameter("@wfcd_approval_level",SqlDbType.BigInt),
                                             new SqlParameter("@wfcd_approver_id", SqlDbType.BigInt),
											 new SqlParameter("@wfcd_approver_user",SqlDbType.VarChar,500),
                                             new SqlParameter("@wfcd_approver_userDisplayName",SqlDbType.VarChar,500),
                                             new SqlParameter("@wfcd_approver_emailid",SqlDbType.VarChar,500),
											 new SqlParameter("@wfcd_approver_mobile",SqlDbType.VarChar,500),
											 new SqlParameter("@wfcd_approver_mode",SqlDbType.BigInt),
											 new SqlParameter("@wfcd_freefield1",SqlDbType.VarChar,1000),
											 new SqlParameter("@wfcd_freefield2",SqlDbType.VarChar,1000),
											 new SqlParameter("@wfcd_freefield3",SqlDbType.VarChar,1000),
											 new SqlParameter("@wfcd_freefield4",SqlDbType.VarChar,1000),
                                             new SqlParameter("@wfcd_freefield5",SqlDbType.VarChar,1000)
		                                    };

                // All sixteen entries are inputs with no Value set; the caller assigns each Value
                // before execution, and nothing is read back from this array.
                return ArrParam;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object, so the caller gets the same exception type
                // it would get without the try block.
                throw ex;
            }
        }

        /// <summary>
        /// GetOrSetWorkflowApproverDetails
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetWorkflowApproverDetails()
        {
            // Follows the same build-and-return pattern as the approver-details builder above, for
            // the @wda_ parameter set.
            try
            {
                // Unlike the @wfcd_ array, @wda_trans_id is a VarChar(500) rather than a BigInt,
                // so a numeric transaction id is bound as text. @wda_freefield1 and 2 hold up to
                // 500 characters, while 3 to 5 hold 1000. There is no display-name entry.
                SqlParameter[] ArrParam ={     new SqlParameter("@ActionType",SqlDbType.VarChar,100),
											 new SqlParameter("@wda_trans_id", SqlDbType.VarChar,500),
											 new SqlParameter("@wda_workflow_type",SqlDbType.BigInt),											 
                                             new SqlParameter("@wda_approval_level",SqlDbType.BigInt),
                                             new SqlParameter("@wda_approver_id", SqlDbType.BigInt),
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

                // Returns fourteen input-only parameters; none is marked for output.
                return ArrParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       

        /// <summary>
        /// @LOBID
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetACMODashboardDetails()
        {
            // Construction cannot depend on any input because the method takes no arguments; only
            // object creation happens inside the try block.
            try
            {
                // @ServiceGroupID is a VarChar(20), while the other identifiers here are BigInt,
                // so a value longer than 20 characters is cut to 20 when sent.
                SqlParameter[] arrParam ={   new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                                             new SqlParameter("@ust_approver_uid",SqlDbType.BigInt),
                                             new SqlParameter("@LOBID",SqlDbType.BigInt),
                                             new SqlParameter("@ServiceGroupID",SqlDbType.VarChar,20),
											 new SqlParameter("@UserID",SqlDbType.BigInt),
                                             new SqlParameter("@strServiceUserName",SqlDbType.VarChar,1000)
		                                    };

                // All six entries are inputs, so any result comes from the executed command rather
                // than from these parameters.
                return arrParam;
            }
            catch (Exception ex)
            {
                // Passes any construction exception on to the caller.
                throw ex;
            }
        }


        /// <summary>
        /// GetORSetUserDashboardConfig
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetUserDashboardConfig()
        {
            try
            {
                // @output_result gets Direction Output in its initializer. After the command runs,
                // the caller reads its Value as a Boolean, or as DBNull if the procedure does not
                // set it; before execution it is null. Bit is fixed width, so it needs no size.
                SqlParameter[] arrParam ={  new SqlParameter("@ActionType",SqlDbType.VarChar,100),
											  new SqlParameter("@udc_id",SqlDbType.BigInt),
                                              new SqlParameter("@udc_user_id",SqlDbType.BigInt),
											 new SqlParameter("@udc_arm_id",SqlDbType.BigInt),
											 new SqlParameter("@udc_lob",SqlDbType.VarChar,100),
											 new SqlParameter("@udc_user_group",SqlDbType.VarChar,100),
                                             new SqlParameter("@udc_service_group", System.Data.SqlDbType.VarChar,100),
                                             new SqlParameter("@udc_user", System.Data.SqlDbType.VarChar,100),
                                             new SqlParameter("@udc_service", System.Data.SqlDbType.VarChar,100),
                                             new SqlParameter("@udc_service_type", System.Data.SqlDbType.VarChar,100),
                                             new SqlParameter("@udc_isactive", System.Data.SqlDbType.Bit),
                                             new SqlParameter("@udc_show_from_date", System.Data.SqlDbType.DateTime),
                                             new SqlParameter("@udc_show_to_date", System.Data.SqlDbType.DateTime),
											 new SqlParameter("@udc_created_by",SqlDbType.VarChar,250),
                                             new SqlParameter("@udc_modified_by",SqlDbType.VarChar,250),
                                            new SqlParameter("@udc_chart_id",SqlDbType.Int),			                           
                                           new SqlParameter("@output_result",SqlDbType.Bit){ Direction = ParameterDirection.Output }
                                        };                   

                // The array holds 17 entries, and the output parameter is the last one at index
                // 16, which matters for any caller that reads it by position.
                return arrParam;
            }
            catch (Exception ex)
            {
                // Rethrown unchanged to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetSelectData
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetSelectData()
        {
            try
            {
                // The sizes of 20 on the BigInt entries and 4 on the Int entry do not change what
                // is sent, because SqlClient ignores Size for fixed-length types. Size matters
                // only for the VarChar entries, several of which use 8000, the largest non-max
                // VarChar length.
                SqlParameter[] ArrParam ={
		                                        new SqlParameter("@ActionType",SqlDbType.VarChar,1000),
                                                new SqlParameter("@UserID",SqlDbType.BigInt,20),
                                                new SqlParameter("@ServerID",SqlDbType.BigInt,20),
                                                new SqlParameter("@ServerTypeID",SqlDbType.BigInt,20),
                                                new SqlParameter("@ServerGroupID",SqlDbType.BigInt,20),
                                                new SqlParameter("@ServerCommand",SqlDbType.VarChar,8000),
                                                new SqlParameter("@UserType",SqlDbType.VarChar,1000),
                                                new SqlParameter("@SearchData1",SqlDbType.VarChar,8000), 
                                                new SqlParameter("@SearchData2",SqlDbType.VarChar,8000),
                                                new SqlParameter("@sad_id",SqlDbType.BigInt,20), //sad_id = Audit ID        
                                                new SqlParameter("@sad_domain_name",SqlDbType.VarChar,8000), //sad_domain_name = AuditDomain Name            
                                                new SqlParameter("@sad_isactive",SqlDbType.Int,4), //sad_isactive = AuditDomain IsActive                                                
                                                new SqlParameter("@pcc_pcm_id",SqlDbType.BigInt,20),	
                                                new SqlParameter("@pIPAddress",SqlDbType.VarChar,8000), 												
                                                new SqlParameter("@FromDate",SqlDbType.VarChar,100),
                                                new SqlParameter("@ToDate",SqlDbType.VarChar,100),  
                                                new SqlParameter("@sph_id",SqlDbType.BigInt,20), 
                                                new SqlParameter("@tbv_id",SqlDbType.BigInt,20),  
                                                new SqlParameter("@tbv_value",SqlDbType.VarChar,8000),
                                                new SqlParameter("@sws_connection_id",SqlDbType.BigInt,20),
                                                new SqlParameter("@UserName",SqlDbType.VarChar,1000),
                                                new SqlParameter("@wft_trans_id",SqlDbType.BigInt,20),  
                                                new SqlParameter("@ProfileID",SqlDbType.BigInt,20), 
                                                new SqlParameter("@SessionLogID",SqlDbType.BigInt,20), 
                                                new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                                                new SqlParameter("@Output",SqlDbType.VarChar,1000),
                                                new SqlParameter("@LOBID",SqlDbType.BigInt),
                                                new SqlParameter("@ust_access_type",SqlDbType.BigInt)
		                                     };
                // Marks @Output as output by position. The array holds 28 entries, so Length - 3
                // is 25, the 26th entry, which is @Output; @LOBID and @ust_access_type after it
                // stay inputs. Adding or removing an entry at or after @Output moves this index
                // onto a different parameter, so the offset has to change with the list.
                ArrParam[(ArrParam.Length - 3)].Direction = ParameterDirection.Output;
                // @Output is a VarChar(1000), so after execution up to 1000 characters of the
                // procedure's output string are read back into its Value.
                return ArrParam;
            }
            catch (Exception ex)
            {
                // Any exception from building the array reaches the caller through this rethrow.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_ModifyData
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_ModifyData()
        {
            try
            {
                // Thirty generic @freefield slots of up to 8000 characters each carry the row
                // data. @Image is a VarBinary with a size of int.MaxValue, so Size does not cut
                // the byte array bound to it.
                SqlParameter[] ArrParam ={
                                                new SqlParameter("@ActionType",SqlDbType.VarChar,200),
                                                new SqlParameter("@freefield1",SqlDbType.VarChar,8000),
												new SqlParameter("@freefield2",SqlDbType.VarChar,8000),
												new SqlParameter("@freefield3",SqlDbType.VarChar,8000),
												new SqlParameter("@freefield4",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield5",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield6",SqlDbType.VarChar,8000),
												new SqlParameter("@freefield7",SqlDbType.VarChar,8000),
												new SqlParameter("@freefield8",SqlDbType.VarChar,8000),
												new SqlParameter("@freefield9",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield10",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield11",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield12",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield13",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield14",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield15",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield16",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield17",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield18",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield19",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield20",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield21",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield22",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield23",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield24",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield25",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield26",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield27",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield28",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield29",SqlDbType.VarChar,8000),
                                                new SqlParameter("@freefield30",SqlDbType.VarChar,8000),
                                                new SqlParameter("@Image",SqlDbType.VarBinary,int.MaxValue),
                                                new SqlParameter("@OperationBy",SqlDbType.VarChar,8000),
                                                new SqlParameter("@LOBID",SqlDbType.BigInt),
                                                new SqlParameter("@Output",SqlDbType.VarChar,1000)
		                                 };
                // The array has 35 entries: @ActionType, thirty free fields, @Image, @OperationBy,
                // @LOBID and @Output. Length - 1 is therefore 34, the final @Output, and this line
                // targets it only while @Output stays last.
                ArrParam[(ArrParam.Length - 1)].Direction = ParameterDirection.Output;
                // The caller receives 34 inputs and one output whose Value it reads after
                // execution.
                return ArrParam;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_CreateUpdateWebAPIRegistration
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateWebAPIRegistration()
        {
            try
            {
                // The trailing comma after @Output is allowed by C# array initializers and adds no
                // element, so the array has 13 entries.
                SqlParameter[] arrayParameter ={   
                                                    new SqlParameter("@ActionType",SqlDbType.VarChar, 100),
                                                    new SqlParameter("@wrr_id",SqlDbType.BigInt),
                                                    new SqlParameter("@wrr_ipaddress",SqlDbType.VarChar,100),
                                                    new SqlParameter("@wrr_mac",SqlDbType.VarChar,100),
                                                    new SqlParameter("@wrr_sls_id",SqlDbType.BigInt),
                                                    new SqlParameter("@wrr_service_type_id",SqlDbType.BigInt),
                                                    new SqlParameter("@wrr_desc",SqlDbType.VarChar,500),
                                                    new SqlParameter("@wrr_isactive",SqlDbType.Bit),
                                                    new SqlParameter("@wrr_freefield1",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrr_freefield2",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrr_created_by",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrr_modified_by",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@Output",SqlDbType.VarChar,1000),
                                             };
                // Length - 1 is 12, the @Output entry, which is made an output here rather than in
                // its initializer.
                arrayParameter[(arrayParameter.Length - 1)].Direction = ParameterDirection.Output;
                // Sets @Output's starting Value to the integer 0. Once the command runs, SqlClient
                // replaces it with the value the procedure returns, so a caller that reads it
                // without executing gets 0 rather than null.
                arrayParameter[(arrayParameter.Length - 1)].Value = 0;
                // Unlike the other arrays with an output, this one reaches the caller with a
                // non-null Value already on its last entry.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_CreateUpdateWebAPIRegistrationDetails
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateWebAPIRegistrationDetails()
        {
            try
            {
                // Uses the same layout as the registration builder: @ActionType, the columns, and
                // @Output last, eleven entries in all.
                SqlParameter[] arrayParameter ={                                                  
                                                    new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                                                    new SqlParameter("@wrd_id",SqlDbType.BigInt),
                                                    new SqlParameter("@wrd_wrr_id",SqlDbType.BigInt),
                                                    new SqlParameter("@wrd_ss_service_id",SqlDbType.BigInt),
                                                    new SqlParameter("@wrd_freefield1",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrd_freefield2",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrd_freefield3",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrd_freefield4",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrd_created_by",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@wrd_modified_by",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@Output",SqlDbType.VarChar,1000)
                                             };
                // Length - 1 is 10, so this targets @Output only while it stays the last entry.
                arrayParameter[(arrayParameter.Length - 1)].Direction = ParameterDirection.Output;
                // Same 0 preset as the registration builder, so @Output's Value is 0 until the
                // command runs.
                arrayParameter[(arrayParameter.Length - 1)].Value = 0;
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Passes the exception on to the caller.
                throw ex;
            }
        }
        
        /// <summary>
        /// GetSqlParameter_usp_GetAllActiveServersLOBWise
        /// </summary>
        /// <param name="LOBID"></param>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetAllActiveServersLOBWise(string LOBID)
        {
            try
            {
                // The LOBID string is stored as given in the Value of a BigInt parameter, and
                // SqlClient converts it when the command executes: "42" is sent as 42, while a
                // non-numeric string fails at execution, not here. @Output is marked as output in
                // its initializer; @Active and @ServiceType are left for the caller to set.
                SqlParameter[] arrayParameter ={   
                                                    new SqlParameter("@Active",SqlDbType.VarChar,100),
                                                    new SqlParameter("@ServiceType",SqlDbType.Int),
                                                    new SqlParameter("@Output",SqlDbType.VarChar,1000) {Direction=ParameterDirection.Output },
                                                    new SqlParameter("@LOBID",SqlDbType.BigInt) {Value=LOBID }
                                             };

                // @Output is the third entry, not the last, so reading the output by Length - 1
                // would return @LOBID; read it by name or at index 2.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetVaultUsers
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetVaultUsers()
        {
            try
            {
                // @sud_created_on is a DateTime, so its size of 1000 has no effect. @Output is
                // marked as output inline and reads back up to 1000 characters. The comma before
                // the closing brace adds no element, which leaves ten entries.
                SqlParameter[] arrayParameter ={                                                  
                                                new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                                                new SqlParameter("@auv_id",SqlDbType.BigInt),
                                                new SqlParameter("@auv_user_id",SqlDbType.BigInt),
                                                new SqlParameter("@ssu_displayname",SqlDbType.VarChar,1000),
                                                new SqlParameter("@ssu_username",SqlDbType.VarChar,1000),
                                                new SqlParameter("@ssu_domain",SqlDbType.VarChar,1000),
                                                new SqlParameter("@ssu_password",SqlDbType.VarChar,1000),
                                                new SqlParameter("@sud_created_by",SqlDbType.VarChar,1000),
                                                new SqlParameter("@sud_created_on",SqlDbType.DateTime,1000),
                                                new SqlParameter("@Output",SqlDbType.VarChar,1000) { Direction = ParameterDirection.Output }
                    ,                         };
                // The output parameter is the last of the ten entries, at index 9.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetOnBoardingData
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetOnBoardingData()
        {
            try
            {
                // The selector here is named @Action, not @ActionType, so code that looks up
                // "@ActionType" in this array will not find it. @user_type is a Bit, so it accepts
                // only true, false or DBNull, and @valid_until takes a DateTime.
                SqlParameter[] arrayParameter ={    new SqlParameter("@Action",SqlDbType.VarChar,1000),    		                                                    
                                                    new SqlParameter("@displayname",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@username",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@password",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@fname",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@lname",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@domain",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@ou",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@valid_until",SqlDbType.DateTime),
                                                    new SqlParameter("@user_type",SqlDbType.Bit),
                                                    new SqlParameter("@user_group",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@user_group_id",SqlDbType.BigInt),
                                                    new SqlParameter("@status",SqlDbType.BigInt),
                                                    new SqlParameter("@remarks",SqlDbType.VarChar,1000),                                                    
                                                    new SqlParameter("@freefield1",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@freefield2",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@freefield3",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@freefield4",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@LOBID",SqlDbType.BigInt),
                                                    new SqlParameter("@operation_by",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@userId",SqlDbType.BigInt)

                    ,                         };
                // Returns 21 input-only entries; the blank line and trailing comma add none.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetServerOnBoardingData
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetServerOnBoardingData()
        {
            try
            {
                // Builds the server version of the user onboarding parameters, again with @Action
                // as the selector. Here @status is an Int rather than the BigInt used for user
                // onboarding, and @sas_userou is capped at 500 characters while the other text
                // fields allow 1000.
                SqlParameter[] arrayParameter ={     new SqlParameter("@Action",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@service_id",SqlDbType.BigInt),
                                                    new SqlParameter("@hostname",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@ipaddress",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@domain",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@username",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@password",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@server_group",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@server_group_id",SqlDbType.BigInt),
                                                    new SqlParameter("@status",SqlDbType.Int),
                                                    new SqlParameter("@remarks",SqlDbType.VarChar,1000),                                                    
                                                    new SqlParameter("@freefield1",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@freefield2",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@freefield3",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@freefield4",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@LOBID",SqlDbType.BigInt),
                                                    new SqlParameter("@operation_by",SqlDbType.VarChar,1000),
                                                    new SqlParameter("@sas_userou",SqlDbType.VarChar,500)

                    ,                         };
                // Returns 18 input-only entries, with @sas_userou last.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_CreateServiceRefLog
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_USP_CreateServiceRefLog()
        {
            try
            {
                // Builds four inputs: an @ActionType of up to 50 characters, a BigInt session id,
                // and two 255-character text fields, each cut to 255 characters on send.
                SqlParameter[] arrayParameter ={ new SqlParameter("@ActionType",SqlDbType.VarChar,50),
		                                    new SqlParameter("@Sessionid",SqlDbType.BigInt),
		                                    new SqlParameter("@ReferenceNo",SqlDbType.VarChar, 255),
		                                    new SqlParameter("@OtherDet",SqlDbType.VarChar, 255)                                                    
                    ,                         };
                // No output parameter is defined, so any result has to come from the command
                // itself.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_CreateUpdateVaultUser
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateVaultUser()
        {
            try
            {
                // Each of the seven entries is a VarChar, including @Userid, so a numeric user id
                // is sent as text of up to 800 characters; @ActionType is limited to 20.
                SqlParameter[] arrayParameter ={                                                  
                                                new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                                                new SqlParameter("@Userid",SqlDbType.VarChar,800),
                                                new SqlParameter("@VaultUserName",SqlDbType.VarChar,800),
                                                new SqlParameter("@VaultPassword",SqlDbType.VarChar,800),
                                                new SqlParameter("@vaultdomain",SqlDbType.VarChar,800),
                                                new SqlParameter("@vaultdomainou",SqlDbType.VarChar,800),
                                                new SqlParameter("@vaultuserdisplayname",SqlDbType.VarChar,800)
                    ,                         };
                // Returns seven inputs, with none marked for output.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSqlParameter_usp_GetOnBoardingConfigData
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetOnBoardingConfigData()
        {
            try
            {
                // Builds twenty-six input-only entries. Most text fields are limited to 100
                // characters, @usergroups and @servergroups allow 4000, and @username and
                // @password allow 200. @isActive and @isPrefix are Bit, and @serviceType and
                // @onboardingType are Int.
                SqlParameter[] arrayParameter ={new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                                                new SqlParameter("@config_id",SqlDbType.BigInt),
                                                new SqlParameter("@domain",SqlDbType.VarChar,100), 
                                                new SqlParameter("@userExt",SqlDbType.VarChar,100),
                                                new SqlParameter("@userGroupExt",SqlDbType.VarChar,100),
                                                new SqlParameter("@serverGroupExt",SqlDbType.VarChar,100),
                                                new SqlParameter("@separator",SqlDbType.VarChar,100),
                                                new SqlParameter("@lob",SqlDbType.VarChar,100),
                                                new SqlParameter("@freefield1",SqlDbType.VarChar,100),
                                                new SqlParameter("@freefield2",SqlDbType.VarChar,100),
                                                new SqlParameter("@freefield3",SqlDbType.VarChar,100),
                                                new SqlParameter("@freefield4",SqlDbType.VarChar,100),
                                                new SqlParameter("@freefield5",SqlDbType.VarChar,100),
                                                new SqlParameter("@isActive",SqlDbType.Bit),
                                                new SqlParameter("@isPrefix",SqlDbType.Bit),
                                                new SqlParameter("@OperationBy",SqlDbType.VarChar,100),
                                                new SqlParameter("@serviceType",SqlDbType.Int),
                                                new SqlParameter("@parameter1",SqlDbType.VarChar,100),
                                                new SqlParameter("@parameter2",SqlDbType.VarChar,100),
                                                new SqlParameter("@parameter3",SqlDbType.VarChar,100),
                                                new SqlParameter("@parameter4",SqlDbType.VarChar,100),
                                                new SqlParameter("@onboardingType",SqlDbType.Int),
                                                new SqlParameter("@usergroups",SqlDbType.VarChar,4000),
                                                new SqlParameter("@servergroups",SqlDbType.VarChar,4000),
                                                new SqlParameter("@username",SqlDbType.VarChar,200),
                                                new SqlParameter("@password",SqlDbType.VarChar,200)
                    ,                         };
                // The caller sets the Values it needs before executing; entries left unset carry
                // no Value.
                return arrayParameter;
            }
            catch (Exception ex)
            {
                // Rethrows any construction exception to the caller, as the other builders in this
                // class do.
                throw ex;
            }
        }

    }
}
