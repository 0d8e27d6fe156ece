/*
 * Builds the parameter arrays handed to SQL commands, one method per routine name, each returning
 * a fresh SqlParameter array with names, types and sizes fixed in code. Most arrays open with
 * @ActionType and end with @Output and @LOBID, and the methods find those two by counting back
 * from the end of the array. Where a method sets @LOBID, it uses either the class's SelectedLOBID,
 * read at the moment of the call, or a fixed 0. The caller fills in the other values, runs the
 * command, and reads @Output afterwards. Because the output and LOBID slots are found by position,
 * the order of entries matters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace TalveRel
{
    #region USPSqlParameterMaster
    /// <summary>
    /// Parameters used in USP
    /// </summary>
    public partial class USPSqlParameterMaster
    {
        #region SqlParameter usp_GetOrSetWorkFlowMatrix
        /// <summary>
        /// Parameterised SqlParameter usp_GetOrSetWorkFlowMatrix
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetWorkFlowMatrix()
        {
            // The catch below only throws the exception on again, so a failure while building the
            // array reaches the caller as it is.
            try
            {
                // Each call builds new SqlParameter objects. ADO.NET lets a parameter belong to
                // only one command's collection at a time, so the array from one call should not
                // be added to two commands. The array has 49 entries: five approver levels with an
                // id, user and mode each, eight free fields, time, day, IP, account and user
                // restrictions, then @Output, @LOBID and the trailing bulk-import flag.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@wfc_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_aoo_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_aot_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approval_levels",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_isactive",  SqlDbType.Bit),
                    new SqlParameter("@wfc_sls_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_usr_group_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_srv_group_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l1_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l1_user",  SqlDbType.VarChar,500),
                    new SqlParameter("@wfc_approver_l1_mode",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l2_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l2_user",  SqlDbType.VarChar,500),
                    new SqlParameter("@wfc_approver_l2_mode",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l3_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l3_user",  SqlDbType.VarChar,500),
                    new SqlParameter("@wfc_approver_l3_mode",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l4_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l4_user",  SqlDbType.VarChar,500),
                    new SqlParameter("@wfc_approver_l4_mode",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l5_id",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_approver_l5_user",  SqlDbType.VarChar,500),
                    new SqlParameter("@wfc_approver_l5_mode",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_freefield1",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield2",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield3",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield4",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield5",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield6",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield7",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_freefield8",  SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                    new SqlParameter("@wfc_is_specific_time",  SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_time_from",  SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_specific_time_to",  SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_days",  SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_specific_ipaddress",  SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_ipaddress",  SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_specific_accountid",  SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_accountid",  SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_specific_userid",  SqlDbType.Bit),
                    new SqlParameter("@wfc_specific_userid",  SqlDbType.VarChar,255),
                    new SqlParameter("@wfc_is_sentr",  SqlDbType.Bit),
                    new SqlParameter("@wfc_is_ssmsntr",  SqlDbType.Bit),
                    new SqlParameter("@wfc_ssmsntr_text",  SqlDbType.VarChar,255),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt),
                    new SqlParameter("@wfc_usefor_bulk_import",  SqlDbType.Bit),
                };
                // This array does not end with @LOBID. With 49 entries, Length - 3 is index 46,
                // which is @Output, so that is the entry marked as an output. Adding or removing
                // any entry after @Output moves this target, and the wrong parameter would become
                // the output.
                objSqlParameter[(objSqlParameter.Length - 3)].Direction = ParameterDirection.Output;
                // Length - 2 is index 47, @LOBID, because @wfc_usefor_bulk_import follows it.
                // SelectedLOBID is read now, so the array keeps the value it had when this method
                // ran, even if the property changes later.
                objSqlParameter[objSqlParameter.Length - 2].Value = SelectedLOBID;
                // Every other value is still unset on return, so the caller must fill in
                // @ActionType and the fields the chosen action reads before running the command.
                return objSqlParameter;
            }
            catch (Exception ex)
            {
                // Throwing the caught exception object sends the same exception on to the caller.
                throw ex;
            }
        }
        #endregion

        #region SqlParameter usp_GetORSetServiceLogRealTime
        /// <summary>
        /// Parameterised SqlParameter usp_GetORSetServiceLogRealTime
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetServiceLogRealTime()
        {
            // The method builds 42 entries with no try block. @slr_last_snap is VarBinary sized at
            // int.MaxValue, so it can carry a large byte payload, and @slr_last_command allows up
            // to 8000 characters. The fifteen generic @Param slots sit between the free fields and
            // @OperationBy.
            SqlParameter[] objSqlParameter = new SqlParameter[]
            {
                new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                new SqlParameter("@slr_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_ssl_log_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_sul_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_ss_service_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_ssu_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_last_command",  SqlDbType.VarChar,8000),
                new SqlParameter("@slr_last_snap",  SqlDbType.VarBinary,int.MaxValue),
                new SqlParameter("@slr_ip_lan",  SqlDbType.VarChar,50),
                new SqlParameter("@slr_ip_nat",  SqlDbType.VarChar,50),
                new SqlParameter("@slr_port1",  SqlDbType.BigInt),
                new SqlParameter("@slr_port2",  SqlDbType.BigInt),
                new SqlParameter("@slr_session_state",  SqlDbType.BigInt),
                new SqlParameter("@slr_freezed_by_sul_user_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_freezed_by_ssu_id",  SqlDbType.BigInt),
                new SqlParameter("@slr_freezed_message",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield1",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield2",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield3",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield4",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield5",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield6",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield7",  SqlDbType.VarChar,1000),
                new SqlParameter("@slr_freefield8",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param1",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param2",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param3",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param4",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param5",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param6",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param7",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param8",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param9",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param10",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param11",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param12",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param13",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param14",  SqlDbType.VarChar,1000),
                new SqlParameter("@Param15",  SqlDbType.VarChar,1000),
                new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                new SqlParameter("@LOBID",  SqlDbType.BigInt),
            };
            // This array ends with @LOBID, so Length - 2, index 40, is @Output. That is the value
            // the caller reads after the command runs, limited to 1000 characters.
            objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
            // The last entry, index 41, is @LOBID, and it gets the current SelectedLOBID.
            objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
            // The caller still has to fill in @ActionType and the data fields. Only the output
            // direction and @LOBID are set here.
            return objSqlParameter;
        }
        #endregion

        #region SqlParameter usp_GetORSetHPSiteScope
        /// <summary>
        /// Parameterised SqlParameter usp_GetORSetHPSiteScope
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetHPSiteScope()
        {
            // This method uses the same pass-through try and catch as the workflow builder.
            try {

                // There are 12 entries. @SearchData and @SearchDataEN are both VarChar(100), so
                // any value longer than 100 characters is cut to that size when the command runs.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@SearchData",  SqlDbType.VarChar,100),
                    new SqlParameter("@SearchDataEN",  SqlDbType.VarChar,100),
                    new SqlParameter("@sah_service_id",  SqlDbType.BigInt),
                    new SqlParameter("@AssignedBy",  SqlDbType.VarChar,1000),
                    new SqlParameter("@shl_id",  SqlDbType.BigInt),
                    new SqlParameter("@shl_filepath",  SqlDbType.VarChar,2000),
                    new SqlParameter("@shl_description",  SqlDbType.VarChar,255),
                    new SqlParameter("@hld_description",  SqlDbType.VarChar,2000),
                    new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt),
                };
                // With 12 entries, Length - 2 is index 10, @Output.
                objSqlParameter[objSqlParameter.Length - 2].Direction = ParameterDirection.Output;
                // Index 11 is @LOBID, set from SelectedLOBID in the same way as the other builders
                // that follow this layout.
                objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
                // Every other entry goes back without a value, for the caller to fill in.
                return objSqlParameter;
            }
            catch (Exception ex)
            {
                // The exception is thrown on unchanged to the caller.
                throw ex;
            }
        }

        #endregion

        #region SqlParameter usp_SearchAllowdConnections_Filters
        /// <summary>
        /// Parameterised SqlParameter usp_SearchAllowdConnections_Filters
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_SearchAllowdConnections_Filters()
        {
            // Unlike most builders in this class, this one has no @ActionType, no @Output and no
            // output direction, so the caller gets nothing back through parameters.
            try
            {

                // The array has a fixed length of 8 and is filled by index. Each slot must be
                // assigned below, or the caller gets a null entry.
                SqlParameter[] objSqlParameter = new SqlParameter[8];
                // @LOBID here is VarChar(50), not BigInt as in the other builders, and it is left
                // without a value. The caller has to supply it as text.
                objSqlParameter[0] = new SqlParameter("@LOBID", SqlDbType.VarChar, 50);
                objSqlParameter[1] = new SqlParameter("@UserID", SqlDbType.VarChar, 50);
                objSqlParameter[2] = new SqlParameter("@UserSessionID", SqlDbType.VarChar, 50);
                // @DaysOld is also sent as text (VarChar) rather than as a number, so the caller
                // sets it as a string.
                objSqlParameter[3] = new SqlParameter("@DaysOld", SqlDbType.VarChar, 50);
                objSqlParameter[4] = new SqlParameter("@FilterData", SqlDbType.VarChar, 100);
                objSqlParameter[5] = new SqlParameter("@ServiceTypeID", SqlDbType.VarChar, 50);
                objSqlParameter[6] = new SqlParameter("@FilterIPType", SqlDbType.VarChar, 50);
                // 2147483647 equals int.MaxValue, the same largest size used for the binary fields
                // elsewhere, so @ServiceIDs can take a long list in one string.
                objSqlParameter[7] = new SqlParameter("@ServiceIDs", SqlDbType.VarChar, 2147483647);
                // All eight entries come back without values. This method assigns no direction and
                // no LOBID.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region SqlParameter usp_GetORSetUserPreference
        /// <summary>
        /// Parameterised SqlParameter usp_GetORSetUserPreference
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetUserPreference()
        {
            // Same pass-through try and catch pattern as the builders above.
            try
            {
                // This builder uses a fixed-length array of 8 with explicit indices rather than an
                // initializer, so the output and LOBID positions are given as literals instead of
                // being counted from the end.
                SqlParameter[] objSqlParameter = new SqlParameter[8];
                objSqlParameter[0] = new SqlParameter("@ActionType", System.Data.SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@sup_ssu_id", System.Data.SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@sup_spm_id", System.Data.SqlDbType.BigInt);
                // @sup_description allows up to 5000 characters, more than the 1000 used for most
                // text fields in this class.
                objSqlParameter[3] = new SqlParameter("@sup_description", System.Data.SqlDbType.VarChar, 5000);
                // @sup_updated_on is the only DateTime parameter in this file. The caller must
                // supply a value SQL Server's datetime type can hold.
                objSqlParameter[4] = new SqlParameter("@sup_updated_on", System.Data.SqlDbType.DateTime);
                objSqlParameter[5] = new SqlParameter("@sup_sul_id", System.Data.SqlDbType.BigInt);
                objSqlParameter[6] = new SqlParameter("@Output", System.Data.SqlDbType.VarChar, 1000);
                // Index 6 is marked as output right after it is created. If an entry is ever added
                // before it, this literal index has to change too.
                objSqlParameter[6].Direction = System.Data.ParameterDirection.Output;
                // Here @LOBID gets the fixed value 0 on the line below, not SelectedLOBID as the
                // counted-from-the-end builders use. So this array carries 0 whatever LOBID is
                // currently selected.
                objSqlParameter[7] = new SqlParameter("@LOBID", System.Data.SqlDbType.BigInt);
                //Server Sided Default value assigned
                objSqlParameter[7].Value = 0;
                // @Output is the only entry marked as output; the other entries go back unfilled
                // apart from @LOBID.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region SqlParameter usp_GetORSetListForApproval
        /// <summary>
        /// Parameterised SqlParameter usp_GetORSetListForApproval
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetListForApproval()
        {
            // Same pass-through try and catch as the other builders.
            try
            {
                // Five fixed slots. @Output is at index 3 and @LOBID at index 4, set by literal
                // index rather than counted from the end.
                SqlParameter[] objSqlParameter = new SqlParameter[5];
                objSqlParameter[0] = new SqlParameter("@ActionType", System.Data.SqlDbType.VarChar, 100);
                objSqlParameter[1] = new SqlParameter("@LoggedInUserID", System.Data.SqlDbType.BigInt);
                objSqlParameter[2] = new SqlParameter("@OperationBy", System.Data.SqlDbType.VarChar, 1000);
                objSqlParameter[3] = new SqlParameter("@Output", System.Data.SqlDbType.VarChar, 1000);
                // Index 3 becomes the output, which the caller reads after execution.
                objSqlParameter[3].Direction = System.Data.ParameterDirection.Output;
                // As in the user-preference builder, @LOBID is set to the fixed 0 just below
                // instead of SelectedLOBID.
                objSqlParameter[4] = new SqlParameter("@LOBID", System.Data.SqlDbType.BigInt);
                //Server Sided Default value assigned
                objSqlParameter[4].Value = 0;
                // @ActionType, @LoggedInUserID and @OperationBy are left for the caller to set.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }
        #endregion

        #region SqlParameter usp_ViewServiceAccessLog
        /// <summary>
        /// Parameterised SqlParameter usp_ViewServiceAccessLog
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_ViewServiceAccessLog()
        {
            // Same pass-through try and catch as the other builders.
            try
            {
                // There are 20 entries, mostly VarChar filters. The date bounds @filterFrom and
                // @filterTo are sent as strings, and several pairs come in plain and "encp" forms
                // for the caller to fill. @isGroupAdmin is the only entry that gets a value when
                // it is built.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@filterFrom",  SqlDbType.VarChar,50),
                    new SqlParameter("@filterTo",  SqlDbType.VarChar,50),
                    new SqlParameter("@username",  SqlDbType.VarChar,1000),
                    new SqlParameter("@encpUserName",  SqlDbType.VarChar,1000),
                    new SqlParameter("@userID",  SqlDbType.VarChar,1000),
                    new SqlParameter("@serviceIpAddress",  SqlDbType.VarChar,1000),
                    new SqlParameter("@serviceDescription",  SqlDbType.VarChar,1000),
                    new SqlParameter("@encpserviceDescription",  SqlDbType.VarChar,1000),
                    new SqlParameter("@serviceID",  SqlDbType.VarChar,50),
                    new SqlParameter("@isGroupAdmin",  SqlDbType.VarChar,50)
                    { Value = "No" 
                    },
                    new SqlParameter("@userIDViewBy",  SqlDbType.VarChar,50),
                    new SqlParameter("@adminSGroupID",  SqlDbType.VarChar,50),
                    new SqlParameter("@serviceGroupID",  SqlDbType.VarChar,50),
                    new SqlParameter("@userGroupID",  SqlDbType.VarChar,50),
                    new SqlParameter("@referenceNo",  SqlDbType.VarChar,255),
                    new SqlParameter("@serviceTypeID",  SqlDbType.VarChar,50),
                    new SqlParameter("@serviceTypeDescription",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt),
                };
                // With 20 entries, Length - 2 is index 18, @Output.
                objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
                // @LOBID, the last entry, is given no value here, so the caller must set it. That
                // differs from the builders that copy SelectedLOBID.
                return objSqlParameter;
            }
            catch (Exception ex)
            {
                // The exception is thrown on unchanged to the caller.
                throw ex;
            }
        }

        #endregion

        #region SqlParameter usp_GetACMODetails
        /// <summary>
        /// Parameterised SqlParameter usp_GetACMODetails
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetACMODetails()
        {
            // Same pass-through try and catch as the other builders.
            try
            {
                // There are 15 entries: @ActionType, twelve generic VarChar(1000) slots, then
                // @Output and @LOBID. Any typed data must be passed as text in the generic slots.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@Param1",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param2",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param3",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param4",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param5",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param6",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param7",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param8",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param9",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param10",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param11",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Param12",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt),
                };
                // Length - 2 is index 13, @Output.
                objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
                // @LOBID is left unset, so the caller supplies it if the command needs a value.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }
        #endregion

        #region SqlParameter usp_ARCOSOutBox
        /// <summary>
        /// Parameterised SqlParameter usp_ARCOSOutBox
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_ARCOSOutBox()
        {
            // Same pass-through try and catch as the other builders.
            try
            {
                // There are 22 entries. @aob_bodytext allows 8000 characters, @aob_attachment is
                // VarBinary sized at int.MaxValue, and @aob_is_attachment and @aob_is_sent are Bit
                // flags. The array ends with @Output followed by @LOBID.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@aob_id",  SqlDbType.BigInt),
                    new SqlParameter("@aob_anm_id",  SqlDbType.BigInt),
                    new SqlParameter("@aob_to",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_to_2",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_subject",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_bodytext",  SqlDbType.VarChar,8000),
                    new SqlParameter("@aob_is_attachment",  SqlDbType.Bit),
                    new SqlParameter("@aob_attachment",  SqlDbType.VarBinary,int.MaxValue),
                    new SqlParameter("@aob_attachment_path",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_is_sent",  SqlDbType.Bit),
                    new SqlParameter("@aob_freefield1",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield2",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield3",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield4",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield5",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield6",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield7",  SqlDbType.VarChar,1000),
                    new SqlParameter("@aob_freefield8",  SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt)
                };
                // Length - 2 is index 20, @Output.
                objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
                // As in the access-log builder, @LOBID goes back without a value.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region SqlParameter usp_GetOrSetServiceScriptManager
        /// <summary>
        /// Parameterised SqlParameter usp_GetServiceScriptManagerData
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetServiceScriptManagerData()
        {
            // This method has no try block, and the method name differs from the region title
            // above it. @IsVersionData is Int, not Bit, so the caller passes a number for it.
            SqlParameter[] objSqlParameter = new SqlParameter[]
            {
                new SqlParameter("@ActionType",  SqlDbType.VarChar,100),        
                new SqlParameter("@ServiceTypeID",  SqlDbType.BigInt),
                new SqlParameter("@ScriptID",  SqlDbType.BigInt),
                new SqlParameter("@IsVersionData",  SqlDbType.Int),
                new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                new SqlParameter("@LOBID",  SqlDbType.BigInt),
            };
            // With 7 entries, Length - 2 is index 5, @Output.
            objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
            // Index 6, @LOBID, gets the current SelectedLOBID.
            objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
            // @ActionType, @ServiceTypeID, @ScriptID, @IsVersionData and @OperationBy stay unset
            // for the caller.
            return objSqlParameter;
        }

        #endregion

        #region SqlParameter usp_GetORSetCPCSConfig

        /// <summary>
        /// Parameterised SqlParameter usp_GetORSetCPCSConfig
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetCPCSConfig()
        {
            // Same pass-through try and catch as the other builders.
            try {
                // There are 15 entries. @cpc_serverport is VarChar(1000), not numeric, so the port
                // goes in as text. @cpc_ersAdmin and @cpc_ersPassword come after @OperationBy, but
                // still before the @Output and @LOBID pair that is counted from the end.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@cpc_id",  SqlDbType.BigInt),
                    new SqlParameter("@cpc_domainname",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_serverip",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_serverport",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_isenabled",  SqlDbType.Bit),
                    new SqlParameter("@cpc_freefield1",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_freefield2",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_freefield3",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_freefield4",  SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_ersAdmin",  SqlDbType.VarChar,1000),
                    new SqlParameter("@cpc_ersPassword",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt),
                };
                // Length - 2 is index 13, @Output. It stays correct only while @Output and @LOBID
                // remain the last two entries.
                objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
                // Index 14, @LOBID, is set from SelectedLOBID.
                objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
                // All configuration values are left for the caller to fill in.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }
        #endregion

        #region SqlParameter usp_GetORSetVBA
        /// <summary>
        /// Parameterised SqlParameter usp_GetORSetVBA
        /// </summary>
        /// <returns>SqlParameter[]</returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetVBA()
        {
            // Same pass-through try and catch as the other builders.
            try
            {
                // There are 25 entries. @vba_request_timeout is BigInt and @vba_isenabled and
                // @vba_isactive are Bit; the rest of the settings, including URL, flags and
                // credentials, are VarChar(1000). Values longer than 1000 characters are cut to
                // that size when the command runs.
                SqlParameter[] objSqlParameter = new SqlParameter[]
                {
                    new SqlParameter("@ActionType",  SqlDbType.VarChar,100),
                    new SqlParameter("@vba_id",  SqlDbType.BigInt),
                    new SqlParameter("@vba_isenabled",  SqlDbType.Bit),
                    new SqlParameter("@vba_method",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_description",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_url",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_tag_arcosuser",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_tag_arcosusermobileno",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_tag_arcosmessage",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_successflag",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_successflag_as",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_errorflag",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_errorflag_as",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_username",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_pwd",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_request_timeout",  SqlDbType.BigInt),
                    new SqlParameter("@vba_end_user_errmsg",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_isactive",  SqlDbType.Bit),
                    new SqlParameter("@vba_freefield1",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_freefield2",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_freefield3",  SqlDbType.VarChar,1000),
                    new SqlParameter("@vba_freefield4",  SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",  SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt),
                };
                // With 25 entries, Length - 2 is index 23, @Output.
                objSqlParameter[(objSqlParameter.Length - 2)].Direction = ParameterDirection.Output;
                // Index 24, @LOBID, gets the current SelectedLOBID.
                objSqlParameter[objSqlParameter.Length - 1].Value = SelectedLOBID;
                // The other 23 entries go back without values, to be set by the caller before
                // running the command.
                return objSqlParameter;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion
    }
    #endregion
}
