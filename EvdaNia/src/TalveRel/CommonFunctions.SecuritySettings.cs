/*
 * Moves the security, scheduling, server and workflow settings between the database and in-memory
 * entity objects. Readers and writers follow one path: take a positional SqlParameter array from
 * objUSPSqlParameterMaster, fill slots by index, run the named stored procedure through
 * SqlHelper.ExecuteDataset on GetSqlConnection, then return either the first result table or the
 * first cell of its first row parsed as an int. The *_EntityObject methods turn one DataRow into
 * the matching entity, reading fixed column names and decrypting the same columns that the ARCOS
 * server writer encrypts. The flag readers look up a single ARCOS config entry by numeric id and
 * fall back to false or a fixed comma-separated list when no row exists.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ARCOSDataAccess;
using EvdaNia;

namespace TalveRel
{
    public static partial class CommonFunctions
    {
        #region Reports Schedule

        /// <summary>
        /// Builds a ScheduleReports from a row that carries the schedule columns plus the joined
        /// report name, description, scheduler name and LOBName. Every text column is copied with
        /// ToString. Numeric and flag columns go through GetInt32Value and GetBooleanValue. Unlike
        /// the other converters here, any exception, such as a missing column, is swallowed and
        /// null is returned, so callers must check for null.
        /// </summary>
        public static ScheduleReports GetScheduledReports_EntityObject(DataRow pDataRow)
        {
            // Declared outside the try so the catch and finally blocks can reach it.
            ScheduleReports objScheduleReport = new ScheduleReports();

            try
            {
                // The key goes into the shared CommonDetails object, not into a top-level ID
                // property, just as the creator and creation time do below.
                objScheduleReport.CommonDetails.ID = GetInt32Value(pDataRow["ars_id"].ToString());
                // The parent report id and the report id are kept as strings, not parsed like the
                // scheduled entry's own id above.
                objScheduleReport.ReportParentID = pDataRow["ars_arm_id_parent"].ToString();
                objScheduleReport.ReportID = pDataRow["ars_arm_id"].ToString();
                objScheduleReport.ReportName = pDataRow["arm_reportname"].ToString();
                objScheduleReport.ReportDescription = pDataRow["arm_description"].ToString();
                objScheduleReport.ScheduledReportName = pDataRow["ars_reportname"].ToString();
                objScheduleReport.LOBID = pDataRow["ars_control_lob"].ToString();
                // The date bound is copied as raw text. The same-day flag and its integer
                // companion are stored beside it, unchanged, for whatever code applies the
                // schedule.
                objScheduleReport.DateFrom = pDataRow["ars_control_df"].ToString();
                objScheduleReport.DateFrom_SameDay = GetBooleanValue(pDataRow["ars_control_df_sd"].ToString());
                objScheduleReport.DateFrom_SameDay_Pre = GetInt32Value(pDataRow["ars_control_df_sd_pre"].ToString());
                objScheduleReport.DateTo = pDataRow["ars_control_dt"].ToString();
                objScheduleReport.DateTo_SameDay = GetBooleanValue(pDataRow["ars_control_dt_sd"].ToString());
                objScheduleReport.DateTo_SameDay_Pre = GetInt32Value(pDataRow["ars_control_dt_sd_pre"].ToString());
                // The user group, service group, user and service filters are all stored as the
                // raw strings found in the row.
                objScheduleReport.UserGroupID = pDataRow["ars_control_ugroup"].ToString();
                objScheduleReport.ServiceGroupID = pDataRow["ars_control_sgroup"].ToString();
                objScheduleReport.UserID = pDataRow["ars_control_user"].ToString();
                objScheduleReport.Service = pDataRow["ars_control_serviec"].ToString();
                objScheduleReport.ServiceType = pDataRow["ars_service_type"].ToString();
                objScheduleReport.SchedulerID = pDataRow["ars_asm_id"].ToString();
                objScheduleReport.SchedulerDescription = pDataRow["asm_schedulename"].ToString();
                objScheduleReport.IsActive = GetBooleanValue(pDataRow["ars_isactive"].ToString());
                // The alert target is held two ways: a numeric user id, and a free-text email
                // string in the next field.
                objScheduleReport.EmailToUserID = GetInt32Value(pDataRow["ars_alertto_id"].ToString());
                objScheduleReport.EmailToID = pDataRow["ars_alertto_email"].ToString();
                objScheduleReport.EmailSubject = pDataRow["ars_email_subject"].ToString();
                objScheduleReport.EmailBody = pDataRow["ars_email_body"].ToString();
                objScheduleReport.FreeField1 = pDataRow["ars_freefield1"].ToString();
                objScheduleReport.FreeField2 = pDataRow["ars_freefield2"].ToString();
                objScheduleReport.FreeField3 = pDataRow["ars_freefield3"].ToString();
                objScheduleReport.FreeField4 = pDataRow["ars_freefield4"].ToString();
                objScheduleReport.FreeField5 = pDataRow["ars_freefield5"].ToString();
                objScheduleReport.FreeField6 = pDataRow["ars_freefield6"].ToString();
                objScheduleReport.FreeField7 = pDataRow["ars_freefield7"].ToString();
                objScheduleReport.FreeField8 = pDataRow["ars_freefield8"].ToString();
                objScheduleReport.CommonDetails.CreatedBy = pDataRow["ars_created_by"].ToString();
                // The creation time passes through ConvertToDateTime as a string, so the result
                // depends on how that helper parses the text form of the column value.
                objScheduleReport.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["ars_created_on"].ToString());
                // Convert.ToString gives an empty string for both DBNull and an empty column, so
                // either case shows "N/A". Only a non-empty value is passed to DecryptText, which
                // means the stored LOB name is expected in encrypted form.
                objScheduleReport.LOBName = Convert.ToString(pDataRow["LOBName"]) == "" ? "N/A" : DecryptText(Convert.ToString(pDataRow["LOBName"]));

                // This return value is captured before the finally block runs. Setting the local
                // to null in finally therefore does not change what the caller receives.
                return objScheduleReport;
            }
            catch
            {
                objScheduleReport = null;
                return objScheduleReport;
            }
            finally
            {
                // Runs on both the success and the failure path. It only clears the local
                // reference.
                objScheduleReport = null;
            }
        }
        #endregion

        #region Password Security Settings

        /// <summary>
        /// Reads ARCOS config entry "58" and reads the aps_defaultvalue column of its first row
        /// through GetBooleanFrom1OR0. A null table or an empty table gives false. Any exception
        /// from the lookup is rethrown to the caller.
        /// </summary>
        public static bool IsRestorePasswordConfigured()
        {
            try
            {
                DataTable dtPWDConfig = GetARCOSConfig("", "58", "0");

                // Both checks are needed: the lookup may hand back null, and a non-null table may
                // hold zero rows. Either way, control reaches the default return.
                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        // Only the first row is read. Any further rows that the config lookup
                        // returns are ignored.
                        return GetBooleanFrom1OR0(dtPWDConfig.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Works the same way as the restore-password check but reads config entry "59". When no
        /// row exists the answer is false, so the feature stays off unless it is configured.
        /// </summary>
        public static bool IsViewHistoryPassword()
        {
            try
            {
                DataTable dtPWDConfig = GetARCOSConfig("", "59", "0");

                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(dtPWDConfig.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Returns the raw aps_defaultvalue text of config entry "60" without parsing or trimming
        /// it. Callers must split it on commas themselves.
        /// </summary>
        public static string GetSYSADAccountForRootUser()
        {
            try
            {
                DataTable dtPWDConfig = GetARCOSConfig("", "60", "0");

                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        // A row that exists but holds an empty value returns an empty string, not
                        // the fallback list below. The fallback applies only when there is no row
                        // at all.
                        return dtPWDConfig.Rows[0]["aps_defaultvalue"].ToString();
                    }
                }
                // This fixed four-name, comma-separated list is used only when the table is null
                // or empty.
                return "sellerix,sysadm,sysadmin,netadmin";
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Same shape as the account-list reader above, but for config entry "61". A stored value,
        /// even an empty one, wins over the fixed two-name fallback.
        /// </summary>
        public static string GetRootAccountForIP()
        {
            try
            {
                DataTable dtPWDConfig = GetARCOSConfig("", "61", "0");

                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        return dtPWDConfig.Rows[0]["aps_defaultvalue"].ToString();
                    }
                }
                return "sellerix,root";
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        #endregion


        #region User Access Control
        /// <summary>
        /// Reads config entry "65" as a 1/0 flag. A missing row or a null table gives false.
        /// </summary>
        public static bool IsAllowUserEnablingOnceDisabled()
        {
            try
            {
                DataTable dtPWDConfig = GetARCOSConfig("", "65", "0");

                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(dtPWDConfig.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                throw err;
            }
        }


        /// <summary>
        /// Reads config entry "177" as a 1/0 flag and returns false when no row is found. The
        /// method name is used as it stands. The returned value is exactly the stored flag, with no
        /// inversion.
        /// </summary>
        public static bool IsAllowServiceGroupwisevideoLogDisabled()
        {
            try
            {
                DataTable dtPWDConfig = GetARCOSConfig("", "177", "0");

                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(dtPWDConfig.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

        #region PWD CHANGE SETTINGS --> EXPIREDALERT /ROTATION  /RECONSILE

        /// <summary>
        /// Runs usp_GetORSetPWDChangeConfig with only the action type set in slot 0. Every other
        /// slot keeps whatever value GetSqlParameter_usp_GetORSetPWDChangeConfig gave it. Returns
        /// the first result table, and throws if the procedure returns no result set.
        /// </summary>
        public static DataTable GetPWDChangeConfig(string pActionType)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetPWDChangeConfig();
                param[0].Value = pActionType;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetPWDChangeConfig", param).Tables[0];
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Fetches one password-change setting by id. The action is fixed to "select_configvalue"
        /// and the id goes in slot 3, the same slot that SetPWDChangeConfig fills with ConfigID.
        /// </summary>
        public static string GetPWDChangeConfigValue(string pConfigID)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetPWDChangeConfig();
                param[0].Value = "select_configvalue";
                param[3].Value = pConfigID;

                DataTable dtPWDConfig = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetPWDChangeConfig", param).Tables[0];

                // If the table is null or has no rows, the method returns an empty string. An
                // unknown config id and a stored empty value therefore look the same to the
                // caller.
                if (dtPWDConfig != null)
                {
                    if (dtPWDConfig.Rows.Count > 0)
                    {
                        // Only apc_config_value of the first row is returned. The extra value
                        // columns that the entity converter reads are not used here.
                        return dtPWDConfig.Rows[0]["apc_config_value"].ToString();
                    }
                }
                return "";
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Fills every slot from 0 to 17 by position, so the order here must match the parameter
        /// array built by GetSqlParameter_usp_GetORSetPWDChangeConfig. Reordering or skipping a
        /// slot would send values to the wrong procedure arguments.
        /// </summary>
        public static int SetPWDChangeConfig(string pActionType, PWDChangeConfig pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetPWDChangeConfig();

                // The action type chosen by the caller decides what the shared procedure does with
                // the values below.
                param[0].Value = pActionType;
                param[1].Value = pValue.ID;
                param[2].Value = pValue.LOBID;
                param[3].Value = pValue.ConfigID;
                param[4].Value = pValue.ConfigValue;
                param[5].Value = pValue.ConfigValue1;
                param[6].Value = pValue.ConfigValue2;
                param[7].Value = pValue.ConfigValue3;
                param[8].Value = pValue.ConfigValue4;
                param[9].Value = pValue.FreeField1;
                param[10].Value = pValue.FreeField2;
                param[11].Value = pValue.FreeField3;
                param[12].Value = pValue.FreeField4;
                param[13].Value = pValue.FreeField5;
                param[14].Value = pValue.FreeField6;
                param[15].Value = pValue.FreeField7;
                param[16].Value = pValue.FreeField8;
                // The operator name goes in the last slot, 17, after the eight free fields.
                param[17].Value = OperationBy;

                // The result is the first cell of the first row, parsed by GetInt32Value. If the
                // procedure returns no table or no row, indexing throws and the exception is
                // rethrown.
                return GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetPWDChangeConfig", param).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Maps one apc_* row to a PWDChangeConfig. The LOB id comes from the apc_sls_id column.
        /// Unlike the schedule converter, a missing column or a bad value is rethrown, not turned
        /// into null.
        /// </summary>
        public static PWDChangeConfig GetPWDChangeConfig_EntityObject(DataRow pDataRow)
        {
            try
            {
                PWDChangeConfig objPWDChangeConfig = new PWDChangeConfig();

                objPWDChangeConfig.ID = GetInt32Value(pDataRow["apc_id"].ToString());
                objPWDChangeConfig.LOBID = GetInt32Value(pDataRow["apc_sls_id"].ToString());
                objPWDChangeConfig.ConfigID = GetInt32Value(pDataRow["apc_config_id"].ToString());
                // The five config value columns are copied as plain text, with no decryption, just
                // as the setter sends them.
                objPWDChangeConfig.ConfigValue = pDataRow["apc_config_value"].ToString();
                objPWDChangeConfig.ConfigValue1 = pDataRow["apc_config_value1"].ToString();
                objPWDChangeConfig.ConfigValue2 = pDataRow["apc_config_value2"].ToString();
                objPWDChangeConfig.ConfigValue3 = pDataRow["apc_config_value3"].ToString();
                objPWDChangeConfig.ConfigValue4 = pDataRow["apc_config_value4"].ToString();

                objPWDChangeConfig.FreeField1 = pDataRow["apc_freefield1"].ToString();
                objPWDChangeConfig.FreeField2 = pDataRow["apc_freefield2"].ToString();
                objPWDChangeConfig.FreeField3 = pDataRow["apc_freefield3"].ToString();
                objPWDChangeConfig.FreeField4 = pDataRow["apc_freefield4"].ToString();
                objPWDChangeConfig.FreeField5 = pDataRow["apc_freefield5"].ToString();
                objPWDChangeConfig.FreeField6 = pDataRow["apc_freefield6"].ToString();
                objPWDChangeConfig.FreeField7 = pDataRow["apc_freefield7"].ToString();
                objPWDChangeConfig.FreeField8 = pDataRow["apc_freefield8"].ToString();

                objPWDChangeConfig.CommonDetails.CreatedBy = pDataRow["apc_created_by"].ToString();
                objPWDChangeConfig.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["apc_created_on"].ToString());

                return objPWDChangeConfig;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

        #region USER ACCESS CONTROL SETTINGS

        /// <summary>
        /// Runs usp_GetOrSetUserAccessControlSettings with the action in slot 0 and the user id, as
        /// text, in slot 2. Slot 1, which the setter uses for the record id, is left at its
        /// default, so rows are selected by user. pUser and its CommonDetails must not be null.
        /// </summary>
        public static DataTable GetUserAccessControlSettings(string pActionType, Users pUser)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetUserAccessControlSettings();
                param[0].Value = pActionType;
                param[2].Value = pUser.CommonDetails.ID.ToString();

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAccessControlSettings", param).Tables[0];
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Fills all 21 slots from 0 to 20 by position. The four flags become bit values through
        /// GetBitValue, the seven day-by-day logon periods go as strings from Sunday to Saturday,
        /// and the operator name goes last. Returns the first cell of the first result row as an
        /// int.
        /// </summary>
        public static int SetUserAccessControlSettings(string pActionType, UserAccessControlSettings pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetUserAccessControlSettings();

                param[0].Value = pActionType;//usp_GetOrSetUserAccessControlSettings
                param[1].Value = pValue.ID;
                param[2].Value = pValue.UserID;
                // GetBitValue converts each boolean into the form the bit parameters expect. The
                // same conversion is repeated for the session lock-out scope flag in slot 14.
                param[3].Value = GetBitValue(pValue.IsDevoidSecurity);
                param[4].Value = GetBitValue(pValue.IsDisableLogon);
                param[5].Value = GetBitValue(pValue.IsEnableLogonPeriod);
                param[6].Value = GetBitValue(pValue.IsEnableEPBA);


                // Each day's logon period is sent as an opaque string. Its format is whatever the
                // converter below read back from the sua_lp_* columns.
                param[7].Value = pValue.LogonPeriod_Sun;
                param[8].Value = pValue.LogonPeriod_Mon;
                param[9].Value = pValue.LogonPeriod_Tue;
                param[10].Value = pValue.LogonPeriod_Wed;
                param[11].Value = pValue.LogonPeriod_Thu;
                param[12].Value = pValue.LogonPeriod_Fri;
                param[13].Value = pValue.LogonPeriod_Sat;
                param[14].Value = GetBitValue(pValue.IsSessionLockOutTimeGlobal);
                // The lock-out time is sent as is, right after its global flag. The procedure
                // receives both and decides which one applies.
                param[15].Value = pValue.SessionLockOutTime;

                param[16].Value = pValue.FreeField1;
                param[17].Value = pValue.FreeField2;
                param[18].Value = pValue.FreeField3;
                param[19].Value = pValue.FreeField4;
                param[20].Value = OperationBy;

                return GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAccessControlSettings", param).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Maps one sua_* row to a UserAccessControlSettings. Flags pass through GetBooleanValue
        /// and ids through GetInt32Value. Column names are used exactly as written, including the
        /// lock-out scope column. Any failure is rethrown.
        /// </summary>
        public static UserAccessControlSettings GetUserAccessControlSettings_EntityObject(DataRow pDataRow)
        {
            try
            {
                UserAccessControlSettings objUserAccessControlSettings = new UserAccessControlSettings();

                objUserAccessControlSettings.ID = GetInt32Value(pDataRow["sua_id"].ToString());
                objUserAccessControlSettings.UserID = GetInt32Value(pDataRow["sua_user_id"].ToString());
                objUserAccessControlSettings.IsDevoidSecurity = GetBooleanValue(pDataRow["sua_is_devoid_security"].ToString());
                objUserAccessControlSettings.IsDisableLogon = GetBooleanValue(pDataRow["sua_disable_logon"].ToString());
                objUserAccessControlSettings.IsEnableLogonPeriod = GetBooleanValue(pDataRow["sua_enable_lp"].ToString());
                objUserAccessControlSettings.IsEnableEPBA = GetBooleanValue(pDataRow["sua_enable_epba"].ToString());


                // The day periods are kept as raw text, so they round-trip unchanged through
                // SetUserAccessControlSettings.
                objUserAccessControlSettings.LogonPeriod_Sun = pDataRow["sua_lp_sun"].ToString();
                objUserAccessControlSettings.LogonPeriod_Mon = pDataRow["sua_lp_mon"].ToString();
                objUserAccessControlSettings.LogonPeriod_Tue = pDataRow["sua_lp_tue"].ToString();
                objUserAccessControlSettings.LogonPeriod_Wed = pDataRow["sua_lp_wed"].ToString();
                objUserAccessControlSettings.LogonPeriod_Thu = pDataRow["sua_lp_thu"].ToString();
                objUserAccessControlSettings.LogonPeriod_Fri = pDataRow["sua_lp_fri"].ToString();
                objUserAccessControlSettings.LogonPeriod_Sat = pDataRow["sua_lp_sat"].ToString();
                objUserAccessControlSettings.IsSessionLockOutTimeGlobal = GetBooleanValue(pDataRow["sua_session_locakout_isglobal"].ToString());
                // The lock-out time is parsed to an int here, while the matching setter slot takes
                // the int property directly.
                objUserAccessControlSettings.SessionLockOutTime = GetInt32Value(pDataRow["sua_session_lockout"].ToString());


                objUserAccessControlSettings.FreeField1 = pDataRow["sua_freefield1"].ToString();
                objUserAccessControlSettings.FreeField2 = pDataRow["sua_freefield2"].ToString();
                objUserAccessControlSettings.FreeField3 = pDataRow["sua_freefield3"].ToString();
                objUserAccessControlSettings.FreeField4 = pDataRow["sua_freefield4"].ToString();

                objUserAccessControlSettings.CommonDetails.CreatedBy = pDataRow["sua_created_by"].ToString();
                objUserAccessControlSettings.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["sua_created_on"].ToString());

                return objUserAccessControlSettings;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

        #region ENDPOINT BASED ACCESS CONTROL SETTINGS

        /// <summary>
        /// Runs usp_GetOrEndpointBasedControlSettings with the action in slot 0 and the user id, as
        /// text, in slot 2. This is the same layout as the user access control reader, and it
        /// returns the procedure's first table.
        /// </summary>
        public static DataTable GetEndpointBasedControlSettings(string pActionType, Users pUser)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrEndpointBasedControlSettings();
                param[0].Value = pActionType;
                param[2].Value = pUser.CommonDetails.ID.ToString();

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrEndpointBasedControlSettings", param).Tables[0];
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Fills all 22 slots from 0 to 21 by position: ids, the EPBA flag as a bit, five endpoint
        /// identifiers (IP, MAC, processor id, BIOS serial, host name), the endpoint logon text,
        /// the active flag, the filter type id, details, eight free fields and the operator name.
        /// Returns the first cell of the first row as an int.
        /// </summary>
        public static int SetEndpointBasedControlSettings(string pActionType, EndpointBasedControlSettings pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrEndpointBasedControlSettings();

                param[0].Value = pActionType;
                param[1].Value = pValue.ID;
                param[2].Value = pValue.UserID;
                param[3].Value = GetBitValue(pValue.IsEnableEPBA);
                // The endpoint identifiers are sent as plain strings. Unlike the server master
                // writer, nothing in this method encrypts them.
                param[4].Value = pValue.IPAddress;
                param[5].Value = pValue.MACAddress;
                param[6].Value = pValue.ProcessorID;
                param[7].Value = pValue.BIOSSN;
                param[8].Value = pValue.HostName;
                param[9].Value = pValue.EndpointLogon;
                param[10].Value = GetBitValue(pValue.IsActive);
                // Only the numeric filter type id is sent. The readable filter type name that the
                // converter reads is not written back.
                param[11].Value = pValue.FilterTypeMaster;
                param[12].Value = pValue.Details;
                param[13].Value = pValue.FreeField1;
                param[14].Value = pValue.FreeField2;
                param[15].Value = pValue.FreeField3;
                param[16].Value = pValue.FreeField4;
                param[17].Value = pValue.FreeField5;
                param[18].Value = pValue.FreeField6;
                param[19].Value = pValue.FreeField7;
                param[20].Value = pValue.FreeField8;
                param[21].Value = OperationBy;

                return GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrEndpointBasedControlSettings", param).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Maps one sue_* row, joined with a filter type table, to an EndpointBasedControlSettings.
        /// Any missing column or conversion error is rethrown.
        /// </summary>
        public static EndpointBasedControlSettings GetEndpointBasedControlSettings_EntityObject(DataRow pDataRow)
        {
            try
            {
                EndpointBasedControlSettings objEndpointBasedControlSettings = new EndpointBasedControlSettings();

                objEndpointBasedControlSettings.ID = GetInt32Value(pDataRow["sue_id"].ToString());
                objEndpointBasedControlSettings.UserID = GetInt32Value(pDataRow["sue_user_id"].ToString());
                objEndpointBasedControlSettings.IsEnableEPBA = GetBooleanValue(pDataRow["sue_enable_epba"].ToString());
                objEndpointBasedControlSettings.IPAddress = pDataRow["sue_ip_address"].ToString();
                objEndpointBasedControlSettings.MACAddress = pDataRow["sue_mac_address"].ToString();
                objEndpointBasedControlSettings.ProcessorID = pDataRow["sue_processor_id"].ToString();
                objEndpointBasedControlSettings.BIOSSN = pDataRow["sue_bios_sn"].ToString();
                objEndpointBasedControlSettings.HostName = pDataRow["sue_hostname"].ToString();
                objEndpointBasedControlSettings.EndpointLogon = pDataRow["sue_endpoint_logon"].ToString();
                objEndpointBasedControlSettings.IsActive = GetBooleanValue(pDataRow["sue_isactive"].ToString());
                // FilterType takes the joined name column, ftm_type, while FilterTypeMaster holds
                // the foreign key id. The row must therefore come from a query that includes that
                // join, or the lookup throws.
                objEndpointBasedControlSettings.FilterType = pDataRow["ftm_type"].ToString();
                objEndpointBasedControlSettings.FilterTypeMaster = GetInt32Value(pDataRow["sue_ftm_id"].ToString());
                objEndpointBasedControlSettings.Details = pDataRow["sue_details"].ToString();
                objEndpointBasedControlSettings.FreeField1 = pDataRow["sue_freefield1"].ToString();
                objEndpointBasedControlSettings.FreeField2 = pDataRow["sue_freefield2"].ToString();
                objEndpointBasedControlSettings.FreeField3 = pDataRow["sue_freefield3"].ToString();
                objEndpointBasedControlSettings.FreeField4 = pDataRow["sue_freefield4"].ToString();
                objEndpointBasedControlSettings.FreeField5 = pDataRow["sue_freefield5"].ToString();
                objEndpointBasedControlSettings.FreeField6 = pDataRow["sue_freefield6"].ToString();
                objEndpointBasedControlSettings.FreeField7 = pDataRow["sue_freefield7"].ToString();
                objEndpointBasedControlSettings.FreeField8 = pDataRow["sue_freefield8"].ToString();

                objEndpointBasedControlSettings.CommonDetails.CreatedBy = pDataRow["sue_created_by"].ToString();
                objEndpointBasedControlSettings.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["sue_created_on"].ToString());

                return objEndpointBasedControlSettings;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

        #region ARCOS SERVERS
        /// <summary>
        /// Runs usp_GetOrSetARCOSServer with only the action type set. Values in the returned table
        /// are still in stored form, so encrypted columns need GetARCOSServerMaster_EntityObject to
        /// become readable.
        /// </summary>
        public static DataTable GetARCOSServerMaster(string pActionType)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetARCOSServer();
                param[0].Value = pActionType;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetARCOSServer", param).Tables[0];
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Fills all 44 slots from 0 to 43 by position. Before sending, it passes nine values
        /// through EncryptText: description, domain name, user name, password, instance and the
        /// four params. Host name, IP address, alert and hardware details go as plain values.
        /// Returns the first cell of the first result row as an int.
        /// </summary>
        public static int SetARCOSServerMaster(string pActionType, ARCOSServerMaster pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetARCOSServer();

                param[0].Value = pActionType;
                param[1].Value = pValue.ID;
                // Every field encrypted here is decrypted by the matching field in the converter.
                // Adding encryption to one side without the other would make that field unreadable
                // after a round trip.
                param[2].Value = EncryptText(pValue.Description);
                param[3].Value = pValue.Hostname;
                param[4].Value = pValue.IPAddress;
                param[5].Value = pValue.TypeID;
                param[6].Value = pValue.SubTypeID;
                param[7].Value = pValue.BaseOSType;

                param[8].Value = pValue.ServiceID;
                param[9].Value = EncryptText(pValue.DomainName);

                param[10].Value = EncryptText(pValue.UserName);
                param[11].Value = EncryptText(pValue.Password);

                param[12].Value = pValue.Port;
                param[13].Value = EncryptText(pValue.Instance);
                param[14].Value = EncryptText(pValue.Param1);
                param[15].Value = EncryptText(pValue.Param2);
                param[16].Value = EncryptText(pValue.Param3);
                param[17].Value = EncryptText(pValue.Param4);

                // The alert and active flags become bit values. The alert type, target user and
                // email fields are sent unencrypted.
                param[18].Value = GetBitValue(pValue.IsAlertActive);
                param[19].Value = pValue.AlertTypeID;
                param[20].Value = pValue.AlertToUserID;
                param[21].Value = pValue.AlertToEmailID;
                param[22].Value = pValue.AlertToEmailSubject;
                param[23].Value = pValue.AlertToEmailBody;
                param[24].Value = GetBitValue(pValue.IsActive);

                // Hardware inventory fields, such as the OS, processor, RAM and disk, are sent as
                // they are held in the entity, without conversion.
                param[25].Value = pValue.OperatingSystem;
                param[26].Value = pValue.OperatingSystemType;
                param[27].Value = pValue.ProcessorNo;
                param[28].Value = pValue.ProcessorName;
                param[29].Value = pValue.ProcessorType;
                param[30].Value = pValue.ProcessorModel;
                param[31].Value = pValue.TotalRAMInMB;
                param[32].Value = pValue.RAMName;
                param[33].Value = pValue.TotalDiskSpace;
                param[34].Value = pValue.DiskName;

                param[35].Value = pValue.FreeField1;
                param[36].Value = pValue.FreeField2;
                param[37].Value = pValue.FreeField3;
                param[38].Value = pValue.FreeField4;
                param[39].Value = pValue.FreeField5;
                param[40].Value = pValue.FreeField6;
                param[41].Value = pValue.FreeField7;
                param[42].Value = pValue.FreeField8;
                param[43].Value = OperationBy;

                // The first cell of the first row is parsed through GetInt32Value. If the
                // procedure returns no rows, indexing throws and the exception is rethrown.
                return GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetARCOSServer", param).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Builds an ARCOSServerMaster from one asm_* row joined with the type and sub-type names.
        /// It reverses the writer's encryption by running the same nine columns through
        /// DecryptText. Any failure, including a DecryptText error, is rethrown.
        /// </summary>
        public static ARCOSServerMaster GetARCOSServerMaster_EntityObject(DataRow pDataRow)
        {
            try
            {
                ARCOSServerMaster objARCOSServerMaster = new ARCOSServerMaster();

                objARCOSServerMaster.ID = GetInt32Value(pDataRow["asm_id"].ToString());
                // Decrypted the same way as domain name, credentials, instance and params. Host
                // name and IP are read as plain text because the writer never encrypts them.
                objARCOSServerMaster.Description = DecryptText(pDataRow["asm_description"].ToString());
                objARCOSServerMaster.Hostname = pDataRow["asm_host_name"].ToString();
                objARCOSServerMaster.IPAddress = pDataRow["asm_ip_address"].ToString();
                objARCOSServerMaster.TypeID = GetInt32Value(pDataRow["asm_ast_id"].ToString());
                // TypeName and SubTypeName come from the joined ast_name and sts_name columns.
                // Only their ids, in slots 5 and 6, are written back by the setter.
                objARCOSServerMaster.TypeName = pDataRow["ast_name"].ToString();
                objARCOSServerMaster.SubTypeID = GetInt32Value(pDataRow["asm_sts_id"].ToString());
                objARCOSServerMaster.SubTypeName = pDataRow["sts_name"].ToString();
                objARCOSServerMaster.BaseOSType = GetInt32Value(pDataRow["asm_baseos_type"].ToString());

                objARCOSServerMaster.ServiceID = GetInt32Value(pDataRow["asm_ss_service_id"].ToString());
                objARCOSServerMaster.DomainName = DecryptText(pDataRow["asm_domain_name"].ToString());

                objARCOSServerMaster.UserName = DecryptText(pDataRow["asm_username"].ToString());
                objARCOSServerMaster.Password = DecryptText(pDataRow["asm_password"].ToString());

                // The port is kept as a string, even though type and service ids are parsed to
                // ints.
                objARCOSServerMaster.Port = pDataRow["asm_port"].ToString();
                objARCOSServerMaster.Instance = DecryptText(pDataRow["asm_instance"].ToString());
                objARCOSServerMaster.Param1 = DecryptText(pDataRow["asm_param1"].ToString());
                objARCOSServerMaster.Param2 = DecryptText(pDataRow["asm_param2"].ToString());
                objARCOSServerMaster.Param3 = DecryptText(pDataRow["asm_param3"].ToString());
                objARCOSServerMaster.Param4 = DecryptText(pDataRow["asm_param4"].ToString());

                objARCOSServerMaster.IsAlertActive = GetBooleanValue(pDataRow["asm_alert_isactive"].ToString());
                objARCOSServerMaster.AlertTypeID = GetInt32Value(pDataRow["asm_anm_id"].ToString());
                objARCOSServerMaster.AlertToUserID = GetInt32Value(pDataRow["asm_alertto_id"].ToString());
                objARCOSServerMaster.AlertToEmailID = pDataRow["asm_alertto_email"].ToString();
                objARCOSServerMaster.AlertToEmailSubject = pDataRow["asm_alert_email_subject"].ToString();
                objARCOSServerMaster.AlertToEmailBody = pDataRow["asm_alert_email_body"].ToString();

                objARCOSServerMaster.IsActive = GetBooleanValue(pDataRow["asm_isactive"].ToString());

                objARCOSServerMaster.OperatingSystem = pDataRow["asm_os"].ToString();
                objARCOSServerMaster.OperatingSystemType = pDataRow["asm_os_type"].ToString();
                objARCOSServerMaster.ProcessorNo = pDataRow["asm_processor_nos"].ToString();
                objARCOSServerMaster.ProcessorName = pDataRow["asm_processor_name"].ToString();
                objARCOSServerMaster.ProcessorType = pDataRow["asm_processor_type"].ToString();
                objARCOSServerMaster.ProcessorModel = pDataRow["asm_processor_model"].ToString();
                // RAM and disk sizes stay as text, so no unit conversion or parsing happens here.
                objARCOSServerMaster.TotalRAMInMB = pDataRow["asm_ram"].ToString();
                objARCOSServerMaster.RAMName = pDataRow["asm_ram_name"].ToString();
                objARCOSServerMaster.TotalDiskSpace = pDataRow["asm_disk_total"].ToString();
                objARCOSServerMaster.DiskName = pDataRow["asm_disk_name"].ToString();

                objARCOSServerMaster.FreeField1 = pDataRow["asm_freefield1"].ToString();
                objARCOSServerMaster.FreeField2 = pDataRow["asm_freefield2"].ToString();
                objARCOSServerMaster.FreeField3 = pDataRow["asm_freefield3"].ToString();
                objARCOSServerMaster.FreeField4 = pDataRow["asm_freefield4"].ToString();
                objARCOSServerMaster.FreeField5 = pDataRow["asm_freefield5"].ToString();
                objARCOSServerMaster.FreeField6 = pDataRow["asm_freefield6"].ToString();
                objARCOSServerMaster.FreeField7 = pDataRow["asm_freefield7"].ToString();
                objARCOSServerMaster.FreeField8 = pDataRow["asm_freefield8"].ToString();

                objARCOSServerMaster.CommonDetails.CreatedBy = pDataRow["asm_created_by"].ToString();
                objARCOSServerMaster.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["asm_created_on"].ToString());

                return objARCOSServerMaster;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

        #region WORKFLOW MATRIX
        /// <summary>
        /// Runs usp_GetOrSetWorkFlowMatrix with only the action type in slot 0 and returns the
        /// first result table. No entity conversion follows, so callers work directly with the raw
        /// columns.
        /// </summary>
        public static DataTable GetARCOSWorkFlowMatrix(string pActionType)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkFlowMatrix();
                param[0].Value = pActionType;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetWorkFlowMatrix", param).Tables[0];
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion
    }
}
