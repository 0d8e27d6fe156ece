/*
 * Builds, for each of several stored procedures, a fresh array of typed SqlParameter objects whose
 * names, SQL types and sizes match that procedure's arguments. Every builder follows one pattern:
 * it declares input parameters without values, marks @Output as an output parameter so the
 * procedure's text result can be read from that object after execution, and fills @LOBID. Most
 * builders find @Output and @LOBID by counting back from the end of the array and take @LOBID from
 * the class's SelectedLOBID. The report builder instead uses fixed indexes and sends 0. All other
 * values, including @ActionType, are left unset for the caller to fill before the command runs.
 */
using System;
using System.Data.SqlClient;

namespace TalveRel
{
    public partial class USPSqlParameterMaster
    {

        #region DAA

        /// <summary>
        /// Returns a new 17-entry parameter array for the DAA get-or-set procedure. Each call
        /// allocates its own parameter objects, so one caller filling values cannot change an array
        /// another caller holds.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetUDAA()
        {
            try
            {
                // The ids are BigInt, so values must fit a signed 64-bit integer. The description,
                // URL and eight numbered config slots are VarChar(1000); SqlClient sends at most
                // Size characters, so a longer string reaches the procedure cut to 1000.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@daa_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@daa_service_type_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@daa_sso_services_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@daa_description",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_url",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value5",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value6",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value7",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@daa_config_value8",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 17 entries, Length - 2 is 15, which is @Output. Marking it Output lets the
                // procedure's VarChar(1000) result be read back after execution. A parameter
                // appended after @LOBID would move this index onto the wrong entry, so new entries
                // belong before @OperationBy.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // Length - 1 is 16, @LOBID. SelectedLOBID is read once, at build time, so a later
                // change to it does not reach an array that was already returned.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                // Any exception raised while the parameters are built goes on to the caller;
                // nothing is handled here.
                throw ex;
            }
        }

        #endregion

        #region Scheduler

        /// <summary>
        /// Builds the 30-entry parameter array for the scheduler master procedure. The array covers
        /// when a schedule starts, next runs and stops, and how it repeats through interval,
        /// weekdays, months, recurring day, dates, week sequence and month days.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_SchedulerMaster()
        {
            try
            {
                // Start, next, stop and schedule time are DateTime, but @asm_fromtime and
                // @asm_totime are VarChar(1000), so those two travel as text and are not checked
                // as times here. @asm_month_isdays and @asm_month_isweeks are separate Bit flags,
                // while @asm_active and @asm_enabled are BigInt rather than Bit.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@asm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_scheduletype",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_schedulename",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_description",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_starttime",System.Data.SqlDbType.DateTime),
                    new SqlParameter("@asm_nexttime",System.Data.SqlDbType.DateTime),
                    new SqlParameter("@asm_stoptime",System.Data.SqlDbType.DateTime),
                    new SqlParameter("@asm_isstop",System.Data.SqlDbType.Bit),
                    new SqlParameter("@asm_scheduletime",System.Data.SqlDbType.DateTime),
                    new SqlParameter("@asm_workingweekdays",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_interval",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_fromtime",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_totime",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_months",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_recurringday",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_dates",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_weeksequence",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_month_days",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_month_isdays",System.Data.SqlDbType.Bit),
                    new SqlParameter("@asm_month_isweeks",System.Data.SqlDbType.Bit),
                    new SqlParameter("@asm_active",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_enabled",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_freefield1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 30 entries, Length - 2 is 28, the @Output slot. The lookup depends on this
                // builder ending with the same @OperationBy, @Output, @LOBID order as the others.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // Index 29, @LOBID, receives the current SelectedLOBID at build time.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Reportin Module

        public SqlParameter[] GetSqlParameter_usp_GetARCOSReport()
        {
            try
            {
                // @DateFrom, @DateTo, @UserGroupID and @ServiceGroupID are VarChar(20), so dates
                // and group ids travel as text of at most 20 characters. @UserID, @Service and
                // @ServiceType allow up to 1000 characters.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@arm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@DateFrom",System.Data.SqlDbType.VarChar,20),
                    new SqlParameter("@DateTo",System.Data.SqlDbType.VarChar,20),
                    new SqlParameter("@UserGroupID",System.Data.SqlDbType.VarChar,20),
                    new SqlParameter("@UserID",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ServiceGroupID",System.Data.SqlDbType.VarChar,20),
                    new SqlParameter("@Service",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ServiceType",System.Data.SqlDbType.VarChar,1000)
                };

                // Index 3 is @Output: 0 is @ActionType, 1 is @arm_id and 2 is @OperationBy.
                // Inserting any parameter before it would require changing both fixed indexes
                // here.
                spParameters[3].Direction = System.Data.ParameterDirection.Output;
                // Index 4 is @LOBID, set to the constant 0 rather than to SelectedLOBID, so this
                // call does not depend on the class's current LOB selection.
                spParameters[4].Value = 0;

                return spParameters;
            }
            catch (Exception ex)
            {
                // Construction failures are rethrown to the caller, as in the other builders.
                throw ex;
            }
        }

        #region Scheduled Reports

        public SqlParameter[] GetSqlParameter_usp_GetORSetScheduledReports()
        {
            try
            {
                // Each date control, from (_df) and to (_dt), has a text value plus a Bit (_sd)
                // and an Int (_sd_pre). @ars_reportname is capped at 255 characters, while the
                // other text fields allow 1000. Blank lines in the list only group entries and do
                // not affect the array.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@ars_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@ars_arm_id_parent",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@ars_arm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@ars_reportname",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@ars_control_lob",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_control_df",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_control_df_sd",System.Data.SqlDbType.Bit),
                    new SqlParameter("@ars_control_df_sd_pre",System.Data.SqlDbType.Int),
                    new SqlParameter("@ars_control_dt",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_control_dt_sd",System.Data.SqlDbType.Bit),
                    new SqlParameter("@ars_control_dt_sd_pre",System.Data.SqlDbType.Int),
                    new SqlParameter("@ars_control_ugroup",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_control_sgroup",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_control_user",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_control_serviec",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_service_type",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@ars_asm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@ars_isactive",System.Data.SqlDbType.Bit),
                    new SqlParameter("@ars_alertto_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@ars_alertto_email",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_email_subject",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_email_body",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@ars_freefield1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield5",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield6",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield7",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@ars_freefield8",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 34 entries, Length - 2 is 32, @Output, and Length - 1 is 33, @LOBID. This
                // positional lookup stays correct only while new parameters go before
                // @OperationBy.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // @LOBID takes SelectedLOBID as it stands when this builder runs.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #region Password Change Config

        /// <summary>
        /// Builds the 20-entry parameter array for the password change configuration procedure. It
        /// holds the record id, two BigInt keys, five config value text slots and eight free
        /// fields, followed by the shared trailing three.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetORSetPWDChangeConfig()
        {
            try
            {
                // All value and free-field slots are VarChar(1000), so numeric settings passed
                // through them travel as text and are cut to 1000 characters if longer.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@apc_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@apc_sls_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@apc_config_id",System.Data.SqlDbType.BigInt),

                    new SqlParameter("@apc_config_value",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_config_value1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_config_value2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_config_value3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_config_value4",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@apc_freefield1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield5",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield6",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield7",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@apc_freefield8",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 20 entries, Length - 2 is 18, which is @Output.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // Index 19, @LOBID, gets the current SelectedLOBID.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region MFA - Endpoint vs Logon Control Settings

        /// <summary>
        /// Builds the 23-entry parameter array for per-user access control settings. It contains
        /// Bit switches, one VarChar(255) slot per weekday and a session lockout setting made of a
        /// Bit and a BigInt.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetUserAccessControlSettings()
        {
            try
            {
                // The weekday slots run Sunday through Saturday at indexes 7 to 13, so a caller
                // filling them by position must follow that order. Each weekday value is cut to
                // 255 characters, the free fields to 1000.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@sua_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@sua_user_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@sua_is_devoid_security",System.Data.SqlDbType.Bit),
                    new SqlParameter("@sua_disable_logon",System.Data.SqlDbType.Bit),
                    new SqlParameter("@sua_enable_lp",System.Data.SqlDbType.Bit),
                    new SqlParameter("@sua_enable_epba",System.Data.SqlDbType.Bit),

                    new SqlParameter("@sua_lp_sun",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@sua_lp_mon",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@sua_lp_tue",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@sua_lp_wed",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@sua_lp_thu",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@sua_lp_fri",System.Data.SqlDbType.VarChar,255),
                    new SqlParameter("@sua_lp_sat",System.Data.SqlDbType.VarChar,255),

                    new SqlParameter("@sua_session_locakout_isglobal",System.Data.SqlDbType.Bit),
                    new SqlParameter("@sua_session_lockout",System.Data.SqlDbType.BigInt),

                    new SqlParameter("@sua_freefield1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sua_freefield2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sua_freefield3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sua_freefield4",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 23 entries, Length - 2 is 21, the @Output slot.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // Index 22, @LOBID, is filled from SelectedLOBID.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region MFA - Endpoint Based Auth

        public SqlParameter[] GetSqlParameter_usp_GetOrEndpointBasedControlSettings()
        {
            try
            {
                // @sue_enable_epba and @sue_isactive are Bit, @sue_ftm_id is BigInt, and every
                // other non-id field, including the eight free fields at indexes 13 to 20, is
                // VarChar(1000).
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@sue_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@sue_user_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@sue_enable_epba",System.Data.SqlDbType.Bit),
                    new SqlParameter("@sue_ip_address",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_mac_address",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_processor_id",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_bios_sn",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_hostname",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@sue_endpoint_logon",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_isactive",System.Data.SqlDbType.Bit),
                    new SqlParameter("@sue_ftm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@sue_details",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@sue_freefield1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield5",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield6",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield7",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@sue_freefield8",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 24 entries, Length - 2 is 22, which is @Output.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // Index 23, @LOBID, takes SelectedLOBID at build time.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region ARCOS Server

        /// <summary>
        /// Builds the largest array, 46 entries, for the server get-or-set procedure. It covers
        /// connection details, alert settings and hardware descriptions. Apart from ids and flags,
        /// every field, port and RAM included, is VarChar(1000) text.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetARCOSServer()
        {
            try
            {
                // @asm_freefield8 comes before @asm_freefield7 in this list, so index 41 is
                // freefield8 and index 42 is freefield7. Code that fills the free fields by
                // position must use these indexes.
                SqlParameter[] spParameters = new SqlParameter[]{ 
                    new SqlParameter("@ActionType",System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@asm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_description",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_host_name",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_ip_address",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_ast_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_sts_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_baseos_type",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_ss_service_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_domain_name",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_username",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_password",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_port",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_instance",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_param1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_param2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_param3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_param4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_alert_isactive",System.Data.SqlDbType.Bit),
                    new SqlParameter("@asm_anm_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_alertto_id",System.Data.SqlDbType.BigInt),
                    new SqlParameter("@asm_alertto_email",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_alert_email_subject",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_alert_email_body",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_isactive",System.Data.SqlDbType.Bit),
                    new SqlParameter("@asm_os",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_os_type",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_processor_nos",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_processor_name",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_processor_type",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_processor_model",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_ram",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_ram_name",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_disk_total",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_disk_name",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield1",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield2",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield3",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield4",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield5",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield6",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield8",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@asm_freefield7",System.Data.SqlDbType.VarChar,1000),

                    new SqlParameter("@OperationBy",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@Output",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",System.Data.SqlDbType.BigInt)
                };

                // With 46 entries, Length - 2 is 44, the @Output slot.
                spParameters[spParameters.Length - 2].Direction = System.Data.ParameterDirection.Output;
                // Index 45, @LOBID, receives the current SelectedLOBID.
                spParameters[spParameters.Length - 1].Value = SelectedLOBID;

                return spParameters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
