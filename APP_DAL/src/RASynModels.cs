/*
 * Declares plain data containers that group lists of EF entity rows, with one list per table, so
 * several tables can travel together as one object. Most property names repeat the entity type
 * names, so when Json.NET serializes one of these objects the JSON keys match those table names.
 * The classes hold only their lists and no logic, and a list that is never set stays null.
 */
using APP_DAL.EFModels;
using System.Collections.Generic;
using APP_Common;
using log4net;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace APP_DAL
{
    /// <summary>
    /// Groups the log tables: user, service, DBA, text, activity and application logs, plus session
    /// activity logs.
    /// </summary>
    public class OfflineLogSync
    {
        public List<sso_user_log> sso_user_log { get; set; }
        public List<sso_service_log> sso_service_log { get; set; }
        public List<sso_dba_log> sso_dba_log { get; set; }
        public List<sso_dba_log_critical> sso_dba_log_critical { get; set; }
        public List<sso_dba_log_process> sso_dba_log_process { get; set; }
        public List<sso_dba_log_response> sso_dba_log_response { get; set; }
        public List<sso_dba_log_restricted> sso_dba_log_restricted { get; set; }
        public List<sso_dba_text_log> sso_dba_text_log { get; set; }
        public List<sso_user_activity_log> sso_user_activity_log { get; set; }
        /// <summary>
        /// The same application log table also appears in OfflineAllTableRecordsBatch2.
        /// </summary>
        public List<sso_arcos_applicationlog> sso_arcos_applicationlog { get; set; }
        public List<session_activity_logs> session_activity_logs { get; set; }
    }
    /// <summary>
    /// Pairs user rows with their detail rows, and here the property names do not follow the table
    /// names.
    /// </summary>
    public class User_UserDtls
    {
        public List<sso_users> Users { get; set; }
        public List<sso_user_details> UsersDtls { get; set; }
    }
    /// <summary>
    /// Carries API user rows together with domains, and the domain list uses the APP_Entity.Domains
    /// type rather than an EF entity.
    /// </summary>
    public class SyncAPIUsers
    {
        public List<sso_ApiUsers> sso_ApiUsers { get; set; }
        public List<APP_Entity.Domains> sso_arcos_domains { get; set; }
    }
    /// <summary>
    /// First of three batches of configuration, access-control and lookup tables, and no table
    /// appears in more than one of the three batches.
    /// </summary>
    public class OfflineAllTableRecordsBatch1
    {
        public List<sso_arcos_request_reference_type_master> sso_arcos_request_reference_type_master { get; set; }
        public List<sso_arcos_config> sso_arcos_config { get; set; }
        public List<sso_command_profiler> sso_command_profiler { get; set; }
        public List<sso_arcos_vpn_details> sso_arcos_vpn_details { get; set; }
        public List<sso_lobs_vpn_details> sso_lobs_vpn_details { get; set; }
        public List<sso_arcos_vpn_vip> sso_arcos_vpn_vip { get; set; }
        public List<sso_table_values> sso_table_values { get; set; }
        public List<sso_UiautoImageMaster> sso_UiautoImageMaster { get; set; }
        public List<sso_users_accesscontrol> sso_users_accesscontrol { get; set; }
    }

    /// <summary>
    /// Second batch, which besides its settings tables carries the application log list also found
    /// in OfflineLogSync.
    /// </summary>
    public class OfflineAllTableRecordsBatch2
    {
        public List<sso_lobs> sso_lobs { get; set; }
        public List<sso_users_preference_master> sso_users_preference_master { get; set; }
        public List<sso_hsm_config> sso_hsm_config { get; set; }
        public List<sso_UDEK> sso_UDEK { get; set; }
        public List<sso_arcos_config_sls> sso_arcos_config_sls { get; set; }
        public List<sso_server_type> sso_server_type { get; set; }
        public List<sso_pamappsettings> sso_pamappsettings { get; set; }
        public List<sso_nattedip_details> sso_nattedip_details { get; set; }
        public List<sso_arcos_applicationlog> sso_arcos_applicationlog { get; set; }
        public List<sso_execheck> sso_execheck { get; set; }
        public List<sso_outside_arcos_access_action> sso_outside_arcos_access_action { get; set; }
    }
    /// <summary>
    /// Third batch: profile access-control tables, RDP file settings and completed service text
    /// logs.
    /// </summary>
    public class OfflineAllTableRecordsBatch3
    {
        public List<sso_profile_details_accesscontrol> sso_profile_details_accesscontrol { get; set; }
        public List<sso_profile_master_accesscontrol> sso_profile_master_accesscontrol { get; set; }
        public List<sso_server_profile_accesscontrol> sso_server_profile_accesscontrol { get; set; }
        public List<sso_rdps_file_settings> sso_rdps_file_settings { get; set; }
        public List<sso_service_text_log_completed> sso_service_text_log_completed { get; set; }
    }

    /// <summary>
    /// First of two batches of service tables: services, vault entries, command restrictions,
    /// user-to-service assignments, LOB links and preferences.
    /// </summary>
    public class OfflineTablesBatch1
    {
        public List<sso_services> sso_services { get; set; }
        public List<sso_arcos_users_vault> sso_arcos_users_vault { get; set; }
        public List<sso_service_profile_mapping> sso_service_profile_mapping { get; set; }
        public List<sso_service_commands> sso_service_commands { get; set; }
        public List<sso_user_restricted_commands> sso_user_restricted_commands { get; set; }
        public List<ssR_restrict_profile_commands> ssR_restrict_profile_commands { get; set; }
        public List<ssR_Users_Services> ssR_Users_Services { get; set; }
        public List<sso_lobs_services> sso_lobs_services { get; set; }
        public List<ssR_Users_Services_timebased> ssR_Users_Services_timebased { get; set; }
        public List<sso_users_preference> sso_users_preference { get; set; }
        public List<sso_sshkey_vault> sso_sshkey_vault { get; set; }
    }
    /// <summary>
    /// Second service batch: service parameters, UI automation image mappings, time-based commands,
    /// process restrictions, critical commands and realtime service logs.
    /// </summary>
    public class OfflineTablesBatch2
    {
        public List<sso_services_param_config> sso_services_param_config { get; set; }
        public List<sso_services_param> sso_services_param { get; set; }
        public List<sso_UiAutoServiceImageMapping> sso_UiAutoServiceImageMapping { get; set; }
        public List<sso_users_services_timebased_command> sso_users_services_timebased_command { get; set; }
        public List<sso_service_commands_process> sso_service_commands_process { get; set; }
        public List<sso_user_restricted_processes_profile> sso_user_restricted_processes_profile { get; set; }
        public List<sso_service_type_param_config> sso_service_type_param_config { get; set; }
        public List<sso_arcos_command_critical> sso_arcos_command_critical { get; set; }
        public List<sso_service_log_realtime> sso_service_log_realtime { get; set; }

    }
    /// <summary>
    /// Wraps a single list of offline SSH log rows.
    /// </summary>
    public class OfflineSSHLog
    {
        public List<offline_ssh_logs> offline_ssh_logs { get; set; }
    }
}
