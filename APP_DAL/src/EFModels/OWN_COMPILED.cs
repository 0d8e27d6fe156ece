/*
 * Plain data classes holding session logs, service and device settings, API users and
 * configuration rows, each made only of public auto-properties with no constructors, methods or
 * validation. No class holds a reference to another: every property is a long, long? or string, so
 * any link between rows is made by callers comparing id values. Most flags and many ids are long?
 * and nearly every date or time is a string, so a new instance holds null in those and 0 in each
 * non-nullable long. The same kind of value can have different types in different classes; UserId,
 * for example, is long, string or long?, so comparisons across classes need conversion.
 */
namespace APP_DAL.EFModels
{
    /// <summary>
    /// Only UserId is numeric here, so ServiceId and TimeBasedId are matched as text, and a
    /// ServiceId compared with ServiceDetails.ServiceId, which is a long?, must be parsed first.
    /// </summary>
    public class OfflineServiceIds
    {
        public long UserId { get; set; }
        public string ServiceId { get; set; }
        public string TimeBasedId { get; set; }
    }
    /// <summary>
    /// The login, logout and timestamp properties have the same names and string type as in
    /// sso_dba_log, so their values can be copied across without conversion.
    /// </summary>
    public class offline_ssh_logs
    {
        public long id { get; set; }
        public string pAuthKey { get; set; }
        public string pCommandTyped { get; set; }
        public string pCommandResponse { get; set; }
        /// <summary>
        /// Nullable here, while session_activity_logs.session_id is a plain long and
        /// sso_execheck.sessionid is a string, so matching these needs a null check on one side and
        /// parsing on another.
        /// </summary>
        public long? pSessionID { get; set; }
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
    }
    /// <summary>
    /// UserId and ServiceId are strings here, unlike OfflineServiceIds where UserId is a long; Data
    /// is free text whose shape this class does not check.
    /// </summary>
    public class ServiceChildApplication
    {
        public long s_id { get; set; }
        public string ServiceId { get; set; }
        public string UserId { get; set; }
        public string Data { get; set; }
    }
    public class ServiceDetails
    {
        public long Id { get; set; }
        public long? ServiceId { get; set; }
        public long? UserId { get; set; }
        /// <summary>
        /// C# does not allow a member to share its enclosing type's name, so this property cannot
        /// be renamed to ServiceDetails while the class keeps that name.
        /// </summary>
        public string ServiceDetails1 { get; set; }
    }
    /// <summary>
    /// Both session identifiers are strings, and nothing here stops one LocalSessionId from
    /// appearing in several instances, so a lookup by it may find more than one.
    /// </summary>
    public class SessionIdMapping
    {
        public long Id { get; set; }
        public string LocalSessionId { get; set; }
        public string PAMSessionId { get; set; }
    }
    public class session_activity_logs
    {
        public long session_id { get; set; }
        public string arcos_config { get; set; }
        public string activity_json { get; set; }
        /// <summary>
        /// session_ended and image_captured_count are null on a new instance; with C# lifted
        /// arithmetic a null count plus 1 gives null rather than 1, so readers must handle null
        /// first.
        /// </summary>
        public long? session_ended { get; set; }
        public long? image_captured_count { get; set; }
    }
    /// <summary>
    /// The creator and updater are kept twice, as a name in CreatedBy and UpdatedBy and as a number
    /// in CreatedByUserId and UpdatedByUserId, and the class does not keep the pairs in step.
    /// </summary>
    public class sso_ApiUsers
    {
        public long RowId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string EmailId { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        /// <summary>
        /// IsDefault and Active are long? rather than bool, so a test such as Active == 1 is false
        /// for null and also for any other number such as 2.
        /// </summary>
        public long? IsDefault { get; set; }
        public long? Active { get; set; }
        public string UsersSecret { get; set; }
        public string UsersKey { get; set; }
        public long? CreatedByUserId { get; set; }
        public long? UpdatedByUserId { get; set; }
    }
    public class sso_arcos_applicationlog
    {
        public long aal_id { get; set; }
        /// <summary>
        /// aal_id_parent has the same long type as aal_id, so it can hold another row's id; null
        /// leaves it unset.
        /// </summary>
        public long? aal_id_parent { get; set; }
        public long? aal_event_id { get; set; }
        public string aal_date { get; set; }
        /// <summary>
        /// aal_logger_id and aal_logger, like aal_leveltype_id and aal_leveltype, store one fact as
        /// both a number and text, and nothing here checks that each pair agrees.
        /// </summary>
        public long? aal_logger_id { get; set; }
        public string aal_logger { get; set; }
        public string aal_logger_source { get; set; }
        public string aal_logger_version { get; set; }
        public long? aal_leveltype_id { get; set; }
        public string aal_leveltype { get; set; }
        public string aal_user { get; set; }
        public string aal_source { get; set; }
        public string aal_source_info { get; set; }
        public string aal_infodata { get; set; }
        public string aal_message { get; set; }
    }
    /// <summary>
    /// Every switch (acc_isactive, acc_issystem_defined, acc_ask_user_confirmation,
    /// acc_is_approval_provcess) is its own long?, so this class does not restrict which
    /// combinations are stored.
    /// </summary>
    public class sso_arcos_command_critical
    {
        public long acc_id { get; set; }
        public long? acc_act_id { get; set; }
        public long? acc_service_type_id { get; set; }
        public string acc_command { get; set; }
        public string acc_description { get; set; }
        public string acc_description_reason { get; set; }
        public long? acc_isactive { get; set; }
        public long? acc_issystem_defined { get; set; }
        public string acc_created_by { get; set; }
        public string acc_created_on { get; set; }
        public string acc_modified_by { get; set; }
        public string acc_modified_on { get; set; }
        public long? acc_ask_user_confirmation { get; set; }
        public long? acc_is_approval_provcess { get; set; }
        public long? acc_required_approval { get; set; }
    }
    public class sso_arcos_config
    {
        public long aps_id { get; set; }
        public long? aps_id_subid { get; set; }
        public string aps_description { get; set; }
        /// <summary>
        /// Default, minimum and maximum are all strings, so a range check must parse them first;
        /// compared as text, "10" sorts before "9".
        /// </summary>
        public string aps_defaultvalue { get; set; }
        public string aps_minvalue { get; set; }
        public string aps_maxvalue { get; set; }
        public string aps_grouping { get; set; }
        public long? aps_input_type { get; set; }
    }
    /// <summary>
    /// Shares the sls_ prefix and the sls_id, sls_description and sls_isactive names with sso_lobs,
    /// so a column name alone does not show which class it came from.
    /// </summary>
    public class sso_arcos_config_sls
    {
        public long sls_id { get; set; }
        public string sls_description { get; set; }
        public string sls_fromip { get; set; }
        public string sls_toip { get; set; }
        public string sls_url { get; set; }
        public long? sls_isactive { get; set; }
        public string sls_freefield1 { get; set; }
        public string sls_freefield2 { get; set; }
        public string sls_freefield3 { get; set; }
        public string sls_freefield4 { get; set; }
        public string sls_created_by { get; set; }
        public string sls_created_on { get; set; }
        public string sls_modified_by { get; set; }
        public string sls_modified_on { get; set; }
    }
    public class sso_arcos_domains
    {
        public long DomainId { get; set; }
        public string DomainName { get; set; }
    }
    public class sso_arcos_request_reference_type_master
    {
        public long rrt_id { get; set; }
        public string rrt_description { get; set; }
        public string rrt_name { get; set; }
        public long? rrt_isactive { get; set; }
        /// <summary>
        /// The four rrt_config_value slots are generic strings whose meaning this class does not
        /// fix.
        /// </summary>
        public string rrt_config_value1 { get; set; }
        public string rrt_config_value2 { get; set; }
        public string rrt_config_value3 { get; set; }
        public string rrt_config_value4 { get; set; }
    }
    public class sso_arcos_users_vault
    {
        public long auv_id { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance holds 0 here rather than null, and 0 cannot be told
        /// apart from an unset value.
        /// </summary>
        public long auv_user_id { get; set; }
        public string auv_username_alias { get; set; }
        public string auv_password_alias { get; set; }
        public string auv_domain { get; set; }
        public string auv_domain_Ou { get; set; }
        public string auv_userdisplayname_alias { get; set; }
    }
    public class sso_arcos_vpn_details
    {
        public long avd_id { get; set; }
        /// <summary>
        /// avd_isen and avd_isenabled are two separate long? flags that this class does not tie
        /// together; avd_port is text, while sso_pamappsettings.Port is a long?.
        /// </summary>
        public long? avd_isen { get; set; }
        public string avd_ipaddress { get; set; }
        public string avd_port { get; set; }
        public string avd_username { get; set; }
        public string avd_userpassword { get; set; }
        public string avd_vpnkey { get; set; }
        public long? avd_isenabled { get; set; }
        public long? avd_usedfordb { get; set; }
    }
    public class sso_arcos_vpn_vip
    {
        public long avv_id { get; set; }
        /// <summary>
        /// A plain long?, so code joining it to another row compares values and must treat null as
        /// no match.
        /// </summary>
        public long? avv_avd_id { get; set; }
        public string avv_remoteip { get; set; }
        public string avv_serverip { get; set; }
        public string avv_serverport { get; set; }
        public long? avv_isenabled { get; set; }
        public string avv_created_by { get; set; }
        public string avv_created_on { get; set; }
        public string avv_modified_by { get; set; }
        public string avv_modified_on { get; set; }
    }
    public class sso_child_services
    {
        public long ss_id { get; set; }
        public long? ss_service_id { get; set; }
        public long? ss_service_type_id { get; set; }
        public long? ss_child_service_type_id { get; set; }
        public string ss_freefield1 { get; set; }
        public string ss_freefield2 { get; set; }
        public string ss_freefield3 { get; set; }
        public string ss_freefield4 { get; set; }
        /// <summary>
        /// Nullable, so a row with this unset is neither active nor inactive until the reading code
        /// decides how to treat null.
        /// </summary>
        public long? ss_is_Active { get; set; }
    }
    public class sso_command_profiler
    {
        public long scp_profile_id { get; set; }
        public string scp_profile_name { get; set; }
        public string scp_created_on { get; set; }
        public string scp_created_by { get; set; }
        public string scp_modified_on { get; set; }
        public string scp_modified_by { get; set; }
        public long? scp_profile_is_process { get; set; }
        public long? scp_profile_type { get; set; }
        public long? scp_isactive { get; set; }
        /// <summary>
        /// The restriction window is split into two date strings, two time strings and scp_TimeZone
        /// text; no parsing happens here, so code testing a moment against it must combine and
        /// convert them itself.
        /// </summary>
        public string scp_restrict_from_date { get; set; }
        public string scp_restrict_to_date { get; set; }
        public string scp_restrict_from_time { get; set; }
        public string scp_restrict_to_time { get; set; }
        /// <summary>
        /// The only non-nullable long among the settings, so it reads 0 on a new instance while
        /// scp_profile_type and scp_scheduler_id read null.
        /// </summary>
        public long scp_restrict_type { get; set; }
        public long? scp_scheduler_id { get; set; }
        public string scp_TimeZone { get; set; }
    }
    public class sso_dba_log
    {
        public long dbl_id { get; set; }
        public long ssl_log_id { get; set; }
        public string dbl_command { get; set; }
        public string dbl_command_response { get; set; }
        /// <summary>
        /// Login and logout are each kept twice, as a local string here and as a UTC string further
        /// down beside dba_utc_region; all are text and no conversion between them happens in this
        /// class.
        /// </summary>
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
        /// <summary>
        /// A nullable flag on the row itself; sso_dba_log_critical, a separate class, has no such
        /// field.
        /// </summary>
        public long? dba_is_critical { get; set; }
        public string dba_user_id { get; set; }
        public string dba_user_display_name { get; set; }
        public string dba_ipaddress_desktop { get; set; }
        public string dba_servicetype { get; set; }
        public long? dba_servicetype_id { get; set; }
        public string dba_service_ipaddress { get; set; }
        public string dba_service_username { get; set; }
        public string dba_db_instance { get; set; }
        public long? dba_user_groupid { get; set; }
        public long? dba_lob { get; set; }
        public long? dba_log_no { get; set; }
        public long? sso_seq_no { get; set; }
        public string ss_server_host { get; set; }
        public string ssl_connection_type { get; set; }
        public string usr_group_name { get; set; }
        public string srv_group_name { get; set; }
        public long? ss_service_id { get; set; }
        public string dba_utc_last_logged_in { get; set; }
        public string dba_utc_last_logged_out { get; set; }
        public string dba_utc_region { get; set; }
    }
    /// <summary>
    /// Has the same eighteen properties with the same types as sso_dba_log_restricted, so an
    /// instance can be copied field by field between them; unlike sso_dba_log it carries both
    /// dbl_command_old and dbl_command.
    /// </summary>
    public class sso_dba_log_critical
    {
        public long dbl_id { get; set; }
        public long ssl_log_id { get; set; }
        public string dbl_command_old { get; set; }
        public string dbl_command_response { get; set; }
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
        public string dba_user_id { get; set; }
        public string dba_user_display_name { get; set; }
        public string dba_ipaddress_desktop { get; set; }
        public string dba_servicetype { get; set; }
        public long? dba_servicetype_id { get; set; }
        public string dba_service_ipaddress { get; set; }
        public string dba_service_username { get; set; }
        public string dba_db_instance { get; set; }
        public long? dba_user_groupid { get; set; }
        public long? dba_lob { get; set; }
        public string dbl_command { get; set; }
    }
    /// <summary>
    /// dlp_-prefixed fields sit beside fields with other prefixes (ssu_, sul_, tbv_, ss_, plt_), so
    /// whatever fills an instance must supply values beyond the dlp_ set.
    /// </summary>
    public class sso_dba_log_process
    {
        public long dlp_id { get; set; }
        public long? dlp_ssl_log_id { get; set; }
        public long? dlp_sul_id { get; set; }
        public long? dlp_ss_service_id { get; set; }
        public long? dlp_ssu_id { get; set; }
        public string dlp_process { get; set; }
        public string dlp_process_title { get; set; }
        public long? dlp_plt_id { get; set; }
        public string dlp_log_response { get; set; }
        public long? dlp_log_no { get; set; }
        public long? dlp_rsm_id { get; set; }
        public string dlp_reviewed_by { get; set; }
        public string dlp_reviewed_on { get; set; }
        public string dlp_last_logged_in { get; set; }
        public string dlp_last_logged_out { get; set; }
        public string dlp_timestamped_on { get; set; }
        public long? dlp_process_id { get; set; }
        public string ssu_username { get; set; }
        public string ssu_displayname { get; set; }
        public string sul_ipaddress { get; set; }
        public string tbv_description { get; set; }
        /// <summary>
        /// Separate from dlp_ssl_log_id though both are long?, and nothing here keeps the two
        /// equal.
        /// </summary>
        public long? ssl_log_id { get; set; }
        public string ss_server_ip { get; set; }
        public string ss_username { get; set; }
        public long? ss_service_type_id { get; set; }
        public string plt_name { get; set; }
        public string ss_server_host { get; set; }
        public string dlp_utc_last_logged_in { get; set; }
        public string dlp_utc_last_logged_out { get; set; }
        public string dlp_utc_region { get; set; }
    }
    public class sso_dba_log_response
    {
        public long sso_dlr_Id { get; set; }
        public long? sso_dlr_SessionId { get; set; }
        public string sso_dlr_Command_Response { get; set; }
        public string sso_dlr_FileName { get; set; }
        /// <summary>
        /// Nullable, and Comparer&lt;long?&gt;.Default ranks null below every value, so ordering by
        /// this with LINQ OrderBy puts rows without a sequence first.
        /// </summary>
        public long? sso_dlr_SeqId { get; set; }
        /// <summary>
        /// A string, so sorting by it orders text, not time.
        /// </summary>
        public string sso_dlr_TimeStamp { get; set; }
        public long? dbl_log_id { get; set; }
    }
    /// <summary>
    /// Its shape matches sso_dba_log_critical exactly, so only the class used tells the two kinds
    /// of row apart.
    /// </summary>
    public class sso_dba_log_restricted
    {
        public long dbl_id { get; set; }
        public long ssl_log_id { get; set; }
        public string dbl_command_old { get; set; }
        public string dbl_command_response { get; set; }
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
        public string dba_user_id { get; set; }
        public string dba_user_display_name { get; set; }
        public string dba_ipaddress_desktop { get; set; }
        public string dba_servicetype { get; set; }
        public long? dba_servicetype_id { get; set; }
        public string dba_service_ipaddress { get; set; }
        public string dba_service_username { get; set; }
        public string dba_db_instance { get; set; }
        public long? dba_user_groupid { get; set; }
        public long? dba_lob { get; set; }
        public string dbl_command { get; set; }
    }
    public class sso_dba_text_log
    {
        /// <summary>
        /// Has every sso_dba_log property except dbl_id, which dtl_id replaces, plus dtl_image_id,
        /// dbl_Time and dtl_Application_Name, so a mapping from sso_dba_log can copy the shared
        /// names one to one.
        /// </summary>
        public long dtl_id { get; set; }
        public long ssl_log_id { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 on a new instance and 0 cannot be told apart from unset.
        /// </summary>
        public long dtl_image_id { get; set; }
        public string dbl_command { get; set; }
        public string dbl_command_response { get; set; }
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
        public long? dba_is_critical { get; set; }
        public string dba_user_id { get; set; }
        public string dba_user_display_name { get; set; }
        public string dba_ipaddress_desktop { get; set; }
        public string dba_servicetype { get; set; }
        public long? dba_servicetype_id { get; set; }
        public string dba_service_ipaddress { get; set; }
        public string dba_service_username { get; set; }
        public string dba_db_instance { get; set; }
        public long? dba_user_groupid { get; set; }
        public long? dba_lob { get; set; }
        public long? dba_log_no { get; set; }
        public long? sso_seq_no { get; set; }
        public string ss_server_host { get; set; }
        public string ssl_connection_type { get; set; }
        public string usr_group_name { get; set; }
        public string srv_group_name { get; set; }
        public long? ss_service_id { get; set; }
        public string dba_utc_last_logged_in { get; set; }
        public string dba_utc_last_logged_out { get; set; }
        public string dba_utc_region { get; set; }
        public string dbl_Time { get; set; }
        public string dtl_Application_Name { get; set; }
    }
    public class sso_execheck
    {
        public long id { get; set; }
        public string sessionid { get; set; }
        /// <summary>
        /// A long?, so a test such as allow == 1 is false both when it is null and when it holds
        /// any other number.
        /// </summary>
        public long? allow { get; set; }
    }
    public class sso_hsm_config
    {
        public long ID { get; set; }
        public string HSMDeviceName { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Port and SlotNo are strings and must be parsed before numeric use.
        /// </summary>
        public string Port { get; set; }
        public string KeyLabel { get; set; }
        public string SlotNo { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// IsActive, IsUse and PreviousActiveDevice are independent long? values; this class sets
        /// no rule that only one instance be active.
        /// </summary>
        public long? IsActive { get; set; }
        public long? IsUse { get; set; }
        public long? PreviousActiveDevice { get; set; }
        public string CreatedOn { get; set; }
        public string ModifiedOn { get; set; }
        public string devicetype { get; set; }
    }
    public class sso_lobs
    {
        public long sls_id { get; set; }
        public string sls_name { get; set; }
        public string sls_description { get; set; }
        public string sls_address1 { get; set; }
        public string sls_address2 { get; set; }
        public string sls_logo { get; set; }
        public string sls_report_header { get; set; }
        /// <summary>
        /// Text, so an expiry check must parse it before comparing with a date.
        /// </summary>
        public string sls_valid_until { get; set; }
        public string sls_created_by { get; set; }
        public string sls_created_on { get; set; }
        public string sls_modified_by { get; set; }
        public string sls_modified_on { get; set; }
        public long? sls_isactive { get; set; }
        public long? sls_issso_lob { get; set; }
    }
    public class sso_lobs_services
    {
        public long lsg_id { get; set; }
        /// <summary>
        /// lsg_sls_id and lsg_ss_service_id are non-nullable, so a new instance holds 0 in both.
        /// </summary>
        public long lsg_sls_id { get; set; }
        public long lsg_ss_service_id { get; set; }
        public string lsg_valid_until { get; set; }
        public long? lsg_sas_id { get; set; }
        public string lsg_created_by { get; set; }
        public string lsg_created_on { get; set; }
        public string lsg_modified_by { get; set; }
        public string lsg_modified_on { get; set; }
        /// <summary>
        /// The lsgr_ fields repeat names and host details as plain strings, and nothing here keeps
        /// them equal to values stored under the ids above.
        /// </summary>
        public string lsgr_sls_name { get; set; }
        public string lsgr_ss_server_ip { get; set; }
        public string lsgr_ss_server_host { get; set; }
        public string lsgr_ss_username { get; set; }
        public string lsgr_ss_domain_name { get; set; }
        public string lsgr_lsg_ss_valid_until { get; set; }
        public string lsgr_ss_created_by { get; set; }
        public string lsgr_ss_created_on { get; set; }
        public string lsgr_ss_instance { get; set; }
        public string lsgr_tbv_description { get; set; }
    }
    public class sso_lobs_vpn_details
    {
        public long lvs_id { get; set; }
        /// <summary>
        /// Both ids are long? and link rows by value only; assignment and change are recorded as
        /// name and time strings.
        /// </summary>
        public long? lvs_sls_id { get; set; }
        public long? lvs_avd_id { get; set; }
        public string lvs_assigned_by { get; set; }
        public string lvs_assigned_on { get; set; }
        public string lvs_modified_by { get; set; }
        public string lvs_modified_on { get; set; }
    }
    public class sso_nattedip_details
    {
        public long ntp_id { get; set; }
        public string ntp_sellerix_pam_public_url { get; set; }
        public string ntp_applicatioin_configuration_public_url { get; set; }
        public string ntp_created_on { get; set; }
        public string ntp_created_by_user_name { get; set; }
        public string ntp_modified_on { get; set; }
        public string ntp_modified_by_user_name { get; set; }
        public string ntp_reference_app_id { get; set; }
        /// <summary>
        /// ntp_is_active and ntp_is_deleted are separate long? values, and this class does not stop
        /// both being set at once.
        /// </summary>
        public long? ntp_is_active { get; set; }
        public long? ntp_is_deleted { get; set; }
    }
    public class sso_outside_arcos_access_action
    {
        public long soa_id { get; set; }
        public string soa_action { get; set; }
        /// <summary>
        /// Non-nullable, unlike most flags in these classes, so it reads 0 on a new instance
        /// instead of null.
        /// </summary>
        public long soa_is_active { get; set; }
    }
    public class sso_pamappsettings
    {
        public long ID { get; set; }
        public string ApplicationName { get; set; }
        public string URL { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Port is a long? while Port1 and Port2 are strings, so code reading all three needs two
        /// kinds of handling.
        /// </summary>
        public long? Port { get; set; }
        public long? ISActive { get; set; }
        /// <summary>
        /// EffectiveDate and ExpiryDate are text, so a validity check must parse both.
        /// </summary>
        public string EffectiveDate { get; set; }
        public string ExpiryDate { get; set; }
        public string CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string IPaddress { get; set; }
        public string Port1 { get; set; }
        public string Port2 { get; set; }
        public long? IsSSL { get; set; }
        public string AppCode { get; set; }
    }
    public class sso_profile_details_accesscontrol
    {
        public long pda_id { get; set; }
        public long? pda_profile_id { get; set; }
        /// <summary>
        /// The pda_fw_ and pda_psr_ settings share one row, each group beside its own long? flag,
        /// pda_isfilewatch or pda_ispsr.
        /// </summary>
        public long? pda_isfilewatch { get; set; }
        public long? pda_ispsr { get; set; }
        public string pda_fw_path { get; set; }
        public string pda_fw_exten { get; set; }
        public long? pda_fw_subfolder { get; set; }
        public string pda_psr_mouskeys { get; set; }
        public string pda_psr_keyboardkeys { get; set; }
        public string pda_psr_application { get; set; }
        public long? pda_psr_isalphanumeric { get; set; }
        public string pda_created_by { get; set; }
        public string pda_created_TEXT { get; set; }
        public string pda_modified_by { get; set; }
        public string pda_modified_TEXT { get; set; }
        /// <summary>
        /// Lacks the pda_ prefix but belongs to the same row as the other fields.
        /// </summary>
        public long? IsActive { get; set; }
        public long? pda_psr_enablevisuallog { get; set; }
        public long? pda_psr_visuallogtime { get; set; }
    }
    public class sso_profile_master_accesscontrol
    {
        public long pma_profile_id { get; set; }
        public string pma_profile_name { get; set; }
        /// <summary>
        /// pma_sls_id and pma_servicetype_id are nullable, so a profile can be stored without
        /// either.
        /// </summary>
        public long? pma_sls_id { get; set; }
        public string pma_profile_description { get; set; }
        public long? pma_servicetype_id { get; set; }
        public string pma_created_by { get; set; }
        public string pma_created_TEXT { get; set; }
        public string pma_modified_by { get; set; }
        public string pma_modified_TEXT { get; set; }
    }
    public class sso_rdps_file_settings
    {
        public long rfts_id { get; set; }
        public long rfts_user_id { get; set; }
        /// <summary>
        /// One string, so if it holds several extensions the reader must split them; the switch
        /// beside it is a long?, while rfts_user_id is non-nullable.
        /// </summary>
        public string rfts_file_extension { get; set; }
        public long? rfts_is_filetransfer_enable { get; set; }
        public string rfts_freefield1 { get; set; }
        public string rfts_freefield2 { get; set; }
        public string rfts_freefield3 { get; set; }
        public string rfts_freefield4 { get; set; }
        public string rfts_created_by { get; set; }
        public string rfts_created_on { get; set; }
        public string rfts_modified_by { get; set; }
        public string rfts_modified_on { get; set; }
    }
    public class sso_server_profile_accesscontrol
    {
        public long spa_id { get; set; }
        /// <summary>
        /// spa_profiletype is text while spa_profile_id is a long?.
        /// </summary>
        public string spa_profiletype { get; set; }
        public long? spa_profile_id { get; set; }
        /// <summary>
        /// A server is described by three independent strings, IP, host name and domain, any of
        /// which may be null.
        /// </summary>
        public string spa_server_ip { get; set; }
        public string spa_hostname { get; set; }
        public string spa_domain { get; set; }
        public string spa_created_by { get; set; }
        public string spa_created_TEXT { get; set; }
        public string spa_modified_by { get; set; }
        public string spa_modified_TEXT { get; set; }
    }
    public class sso_server_type
    {
        public long sst_id { get; set; }
        public string sst_tag_name { get; set; }
        /// <summary>
        /// A string with no format checked here.
        /// </summary>
        public string sst_color { get; set; }
        public string sst_free_field1 { get; set; }
        public string sst_free_field2 { get; set; }
        public string sst_free_field3 { get; set; }
        public string sst_free_field4 { get; set; }
        public string sst_free_field5 { get; set; }
        public string sst_createdon { get; set; }
        public string sst_createdby { get; set; }
        public string sst_modifiedon { get; set; }
        public string sst_modifiedby { get; set; }
    }
}
