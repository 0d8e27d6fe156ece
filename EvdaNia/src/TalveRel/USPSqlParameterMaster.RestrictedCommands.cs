/*
 * Builds the SqlParameter arrays for a set of stored procedures, one method per procedure, each
 * returning a newly created array whose names, SqlDbTypes and sizes fix that call's signature.
 * Input values are left unset here, so whatever executes an array must assign them before running
 * the command. The methods only mark the return slot as an output and, in most cases, put
 * SelectedLOBID into the last slot. The output slot is found by position rather than by name, so
 * each layout depends on @Output sitting second-to-last with @LOBID after it, or last when no
 * @LOBID follows. Two methods declare only input parameters, and no method shares state beyond
 * reading SelectedLOBID.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        /// <summary>
        /// to pass sql parameters to usp_GetOrSetARCOSSLS
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetARCOSSLS()
        {
            try
            {
                // Fourteen entries, so Length - 2 is 12 (@Output) and Length - 1 is 13 (@LOBID);
                // inserting a new parameter anywhere but before @Output keeps that mapping intact.
                SqlParameter[] parameters =
                       {
                               new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                               new SqlParameter("@sls_id",SqlDbType.BigInt),
                               new SqlParameter("@sls_description",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_fromip",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_toip",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_url",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_isactive",SqlDbType.Bit),
                               new SqlParameter("@sls_freefield1",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_freefield2",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_freefield3",SqlDbType.VarChar,1000),
                               new SqlParameter("@sls_freefield4",SqlDbType.VarChar,1000),
                               new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                               new SqlParameter("@Output",SqlDbType.VarChar,1000),
                               new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // @Output is a VarChar with size 1000, and the nonzero size is required because
                // ADO.NET rejects a variable-length output parameter whose Size is 0; returned
                // text longer than 1000 characters is cut to that length.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // SelectedLOBID is read at the moment this method runs, so an array built before
                // SelectedLOBID changes keeps the older value.
                parameters[parameters.Length-1].Value= SelectedLOBID;

                // A new array is built on every call; this matters because one SqlParameter can be
                // attached to only one SqlParameterCollection at a time, so reusing an array
                // across two live commands would throw.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// to pass sql parameters to usp_GetOrSetARCOSLOBSLS
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetARCOSLOBSLS()
        {
            try
            {
                // Fourteen entries with no @LOBID slot, so the output parameter here is the very
                // last element at index 13.
                SqlParameter[] parameters =
                       {
                               new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                               new SqlParameter("@lob_sls_id",SqlDbType.BigInt),
                               new SqlParameter("@lob_sls_lobid",SqlDbType.BigInt),
                               new SqlParameter("@lob_sls_islogviewerweb",SqlDbType.Bit),
                               new SqlParameter("@lob_sls_lvw_webdturl",SqlDbType.VarChar,1000),
                               new SqlParameter("@lob_sls_archivalVideoPath",SqlDbType.VarChar,1000),
                               new SqlParameter("@lob_sls_webdavVideoPath",SqlDbType.VarChar,1000),
                               new SqlParameter("@lob_sls_webdavUserName",SqlDbType.VarChar,1000),
                               new SqlParameter("@lob_sls_webdavPswd",SqlDbType.VarChar,1000),
                               new SqlParameter("@lob_sls_webdavDomain",SqlDbType.VarChar,1000),
                               new SqlParameter("@lob_sls_archivalVideoStorage",SqlDbType.Bit),
                               new SqlParameter("@lob_sls_isactive",SqlDbType.Bit),
                               new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                               new SqlParameter("@Output",SqlDbType.VarChar,1000)
                       };
                // Because @Output is last here rather than second-to-last, copying the Length - 2
                // pattern from the other methods would wrongly mark @OperationBy as the output.
                parameters[parameters.Length - 1].Direction = ParameterDirection.Output;

                // Nothing sets a value on any slot, so every input, including @lob_sls_lobid, must
                // be filled by whoever runs the procedure.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to pass sql parameters to usp_GetORSetWebAPIConfig
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetWebAPIConfig()
        {
            try
            {
                // Twenty-eight entries: @Output sits at index 26 and @LOBID at index 27;
                // @cwa_xmlvalue uses 8000, the largest fixed VarChar size, so longer input is
                // truncated when sent.
                SqlParameter[] parameters =
                       {
                             new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                             new SqlParameter("@cwa_id",SqlDbType.BigInt),
                             new SqlParameter("@cwa_api_id",SqlDbType.VarChar,255),
                             new SqlParameter("@cwa_method",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_description",SqlDbType.VarChar,255),
                             new SqlParameter("@cwa_url",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_xmlvalue",SqlDbType.VarChar,8000),
                             new SqlParameter("@cwa_request_method",SqlDbType.VarChar,255),
                             new SqlParameter("@cwa_request_contenttype",SqlDbType.VarChar,255),
                             new SqlParameter("@cwa_request_accept",SqlDbType.VarChar,255),
                             new SqlParameter("@cwa_netuser",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_netpwd",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_proxy_isenabled",SqlDbType.Bit),
                             new SqlParameter("@cwa_proxy_url",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_proxy_user",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_proxy_pwd",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield1",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield2",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield3",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield4",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield5",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield6",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield7",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_freefield8",SqlDbType.VarChar,1000),
                             new SqlParameter("@cwa_isactive",SqlDbType.Bit),
                             new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                             new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
               // Marks index 26 (@Output) as output, which relies on @LOBID remaining the single
               // slot after it.
               parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 27 receives SelectedLOBID; all other inputs stay unset until the caller
                // assigns them.
                parameters[parameters.Length-1].Value = SelectedLOBID;
                // The returned array carries one output and one preset input, in that fixed
                // position order.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// to pass sql parameters to usp_CreateORUpdateRestrictedCommandProfile
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfile()
        {
            try
            {
                // Nine entries, so indexes 7 and 8 are @Output and @LOBID; @profilename is capped
                // at 50 characters, and longer input is truncated when sent.
                SqlParameter[] parameters =
                       {
                             new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                             new SqlParameter("@profileID",SqlDbType.BigInt),
                             new SqlParameter("@profilename", SqlDbType.VarChar,50),
                             new SqlParameter("@scp_profile_is_process", SqlDbType.BigInt),
                             new SqlParameter("@scp_profile_type", SqlDbType.BigInt),
                             new SqlParameter("@scp_isactive",SqlDbType.Bit),
                             new SqlParameter("@createdby",SqlDbType.VarChar,200),
                             new SqlParameter("@Output",SqlDbType.VarChar,1000),
                           new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Index 7 becomes the output slot; the procedure's result text comes back there
                // after execution.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 8 gets SelectedLOBID, evaluated at the moment this method runs.
                parameters[parameters.Length - 1].Value = SelectedLOBID;
                // @scp_profile_is_process and @scp_profile_type are BigInt, so callers assign
                // numeric values rather than text.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// to pass sql parameters to usp_CreateORUpdateRestrictedCommandProfileTimeBased
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfileTimeBased()
        {
            try
            {
                // Extends the profile layout with date, time, restrict type and scheduler slots,
                // giving fifteen entries with @Output at 13 and @LOBID at 14.
                SqlParameter[] parameters =
                       {
                             new SqlParameter("@ActionType",SqlDbType.VarChar,20),
                             new SqlParameter("@profileID",SqlDbType.BigInt),
                             new SqlParameter("@profilename", SqlDbType.VarChar,50),
                            new SqlParameter("@scp_profile_is_process", SqlDbType.BigInt),
                             new SqlParameter("@scp_profile_type", SqlDbType.BigInt),
                             new SqlParameter("@scp_isactive",SqlDbType.Bit),
                             new SqlParameter("@createdby",SqlDbType.VarChar,200),
                             new SqlParameter("@scp_restrict_from_date",SqlDbType.DateTime),
                             new SqlParameter("@scp_restrict_to_date",SqlDbType.DateTime),
                             new SqlParameter("@scp_restrict_from_time",SqlDbType.DateTime),
                             new SqlParameter("@scp_restrict_to_time",SqlDbType.DateTime),
                             new SqlParameter("@scp_restrict_type",SqlDbType.Int),
                             new SqlParameter("@scp_scheduler_id",SqlDbType.BigInt),
                             new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Because the time-window fields sit before @Output, the Length - 2 rule still
                // lands on @Output even though the array is longer than the plain profile variant.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;

                // The four restrict window slots are DateTime, including the time-only ones, so
                // callers supply full DateTime values even when only the time part is relevant.
                parameters[parameters.Length - 1].Value = SelectedLOBID;
                // As with the other builders, each call hands back separate parameter objects, so
                // two commands never share one instance.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// to pass sql parameters to usp_SetServerRestrictedCommandsToUser
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_SetServerRestrictedCommandsToUser()
        {
            try
            {
                // Six entries ending in an Int @output; the ids are passed as VarChar of length
                // 20, so numeric ids must be converted to text by the caller.
                SqlParameter[] parameters =
                       {
                             new SqlParameter("@actiontype",SqlDbType.VarChar,20),
                             new SqlParameter("@userid",SqlDbType.VarChar,20),
                             new SqlParameter("@serviceID",SqlDbType.VarChar,20),
                             new SqlParameter("@commandid",SqlDbType.VarChar,20),
                             new SqlParameter("@AssignedBy",SqlDbType.VarChar,200),
                             new SqlParameter("@output",SqlDbType.Int)
                       };
                // The single output is the last element, index 5, and it is an Int rather than the
                // VarChar used by most other builders.
                parameters[parameters.Length - 1].Direction = ParameterDirection.Output;
                // Presetting 0 means reading Value before execution yields 0 instead of null.
                parameters[parameters.Length - 1].Value = 0;
                // Only @output has anything set; the five inputs are left for the caller.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to pass sql parameters to usp_MapServiceToCommandProfile
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_MapServiceToCommandProfile()
        {
            try
            {
                // Nine entries with the Int @output last at index 8; @assignedby here is 20
                // characters, unlike the 200 used for @AssignedBy in the user command mapping.
                SqlParameter[] parameters =
                       {
                             new SqlParameter("@actiontype",SqlDbType.VarChar,20),
                             new SqlParameter("@userid",SqlDbType.VarChar,20),
                             new SqlParameter("@serviceID",SqlDbType.VarChar,20),
                             new SqlParameter("@profileid",SqlDbType.VarChar,20),
                             new SqlParameter("@assignedby",SqlDbType.VarChar,20),
                             new SqlParameter("@freefield1",SqlDbType.VarChar,1000),
                             new SqlParameter("@freefield2",SqlDbType.VarChar,1000),
                             new SqlParameter("@freefield3",SqlDbType.VarChar,1000),
                             new SqlParameter("@output",SqlDbType.Int)
                       };
                // Index 8 is marked as output; it must stay the last element for this index to
                // stay correct.
                parameters[parameters.Length - 1].Direction = ParameterDirection.Output;
                // Starts the output at 0 so it reads as a number even if the procedure does not
                // assign it.
                parameters[parameters.Length - 1].Value = 0;
                // @freefield1 to @freefield3 stay unset, so the caller decides which of them carry
                // values.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to pass sql parameters to usp_GetServerRestrictedCommandsToUser
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetServerRestrictedCommandsToUser()
        {
            try
            {
                // Six entries: @Output at index 4 and @LOBID at index 5, with every filter id
                // passed as VarChar of length 20.
                SqlParameter[] parameters =
                       {
                               new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                               new SqlParameter("@userID",SqlDbType.VarChar,20),
                               new SqlParameter("@serviceID",SqlDbType.VarChar,20),
                               new SqlParameter("@servicetypeid",SqlDbType.VarChar,20),
                               new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Index 4 is the output slot, found by counting back two from the end.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 5 gets SelectedLOBID, so the procedure is called with the value current at
                // build time.
                parameters[parameters.Length-1].Value = SelectedLOBID;

                // Returned with the user, service and service type slots still empty for the
                // caller to fill.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds four VarChar(50) input parameters with no output slot and no preset values, so
        /// every value must be assigned before the command runs.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetServerRestrictedCommands()
        {
            try
            {
                // All four ids are sent as text of at most 50 characters; there is no @Output or
                // @LOBID here, so no index-based marking follows.
                SqlParameter[] parameters =
                       {
                               new SqlParameter("@ServerConnectionID",SqlDbType.VarChar,50),
                               new SqlParameter("@UserID",SqlDbType.VarChar,50),
                               new SqlParameter("@ServerTypeID",SqlDbType.VarChar,50),
                               new SqlParameter("@TimeBasedAccessID",SqlDbType.VarChar,50)

                       };
                // No Direction is changed, so every parameter keeps the default Input direction.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_Get_Critical_Restricted_Cmds()
        {
            try
            {
                // Five input entries; @commandType is capped at 25 characters, half the size of
                // the id slots.
                SqlParameter[] parameters =
                       {
                         
                               new SqlParameter("@ServerConnectionID",SqlDbType.VarChar,50),
                               new SqlParameter("@UserID",SqlDbType.VarChar,50),
                               new SqlParameter("@ServerTypeID",SqlDbType.VarChar,50),
                               new SqlParameter("@TimeBasedAccessID",SqlDbType.VarChar,50),
                               new SqlParameter("@commandType",SqlDbType.VarChar,25 )

                };
                // Returned with default Input direction on every entry and no values assigned.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to pass sql parameters to usp_GetOrSetNewDevices
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetNewDevices()
        {
            try
            {
                // Sixteen entries: @Output at index 14 and @LOBID at index 15; the encrypted
                // hostname and address slots share the same 1000 character limit as the plain
                // ones.
                SqlParameter[] parameters =
                       {
                              new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                              new SqlParameter("@snd_id",SqlDbType.BigInt),
                              new SqlParameter("@snd_service_type",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_hostname",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_ip_address",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_is_known",SqlDbType.Bit),
                              new SqlParameter("@snd_ports",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_device_type",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_operating_system",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_installed_packages",SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_remark", SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_hostname_encrypted", SqlDbType.VarChar,1000),
                              new SqlParameter("@snd_ip_address_encrypted", SqlDbType.VarChar,1000),
                              new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                              new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Index 14 becomes the output, relying on @LOBID remaining the only entry after
                // @Output.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 15 takes SelectedLOBID; @snd_is_known is a Bit slot, so the caller
                // supplies a boolean.
                parameters[parameters.Length - 1].Value = SelectedLOBID;

                // The remaining inputs, from @ActionType to @OperationBy, stay unset.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to pass sql parameters to usp_ViewProcessLog
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_ViewProcessLog()
        {
            try
            {
                // Seventeen entries: @Output at index 15, @LOBID at index 16; @filterFrom and
                // @filterTo are VarChar(50), so the filter bounds arrive as text, not as DateTime.
                SqlParameter[] parameters =
                       {
                              new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                              new SqlParameter("@filterFrom",SqlDbType.VarChar,50),
                              new SqlParameter("@filterTo",SqlDbType.VarChar,50),
                              new SqlParameter("@userName",SqlDbType.VarChar,1000),
                              new SqlParameter("@userIPMAC",SqlDbType.VarChar,1000),
                              new SqlParameter("@serviceIPAddress",SqlDbType.VarChar,1000),
                              new SqlParameter("@processName",SqlDbType.VarChar,1000),
                              new SqlParameter("@processTitle",SqlDbType.VarChar,1000),
                              new SqlParameter("@userGroup",SqlDbType.VarChar,1000),
                              new SqlParameter("@serviceGroup",SqlDbType.VarChar,1000),
                              new SqlParameter("@processLogType",SqlDbType.BigInt),
                              new SqlParameter("@logResponse",SqlDbType.VarChar,1000),
                              new SqlParameter("@isGroupAdmin",SqlDbType.VarChar,50),
                              new SqlParameter("@userIDViewBy",SqlDbType.VarChar,50),
                              new SqlParameter("@adminSGroupID",SqlDbType.VarChar,50),
                              new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Index 15 is marked output, counted back two from the end.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 16 gets SelectedLOBID; @processLogType is BigInt while the admin and
                // viewer ids are text.
                parameters[parameters.Length-1].Value = SelectedLOBID;
                // All filter inputs remain unset for the caller to assign.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetSessionLogCommands()
        {
            try
            {
                // Five entries, so @Output is index 3 and @LOBID is index 4; @ActionData allows
                // only 100 characters.
                SqlParameter[] parameters =
                       {
                              new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                              new SqlParameter("@ActionData",SqlDbType.VarChar,100),
                              new SqlParameter("@SessionLogID",SqlDbType.BigInt),
                              new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Index 3 becomes the output slot, holding up to 1000 characters.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 4 gets SelectedLOBID at build time.
                parameters[parameters.Length-1].Value = SelectedLOBID;

                // @ActionType, @ActionData and @SessionLogID are left for the caller.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// to pass sql parameters to usp_GetOrSetProcessCommands
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] GetSqlParameter_usp_GetORSetProcessCommands()
        {
            try
            {
                // Sixteen entries with @ProfileId placed just before @Output, so @Output is index
                // 14 and @LOBID is index 15.
                SqlParameter[] parameters =
                       {
                             new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                             new SqlParameter("@scw_id",SqlDbType.BigInt),
                             new SqlParameter("@scw_service_type_id",SqlDbType.BigInt),
                             new SqlParameter("@scw_description",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_name",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_process_name",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_process_title",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_process_path",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_freefield1",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_freefield2",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_freefield3",SqlDbType.VarChar,1000),
                             new SqlParameter("@scw_freefield4",SqlDbType.VarChar,1000),
                             new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                             new SqlParameter("@ProfileId",SqlDbType.VarChar,20),
                             new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Adding any new input must happen before @Output; placing it after @LOBID would
                // shift both index-based assignments.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 15 receives SelectedLOBID; @scw_service_type_id is BigInt while @ProfileId
                // is text of length 20.
                parameters[parameters.Length-1].Value = SelectedLOBID;
                // Returned with only the output direction and @LOBID value set.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetNetWorkSegmentIPR()
        {
            try
            {
                // Fourteen entries: @Output at index 12 and @LOBID at index 13; the range bounds
                // @nir_fromip and @nir_toip travel as text.
                SqlParameter[] parameters =
                       {
                              new SqlParameter("@actiontype",SqlDbType.VarChar,100),
                              new SqlParameter("@nir_id",SqlDbType.BigInt),
                              new SqlParameter("@nir_description",SqlDbType.VarChar,1000),
                              new SqlParameter("@nir_fromip",SqlDbType.VarChar,1000),
                              new SqlParameter("@nir_toip",SqlDbType.VarChar,1000),
                              new SqlParameter("@nir_type",SqlDbType.BigInt),
                              new SqlParameter("@nir_isactive",SqlDbType.Bit),
                              new SqlParameter("@nir_freefield1",SqlDbType.VarChar,1000),
                              new SqlParameter("@nir_freefield2",SqlDbType.VarChar,1000),
                              new SqlParameter("@nir_freefield3",SqlDbType.VarChar,1000),
                              new SqlParameter("@nir_freefield4",SqlDbType.VarChar,1000),
                              new SqlParameter("@OperationBy",SqlDbType.VarChar,1000),
                              new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Index 12 is marked as output by position.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;
                // Index 13 gets SelectedLOBID.
                parameters[parameters.Length-1].Value = SelectedLOBID;

                // @nir_isactive is a Bit slot, and all inputs stay unset until assigned by the
                // caller.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ARCOSObjectCounter()
        {
            try
            {
                // Fifteen entries, so @Output is index 13 and @LOBID is index 14.
                SqlParameter[] parameters =
                       {
                              new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                              new SqlParameter("@Param1",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param2",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param3",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param4",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param5",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param6",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param7",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param8",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param9",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param10",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param11",SqlDbType.VarChar,1000),
                              new SqlParameter("@Param12",SqlDbType.VarChar,1000),
                              new SqlParameter("@Output",SqlDbType.VarChar,1000),
                              new SqlParameter("@LOBID",SqlDbType.BigInt)
                       };
                // Only @Output gets a direction here; no line in this method assigns a value to
                // any slot, @LOBID included.
                parameters[parameters.Length - 2].Direction = ParameterDirection.Output;

                // The generic slots keep the default Input direction and carry whatever values the
                // caller assigns.
                return parameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
