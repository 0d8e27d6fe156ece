/*
 * Builds SqlParameter arrays for SQL Server command calls, with one method per parameter set. Each
 * method declares the parameter names, SqlDbTypes and sizes, and leaves most values unset for the
 * caller to fill in before executing. Every call creates new parameter objects, so arrays from
 * separate calls share nothing. The public string SelectedLOBID is the only shared state: two
 * builders copy it into a LOB parameter when the array is built. Several builders also mark an
 * @Output entry as an output parameter, so its Value can be read back after the command runs.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        public SqlParameter[] GetSqlParameter_GetSetAPIServiceCreationApplicationMapping()
        {
            try
            {
                // The fixed-size array is filled slot by slot below, and a new SqlParameter has a
                // null Value. A parameter whose Value stays null is not sent at all, so the
                // procedure uses its own default or fails if it has none. DBNull.Value is needed
                // to pass SQL NULL.
                SqlParameter[] aSqlParameterCollection = new SqlParameter[7];
                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                aSqlParameterCollection[1] = new SqlParameter("@ID", SqlDbType.BigInt);
                aSqlParameterCollection[2] = new SqlParameter("@ApplicationName", SqlDbType.VarChar, 200);
                aSqlParameterCollection[3] = new SqlParameter("@ServerGroupID", SqlDbType.BigInt);
                aSqlParameterCollection[4] = new SqlParameter("@UserGroupID", SqlDbType.BigInt);
                aSqlParameterCollection[5] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 200);
                aSqlParameterCollection[6] = new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 200);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetSetAPIServiceCreationLobMapping()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[6];
                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                aSqlParameterCollection[1] = new SqlParameter("@ID", SqlDbType.BigInt);
                aSqlParameterCollection[2] = new SqlParameter("@LocationName", SqlDbType.VarChar, 200);
                aSqlParameterCollection[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                aSqlParameterCollection[4] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 200);
                aSqlParameterCollection[5] = new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 200);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetSetAPIServiceCreationConfiguration()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[13];
                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                aSqlParameterCollection[1] = new SqlParameter("@ID", SqlDbType.BigInt);
                aSqlParameterCollection[2] = new SqlParameter("@OSType", SqlDbType.VarChar, 200);
                aSqlParameterCollection[3] = new SqlParameter("@ServiceTypeID", SqlDbType.BigInt);
                aSqlParameterCollection[4] = new SqlParameter("@ServicePort", SqlDbType.BigInt);
                aSqlParameterCollection[5] = new SqlParameter("@PasswordPolicyID", SqlDbType.BigInt);
                aSqlParameterCollection[6] = new SqlParameter("@AllowPasswordChange", SqlDbType.Bit);
                aSqlParameterCollection[7] = new SqlParameter("@MinPasswordAge", SqlDbType.BigInt);
                aSqlParameterCollection[8] = new SqlParameter("@MaxPasswordAge", SqlDbType.BigInt);
                aSqlParameterCollection[9] = new SqlParameter("@AllowSchedulePasswordChange", SqlDbType.Bit);
                aSqlParameterCollection[10] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 200);
                aSqlParameterCollection[11] = new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 200);
                // 8000 is the largest length a non-MAX varchar accepts. An input string longer
                // than the declared Size is truncated to it when sent, so text beyond 8000
                // characters is cut off.
                aSqlParameterCollection[12] = new SqlParameter("@scc_Parameter", SqlDbType.VarChar, 8000);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public SqlParameter[] GetSqlParameter_DefaultServiceCreationConfiguration()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[5];
                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                aSqlParameterCollection[1] = new SqlParameter("@dsc_Id", SqlDbType.Int);
                aSqlParameterCollection[2] = new SqlParameter("@dsc_scc_id", SqlDbType.Int);
                aSqlParameterCollection[3] = new SqlParameter("@dsc_DefaultServiceJson", SqlDbType.VarChar, 8000);
                aSqlParameterCollection[4] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 200);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public SqlParameter[] GetSqlParameter_GetAccessControlLogsbySessionid()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[2];
                aSqlParameterCollection[0] = new SqlParameter("@SessionId", SqlDbType.BigInt);
                aSqlParameterCollection[1] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);

                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_HSMData()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[8];

                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                // Size is ignored for Int; the value range is that of a 32-bit integer.
                aSqlParameterCollection[1] = new SqlParameter("@HSMDeviceID", SqlDbType.Int, 10);
                aSqlParameterCollection[2] = new SqlParameter("@HSMDeviceName", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[3] = new SqlParameter("@HSMIPAddress", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[4] = new SqlParameter("@HSMPort", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[5] = new SqlParameter("@HSMKeyLabel", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[6] = new SqlParameter("@HSMSlotNo", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[7] = new SqlParameter("@HSMPassword", SqlDbType.VarChar, 1000);

                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Five entries: the action, two Int ids, a path of up to 1000 characters and the creator
        /// name, in that order.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetUserPreferenceforATS()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[5];

                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                aSqlParameterCollection[1] = new SqlParameter("@LobId", SqlDbType.Int);
                aSqlParameterCollection[2] = new SqlParameter("@ServiceTypeId", SqlDbType.Int);
                aSqlParameterCollection[3] = new SqlParameter("@ATSPreferencePath", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[4] = new SqlParameter("@CreatedBy", SqlDbType.VarChar, 100);

                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetPasswordManagerSearchV2Quick_Search()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[6];
                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                aSqlParameterCollection[1] = new SqlParameter("@Search", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[2] = new SqlParameter("@SearchEN", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[3] = new SqlParameter("@ServiceGroupID", SqlDbType.VarChar, 50);
                aSqlParameterCollection[4] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                aSqlParameterCollection[5] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                // Length - 2 is index 4, @Output. As an output parameter it needs a non-zero Size,
                // here 1000, so the value the procedure returns fits. Its Value is read after
                // execution.
                aSqlParameterCollection[aSqlParameterCollection.Length - 2].Direction = ParameterDirection.Output;
                // Length - 1 is index 5, @LOBID, which gets the current SelectedLOBID string, "0"
                // by default. The string is converted to bigint only when the command runs, so
                // non-numeric text fails at execution, not here.
                aSqlParameterCollection[aSqlParameterCollection.Length - 1].Value = SelectedLOBID;
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetSetProfileWiseWindowsService()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[]
                {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100)
                    ,new SqlParameter("@swp_id", SqlDbType.Int)
                    ,new SqlParameter("@swp_scp_profile_id", SqlDbType.Int)
                    ,new SqlParameter("@swp_sws_id", SqlDbType.Int)

                    ,new SqlParameter("@swp_start", SqlDbType.Bit)
                    ,new SqlParameter("@swp_stop", SqlDbType.Bit)
                    ,new SqlParameter("@swp_pause", SqlDbType.Bit)
                    ,new SqlParameter("@swp_resume", SqlDbType.Bit)
                    ,new SqlParameter("@swp_restart", SqlDbType.Bit)
                     
                    ,new SqlParameter("@Output", SqlDbType.VarChar, 1000)
                };
                // Length - 1 is index 9, @Output. Adding an entry after it would make the new
                // entry the output parameter, so @Output must stay last.
                aSqlParameterCollection[aSqlParameterCollection.Length - 1].Direction = ParameterDirection.Output;
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fourteen entries: id, three descriptive names of up to 1000 characters, five free
        /// fields, creator and two DateTime stamps. There is a modified-on entry but no
        /// modified-by.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetSetWindowsService()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[]
                {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100)
                    ,new SqlParameter("@sws_id", SqlDbType.Int)
                    
                    ,new SqlParameter("@sws_service_name", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_display_name", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_description", SqlDbType.VarChar, 1000)
                    
                    ,new SqlParameter("@sws_free_field1", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_free_field2", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_free_field3", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_free_field4", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_free_field5", SqlDbType.VarChar, 1000)
                    
                    ,new SqlParameter("@sws_created_by", SqlDbType.VarChar, 1000)
                    ,new SqlParameter("@sws_created_on", SqlDbType.DateTime)
                    ,new SqlParameter("@sws_modified_on", SqlDbType.DateTime)
                    
                    ,new SqlParameter("@Output", SqlDbType.VarChar, 1000)
                };
                // Length - 1 is index 13, @Output. Its Size of 1000 lets the output string come
                // back.
                aSqlParameterCollection[aSqlParameterCollection.Length - 1].Direction = ParameterDirection.Output;
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetUserServicePermissions()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[]
                {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100)
                    ,new SqlParameter("@susp_service_id", SqlDbType.BigInt)
                    
                    ,new SqlParameter("@susp_user_id", SqlDbType.BigInt)
                    ,new SqlParameter("@susp_scp_profile_id", SqlDbType.Int)
                    ,new SqlParameter("@susp_windows_service_id", SqlDbType.Int)
                    
                    ,new SqlParameter("@susp_start", SqlDbType.Bit)
                    ,new SqlParameter("@susp_stop", SqlDbType.Bit)
                    ,new SqlParameter("@susp_pause", SqlDbType.Bit)
                    ,new SqlParameter("@susp_resume", SqlDbType.Bit)
                    ,new SqlParameter("@susp_restart", SqlDbType.Bit)
                    
                    ,new SqlParameter("@Output", SqlDbType.VarChar, 1000)
                };
                // Length - 1 is index 10, @Output. Keeping it last is what this index relies on.
                aSqlParameterCollection[aSqlParameterCollection.Length - 1].Direction = ParameterDirection.Output;
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetSetUserDiscoverySchedulerDetails()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[]
                {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100)
                    , new SqlParameter("@ss_sud_id", SqlDbType.Int)

                    , new SqlParameter("@ss_sud_asm_id", SqlDbType.BigInt)
                    , new SqlParameter("@ss_sud_protocol_id", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_protocol_type", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_description", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_srv_group_id", SqlDbType.BigInt)
                    , new SqlParameter("@ss_sud_windows_pwd_port", SqlDbType.Int)
                    , new SqlParameter("@ss_sud_use_gateway_server", SqlDbType.Bit)
                    , new SqlParameter("@ss_sud_status", SqlDbType.Int)

                    , new SqlParameter("@ss_sud_is_shared_drive", SqlDbType.Bit)
                    , new SqlParameter("@ss_sud_shared_folder_path", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_is_email", SqlDbType.Bit)
                    , new SqlParameter("@ss_sud_email_id", SqlDbType.VarChar, 2000)
                    , new SqlParameter("@ss_sud_email_subject", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_email_body", SqlDbType.VarChar, 2000)

                    , new SqlParameter("@ss_sud_is_active", SqlDbType.Bit)
                    , new SqlParameter("@ss_sud_created_by", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_created_on", SqlDbType.DateTime)
                    , new SqlParameter("@ss_sud_modified_by", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_modified_on", SqlDbType.DateTime)

                    , new SqlParameter("@LOBID", SqlDbType.BigInt)
                    , new SqlParameter("@ss_sud_freefield1", SqlDbType.VarChar, 1000)
                    , new SqlParameter("@ss_sud_freefield2", SqlDbType.VarChar, 1000)

                    , new SqlParameter("@ss_sud_is_shared", SqlDbType.Bit)
                    , new SqlParameter("@ss_sud_is_email_sent", SqlDbType.Bit)
                    , new SqlParameter("@Output", SqlDbType.BigInt)
                };
                // Index 21 is @LOBID, counting @ActionType as 0 and @ss_sud_modified_on as 20.
                // Unlike the quick search, Convert.ToInt64 parses the string here, so "0" becomes
                // 0L and null becomes 0. Non-numeric text throws FormatException, and out-of-range
                // text throws OverflowException, while the array is being built.
                aSqlParameterCollection[21].Value = Convert.ToInt64(SelectedLOBID);
                // Length - 1 is index 27, @Output. Since it is BigInt, a fixed-length type, no
                // Size is needed for the output value.
                aSqlParameterCollection[aSqlParameterCollection.Length - 1].Direction = ParameterDirection.Output;
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_maxpasswordchangedetails()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[3];
                aSqlParameterCollection[0] = new SqlParameter("@opentilldate", SqlDbType.DateTime);
                aSqlParameterCollection[1] = new SqlParameter("@viewon", SqlDbType.DateTime);
                aSqlParameterCollection[2] = new SqlParameter("@serviceid", SqlDbType.BigInt);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetServiceGroupAdmin()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[1];
                aSqlParameterCollection[0] = new SqlParameter("@serviceid", SqlDbType.BigInt);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetPrivilegesExcludingDuplicate()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[4];

                aSqlParameterCollection[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 200);
                aSqlParameterCollection[1] = new SqlParameter("@usp_UserId", SqlDbType.BigInt);
                aSqlParameterCollection[2] = new SqlParameter("@usp_UserId_New", SqlDbType.BigInt);
                aSqlParameterCollection[3] = new SqlParameter("@freefield1", SqlDbType.VarChar, 200);

                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same single-parameter shape as the service group admin set, built as a separate
        /// array so each call gets its own parameter object.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_passwordfailurealertservicedetails()
        {
            try
            {
                SqlParameter[] aSqlParameterCollection = new SqlParameter[1];
                aSqlParameterCollection[0] = new SqlParameter("@serviceid", SqlDbType.BigInt);
                return aSqlParameterCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The LOB id shared by the quick search and the discovery scheduler builders, kept as a
        /// string with default "0". It is copied when those methods run, so changing it later does
        /// not update arrays already built.
        /// </summary>
        public string SelectedLOBID = "0";
    }
}
