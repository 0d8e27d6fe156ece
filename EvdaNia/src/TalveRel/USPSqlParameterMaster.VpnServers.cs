/*
 * Builds, for each of a set of stored procedures, a new array of SqlParameter objects whose names,
 * SQL types and sizes match that procedure, and returns it without running anything. Most arrays
 * end with a VarChar @Output set as an output parameter and a BigInt @LOBID given the value of
 * SelectedLOBID. Every other input is left without a Value, so it must be filled before the
 * command runs. Each call makes new objects, so no array is shared between calls. The position of
 * each parameter is fixed here, so inserting one shifts the index of every parameter after it.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;


namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {
        public  SqlParameter[] GetSqlParameter_usp_GetOrSetSharedUsers()
        {
            try
            {
                // The length must equal the number of slots filled below. A larger array would
                // return trailing null entries, and a smaller one throws IndexOutOfRangeException
                // at the first assignment past its end.
                SqlParameter[] tmpSqlParams = new SqlParameter[8];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@sus_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@sus_ssu_id", SqlDbType.BigInt);
                tmpSqlParams[3] = new SqlParameter("@sus_sls_id", SqlDbType.BigInt);
                tmpSqlParams[4] = new SqlParameter("@sus_sls_id_sharedin", SqlDbType.BigInt);
                tmpSqlParams[5] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[6] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // A variable-length output parameter needs a non-zero Size, which the 1000 passed
                // to the constructor supplies. Without it SqlClient rejects the command when it is
                // executed. The returned string is cut to 1000 characters.
                tmpSqlParams[6].Direction = ParameterDirection.Output;
                tmpSqlParams[7] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                // Only @LOBID gets a value here. SqlClient does not send an input parameter whose
                // Value is still null, so the procedure then uses its default for it or reports
                // that it is missing.
                tmpSqlParams[7].Value = SelectedLOBID;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                // Any exception raised while building the array goes on to the caller. Nothing is
                // handled here.
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetVPNServers()
        {
            try
            {
                SqlParameter[] tmpSqlParams = new SqlParameter[13];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@avd_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@avd_isen", SqlDbType.Bit);
                tmpSqlParams[3] = new SqlParameter("@avd_ipaddress", SqlDbType.VarChar, 1000);
                tmpSqlParams[4] = new SqlParameter("@avd_port", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@avd_username", SqlDbType.VarChar, 1000);
                tmpSqlParams[6] = new SqlParameter("@avd_userpassword", SqlDbType.VarChar, 1000);
                // 8000 is the longest length a non-MAX varchar takes. SqlParameter cuts longer
                // input strings down to Size instead of failing, so anything past 8000 characters
                // is lost without an error.
                tmpSqlParams[7] = new SqlParameter("@avd_vpnkey", SqlDbType.VarChar, 8000);
                tmpSqlParams[8] = new SqlParameter("@avd_isenabled", SqlDbType.Bit);
                tmpSqlParams[9] = new SqlParameter("@avd_usedfordb", SqlDbType.Bit);
                tmpSqlParams[10] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[11] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[11].Direction = ParameterDirection.Output;
                tmpSqlParams[12] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[12].Value = SelectedLOBID;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetLOBVPNDetails()
        {
            try
            {
                SqlParameter[] tmpSqlParams = new SqlParameter[7];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@lvs_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@lvs_sls_id", SqlDbType.BigInt);
                tmpSqlParams[3] = new SqlParameter("@lvs_avd_id", SqlDbType.BigInt);
                tmpSqlParams[4] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[5].Direction = ParameterDirection.Output;
                tmpSqlParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[6].Value = SelectedLOBID;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetServiceRefTemplate()
        {
            try
            {
                // 34 slots in a fixed grid. Indices 2–10 hold three srt triples (enable bit, text
                // up to 255, shortcode); the first slot of triple n is 2 + 3(n−1), so option 3
                // starts at 8. The Other option (11–12) has no shortcode. @OperationBy sits in the
                // middle at 13, and 14–15 hold the srv id and its flag. Indices 16–31 are four srv
                // quads (enable, isipaddress, Int ama, wsr) for options 1, 2, 3 and Other. The
                // quad with 0-based position k starts at 16 + 4k, so option 2's ama is 16 + 4 + 2
                // = 22.
                SqlParameter[] tmpSqlParams = new SqlParameter[34];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@srt_id", SqlDbType.BigInt);
                
                tmpSqlParams[2] = new SqlParameter("@srt_opt1_isenable", SqlDbType.Bit);
                tmpSqlParams[3] = new SqlParameter("@srt_opt1", SqlDbType.VarChar, 255);
                // With Size 5, a longer shortcode is cut to its first five characters when the
                // command is sent.
                tmpSqlParams[4] = new SqlParameter("@srt_opt1_shortcode", SqlDbType.VarChar, 5);

                tmpSqlParams[5] = new SqlParameter("@srt_opt2_isenable", SqlDbType.Bit);
                tmpSqlParams[6] = new SqlParameter("@srt_opt2", SqlDbType.VarChar, 255);
                tmpSqlParams[7] = new SqlParameter("@srt_opt2_shortcode", SqlDbType.VarChar, 5);
                
                tmpSqlParams[8] = new SqlParameter("@srt_opt3_isenable", SqlDbType.Bit);
                tmpSqlParams[9] = new SqlParameter("@srt_opt3", SqlDbType.VarChar, 255);
                tmpSqlParams[10] = new SqlParameter("@srt_opt3_shortcode", SqlDbType.VarChar, 5);

                tmpSqlParams[11] = new SqlParameter("@srt_optOther_isenable", SqlDbType.Bit);
                // This option has only an enable flag and a text, so the next index jumps straight
                // to @OperationBy.
                tmpSqlParams[12] = new SqlParameter("@srt_optOther", SqlDbType.VarChar, 255); 

                tmpSqlParams[13] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);

                // The srv block begins here. Its id and flag come first, and the four option quads
                // follow from index 16.
                tmpSqlParams[14] = new SqlParameter("@srv_sls_id", SqlDbType.BigInt);
                tmpSqlParams[15] = new SqlParameter("@srv_sls_id_isenabled", SqlDbType.Bit);

                tmpSqlParams[16] = new SqlParameter("@srv_opt1_isenable", SqlDbType.Bit);
                tmpSqlParams[17] = new SqlParameter("@srv_opt1_isipaddress", SqlDbType.Bit);
                tmpSqlParams[18] = new SqlParameter("@srv_opt1_ama", SqlDbType.Int);
                tmpSqlParams[19] = new SqlParameter("@srv_opt1_wsr", SqlDbType.VarChar, 1000); 

                tmpSqlParams[20] = new SqlParameter("@srv_opt2_isenable", SqlDbType.Bit);
                tmpSqlParams[21] = new SqlParameter("@srv_opt2_isipaddress", SqlDbType.Bit);
                tmpSqlParams[22] = new SqlParameter("@srv_opt2_ama", SqlDbType.Int);
                tmpSqlParams[23] = new SqlParameter("@srv_opt2_wsr", SqlDbType.VarChar, 1000);

                tmpSqlParams[24] = new SqlParameter("@srv_opt3_isenable", SqlDbType.Bit);
                tmpSqlParams[25] = new SqlParameter("@srv_opt3_isipaddress", SqlDbType.Bit);
                tmpSqlParams[26] = new SqlParameter("@srv_opt3_ama", SqlDbType.Int);
                tmpSqlParams[27] = new SqlParameter("@srv_opt3_wsr", SqlDbType.VarChar, 1000); 

                tmpSqlParams[28] = new SqlParameter("@srv_optOther_isenable", SqlDbType.Bit);
                tmpSqlParams[29] = new SqlParameter("@srv_optOther_isipaddress", SqlDbType.Bit);
                tmpSqlParams[30] = new SqlParameter("@srv_optOther_ama", SqlDbType.Int);
                tmpSqlParams[31] = new SqlParameter("@srv_optOther_wsr", SqlDbType.VarChar, 1000); 

                // @Output and @LOBID are the last two entries, at 32 and 33.
                tmpSqlParams[32] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[32].Direction = ParameterDirection.Output;

                tmpSqlParams[33] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[33].Value = SelectedLOBID;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        public  SqlParameter[] GetSqlParameter_usp_GetORSetLOBVPNDetails_RA()
        {
            try
            {
                SqlParameter[] tmpSqlParams = new SqlParameter[8];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@lvs_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@lvs_sls_id", SqlDbType.BigInt);
                tmpSqlParams[3] = new SqlParameter("@lvs_avd_id", SqlDbType.BigInt);
                tmpSqlParams[4] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[5].Direction = ParameterDirection.Output;
                tmpSqlParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[6].Value = SelectedLOBID;

                tmpSqlParams[7] = new SqlParameter("@DBName", SqlDbType.VarChar, 100);


                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetServiceAccessRefTemplate()
        {
            try
            {
                SqlParameter[] tmpSqlParams = new SqlParameter[10];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@sarv_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@sarv_sls_id_isenabled", SqlDbType.Bit);
                tmpSqlParams[3] = new SqlParameter("@sarv_sls_id", SqlDbType.BigInt);
                tmpSqlParams[4] = new SqlParameter("@sarv_option1", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@sarv_option2_enabled", SqlDbType.Bit);
                tmpSqlParams[6] = new SqlParameter("@sarv_option2", SqlDbType.VarChar, 1000);
                tmpSqlParams[7] = new SqlParameter("@sarv_service_ref", SqlDbType.VarChar, 1000);
                tmpSqlParams[8] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[9] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[9].Direction = ParameterDirection.Output;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetorSetRequestResponseDetails()
        {
            try
            {
                            // Length 15 covers indices 0–14, and @Output is the last one assigned.
                            SqlParameter[] tmpSqlparams = new SqlParameter[15];
                            tmpSqlparams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                            tmpSqlparams[1] = new SqlParameter("@srrd_id", SqlDbType.Int);
                            tmpSqlparams[2] = new SqlParameter("@srrd_module", SqlDbType.VarChar, 50);
                            tmpSqlparams[3] = new SqlParameter("@srrd_url", SqlDbType.VarChar, 400);
                            tmpSqlparams[4] = new SqlParameter("@srrd_request_method", SqlDbType.VarChar, 50);
                            tmpSqlparams[5] = new SqlParameter("@srrd_request_content_type", SqlDbType.VarChar, 50);
                            tmpSqlparams[6] = new SqlParameter("@srrd_request_accept", SqlDbType.VarChar, 50);
                            tmpSqlparams[7] = new SqlParameter("@srrd_unique_random_number", SqlDbType.VarChar, 50);
                            // A Size of -1 maps to varchar(max), so the request and response XML
                            // are not cut to a fixed length.
                            tmpSqlparams[8] = new SqlParameter("@srrd_request_xml", SqlDbType.VarChar, -1);
                            tmpSqlparams[9] = new SqlParameter("@srrd_response_xml", SqlDbType.VarChar, -1);
                            tmpSqlparams[10] = new SqlParameter("@srrd_user_session_id", SqlDbType.Int);
                            tmpSqlparams[11] = new SqlParameter("@srrd_service_session_id", SqlDbType.Int);
                            // SqlDbType.DateTime maps to SQL datetime, whose range is narrower
                            // than .NET DateTime. A value such as DateTime.MinValue is rejected
                            // when it is sent.
                            tmpSqlparams[12] = new SqlParameter("@srrd_start_time", SqlDbType.DateTime);
                            tmpSqlparams[13] = new SqlParameter("@srrd_end_time", SqlDbType.DateTime);
                            tmpSqlparams[14] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                            tmpSqlparams[14].Direction = ParameterDirection.Output;
                return tmpSqlparams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public  SqlParameter[] GetSqlParameter_usp_CreateUpdateSeviceClassification()
        {
            try
            {

                SqlParameter[] tmpSqlParams = new SqlParameter[6];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);

                tmpSqlParams[1] = new SqlParameter("@asc_id", SqlDbType.BigInt);
  
                tmpSqlParams[2] = new SqlParameter("@asc_name", SqlDbType.VarChar, 50);
                tmpSqlParams[3] = new SqlParameter("@asc_description", SqlDbType.VarChar, 500);

                tmpSqlParams[4] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[5].Direction = ParameterDirection.Output;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetVPNServersVIP()
        {
            try
            {
                SqlParameter[] tmpSqlParams = new SqlParameter[10];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@avv_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@avv_avd_id", SqlDbType.BigInt);
                tmpSqlParams[3] = new SqlParameter("@avv_remoteip", SqlDbType.VarChar, 1000);
                tmpSqlParams[4] = new SqlParameter("@avv_serverip", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@avv_serverport", SqlDbType.VarChar, 1000);
                tmpSqlParams[6] = new SqlParameter("@avv_isenabled", SqlDbType.Bit);
                tmpSqlParams[7] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[8] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[8].Direction = ParameterDirection.Output;
                tmpSqlParams[9] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[9].Value = SelectedLOBID;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetLOBConfig()
        {
            try
            {
                // An array initializer sets the length from the list itself. @Output and @LOBID
                // are then found by their distance from the end, so they must stay the last two
                // entries. Adding a parameter after @LOBID would turn @LOBID into the output
                // parameter and put the LOB value on the new entry.
                SqlParameter[] tmpSqlParams = new SqlParameter[] { 
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 100),
                    new SqlParameter("@loc_id", SqlDbType.BigInt),
                    new SqlParameter("@loc_sls_id", SqlDbType.BigInt),
                    new SqlParameter("@loc_lcm_id_id", SqlDbType.BigInt),
                    new SqlParameter("@loc_lcm_id_subid", SqlDbType.BigInt),
                    new SqlParameter("@loc_servicetype_id", SqlDbType.BigInt),
                    new SqlParameter("@loc_isen", SqlDbType.Bit),
                    new SqlParameter("@loc_configvalue", SqlDbType.VarChar, 1000),
                    new SqlParameter("@lcm_id", SqlDbType.BigInt),
                    new SqlParameter("@OperationBy",  SqlDbType.VarChar, 1000),
                    new SqlParameter("@Output",  SqlDbType.VarChar, 1000),
                    new SqlParameter("@LOBID",  SqlDbType.BigInt)};

                // With twelve entries, Length − 2 is index 10 (@Output), which becomes the output
                // parameter. Length − 1 is index 11 (@LOBID), which gets SelectedLOBID.
                tmpSqlParams[tmpSqlParams.Length - 2].Direction = ParameterDirection.Output;
                tmpSqlParams[tmpSqlParams.Length - 1].Value = SelectedLOBID;

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_GetORSetRSASIDServers()
        {
            try
            {
                // Sixteen parameters. The four parameters at 12–15 come after @LOBID, so @Output
                // and @LOBID are at 10 and 11 rather than at the end, unlike most arrays here.
                SqlParameter[] tmpSqlParams = new SqlParameter[16];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);

                tmpSqlParams[1] = new SqlParameter("@arr_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@arr_isen", SqlDbType.Bit);
                tmpSqlParams[3] = new SqlParameter("@arr_groupid", SqlDbType.VarChar, 1000);
                tmpSqlParams[4] = new SqlParameter("@arr_spm_id", SqlDbType.BigInt);
                tmpSqlParams[5] = new SqlParameter("@arr_ipaddress", SqlDbType.VarChar, 1000);

                // The shared key is a plain VarChar of up to 1000 characters, handled in the same
                // way as the address and port.
                tmpSqlParams[6] = new SqlParameter("@arr_sharedkey", SqlDbType.VarChar, 1000);
                tmpSqlParams[7] = new SqlParameter("@arr_port", SqlDbType.VarChar, 1000);
                tmpSqlParams[8] = new SqlParameter("@arr_isenabled", SqlDbType.Bit);
                tmpSqlParams[9] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                tmpSqlParams[10] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[10].Direction = ParameterDirection.Output;
                tmpSqlParams[11] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[11].Value = SelectedLOBID;

                tmpSqlParams[12] = new SqlParameter("@arr_domainids", SqlDbType.VarChar, 500);
                tmpSqlParams[13] = new SqlParameter("@arr_isradiususerauth", SqlDbType.Bit);
                tmpSqlParams[14] = new SqlParameter("@arr_isradiussecondFA", SqlDbType.Bit);
                tmpSqlParams[15] = new SqlParameter("@arr_radiususedomain", SqlDbType.Bit);

                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public  SqlParameter[] GetSqlParameter_usp_ValidatePasswordComplexity()
        {
            try
            {
                SqlParameter[] tmpSqlParams = new SqlParameter[7];

                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@UserPassword", SqlDbType.VarChar, 100);
                tmpSqlParams[2] = new SqlParameter("@UserPassword_ende", SqlDbType.VarChar, 1000);
                tmpSqlParams[3] = new SqlParameter("@UserID", SqlDbType.BigInt);
                // BigInt has a fixed size, so this output parameter needs no Size, unlike the
                // VarChar @Output.
                tmpSqlParams[4] = new SqlParameter("@IsPasswordValid", SqlDbType.BigInt);
                tmpSqlParams[4].Direction = ParameterDirection.Output;

                tmpSqlParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[5].Direction = ParameterDirection.Output;
                // Unlike most methods here, @LOBID gets no value, so it stays unset unless it is
                // assigned before execution.
                tmpSqlParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                
                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The array length depends on CommonFunctionsUtils.ARCOSMode. When it equals "RESTRICTED"
        /// the array has 16 slots; any other value gives 15. Only indices 0–14 are filled below, so
        /// in RESTRICTED mode index 15 is still null when the array is returned, and code that
        /// loops over it meets that null.
        /// </summary>
        public  SqlParameter[] GetSqlParameter_usp_UserLoginAttempt()
        {
            try
            {
                // The array is declared before the branch so that both sizes can share the
                // assignments that follow.
                SqlParameter[] tmpSqlParams;
                if (CommonFunctionsUtils.ARCOSMode == "RESTRICTED")
                {
                    tmpSqlParams = new SqlParameter[16];
                }
                else
                    tmpSqlParams = new SqlParameter[15];


                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@ula_id", SqlDbType.BigInt);
                tmpSqlParams[2] = new SqlParameter("@ula_ssu_username", SqlDbType.VarChar, 1000);
                tmpSqlParams[3] = new SqlParameter("@ula_ssu_domain", SqlDbType.VarChar, 1000);
                tmpSqlParams[4] = new SqlParameter("@ula_sul_ipaddress", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@ula_modulename", SqlDbType.VarChar, 1000);
                tmpSqlParams[6] = new SqlParameter("@ula_isuser", SqlDbType.Bit);
                tmpSqlParams[7] = new SqlParameter("@ula_ssu_id", SqlDbType.BigInt);
                tmpSqlParams[8] = new SqlParameter("@ula_issuccess", SqlDbType.Bit);
                tmpSqlParams[9] = new SqlParameter("@ula_sad_id", SqlDbType.BigInt);
                tmpSqlParams[10] = new SqlParameter("@ula_comment", SqlDbType.VarChar, 1000);
                tmpSqlParams[11] = new SqlParameter("@ula_attempt_no", SqlDbType.BigInt);
                tmpSqlParams[12] = new SqlParameter("@ula_timestamp", SqlDbType.DateTime);

                tmpSqlParams[13] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                tmpSqlParams[13].Direction = ParameterDirection.Output;


                // @LOBID is at index 14 in both modes, so its position does not change with the
                // mode.
                tmpSqlParams[14] = new SqlParameter("@LOBID", SqlDbType.BigInt);                
                tmpSqlParams[14].Value = SelectedLOBID;


                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public  SqlParameter[] GetSqlParameter_usp_UserProfile()
        {
            SqlParameter[] tmpSqlParams;
            try
            {
                tmpSqlParams = new SqlParameter[14];
                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@uup_profile_id", SqlDbType.BigInt);
                // BigInt has a fixed size, so this InputOutput parameter needs no Size.
                tmpSqlParams[1].Direction = ParameterDirection.InputOutput;
                tmpSqlParams[2] = new SqlParameter("@uup_profile_name", SqlDbType.VarChar, 1000);
                tmpSqlParams[3] = new SqlParameter("@uup_profile_description", SqlDbType.VarChar, 1000);
                tmpSqlParams[4] = new SqlParameter("@uup_category", SqlDbType.VarChar, 1000);
                tmpSqlParams[5] = new SqlParameter("@uup_status", SqlDbType.Bit);
                tmpSqlParams[6] = new SqlParameter("@uup_risk_level", SqlDbType.BigInt);
                tmpSqlParams[7] = new SqlParameter("@uup_action_performed", SqlDbType.VarChar, 1000);
                tmpSqlParams[8] = new SqlParameter("@uup_file_operations", SqlDbType.VarChar, 1000);
                tmpSqlParams[9] = new SqlParameter("@uup_application_operations", SqlDbType.VarChar, 1000);
                tmpSqlParams[10] = new SqlParameter("@uup_created_by", SqlDbType.VarChar, 1000);
                tmpSqlParams[11] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                // @uup_application_id is a VarChar of up to 100 characters, not a numeric id like
                // the other ids.
                tmpSqlParams[12] = new SqlParameter("@uup_application_id", SqlDbType.VarChar, 100);               
                tmpSqlParams[13] = new SqlParameter("@uup_modified_by", SqlDbType.VarChar, 1000);
                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public  SqlParameter[] GetSqlParameter_usp_AssignProfileToUserOrUserGroup()
        {
            SqlParameter[] tmpSqlParams;
            try
            {
                tmpSqlParams = new SqlParameter[13];
                tmpSqlParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                tmpSqlParams[1] = new SqlParameter("@aug_assign_profile_id", SqlDbType.BigInt);
                tmpSqlParams[1].Direction = ParameterDirection.InputOutput;
                tmpSqlParams[2] = new SqlParameter("@aug_group_or_user", SqlDbType.VarChar, 20);
                // @aug_assign_to is Int (32-bit) while the profile ids are BigInt.
                tmpSqlParams[3] = new SqlParameter("@aug_assign_to", SqlDbType.Int);
                tmpSqlParams[4] = new SqlParameter("@aug_profile_id", SqlDbType.BigInt);
                tmpSqlParams[5] = new SqlParameter("@aug_when_options", SqlDbType.VarChar, 1000);
                tmpSqlParams[6] = new SqlParameter("@aug_when_data", SqlDbType.VarChar, 1000);
                // The from and to dates use SQL datetime, so values outside its range are rejected
                // when the command is sent.
                tmpSqlParams[7] = new SqlParameter("@aug_from_date", SqlDbType.DateTime);
                tmpSqlParams[8] = new SqlParameter("@aug_to_date", SqlDbType.DateTime);                
                tmpSqlParams[9] = new SqlParameter("@aug_assigned_by", SqlDbType.VarChar, 1000);
                tmpSqlParams[10] = new SqlParameter("@aug_modify_by", SqlDbType.VarChar, 1000);
                tmpSqlParams[11] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                tmpSqlParams[12] = new SqlParameter("@aug_istimebased", SqlDbType.Bit);
                
                return tmpSqlParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
