/*
 * Declares the entity classes that Entity Framework Core maps to tables for services and their
 * parameters, commands, processes and logs, users and their access rules and preferences, lookup
 * values, image data, and assignments of users to services and groups. Each class holds only
 * public auto-properties, with no behaviour, keys, attributes or navigation properties. Any key or
 * table mapping must therefore come from configuration outside these classes, and rows relate only
 * through id columns that queries compare. Dates are held as strings and flags as long or long?
 * values, so readers parse and interpret them.
 */
using Microsoft.EntityFrameworkCore;

namespace APP_DAL.EFModels
{
    #region ssO_ Models

    /// <summary>
    /// Properties carry no validation, so whatever a caller assigns is what the context saves.
    /// Non-nullable long properties start at 0 on a new instance, and reading a database null into
    /// them fails, while the long? ones can hold null.
    /// </summary>
    public class sso_services
    {
        /// <summary>
        /// EF Core's key convention looks for a property named Id or the class name followed by Id.
        /// ss_service_id matches neither, so the key has to be configured outside this class.
        /// </summary>
        public long ss_service_id { get; set; }
        public long ss_service_type_id { get; set; }

        public string ss_username { get; set; }

        public string ss_password { get; set; }

        public string ss_domain_name { get; set; }

        public string ss_instance { get; set; }

        /// <summary>
        /// The port is text here, unlike the long? ports in sso_service_log_realtime, so numeric
        /// comparisons need a parse first. An empty or non-numeric string is not rejected by this
        /// class.
        /// </summary>
        public string ss_port { get; set; }
        /// <summary>
        /// Timestamps are strings, so sorting or comparing them uses text order. For example,
        /// "9:00" sorts after "10:00" unless every value is written in one fixed, zero-padded
        /// format.
        /// </summary>
        public string ss_last_logged_in { get; set; }

        public string ss_server_host { get; set; }

        public string ss_server_ip { get; set; }

        public string ss_last_logged_out { get; set; }

        public string ss_created_by { get; set; }

        public string ss_created_on { get; set; }

        public string ss_modified_by { get; set; }

        public string ss_modified_on { get; set; }

        public string ss_valid_until { get; set; }
        /// <summary>
        /// The long? flags here keep a missing value (null) apart from 0. Readers must handle null,
        /// for instance with GetValueOrDefault(), which turns null into 0.
        /// </summary>
        public long? ss_RDP_options { get; set; }

        public long? ss_is_user_lock_to_console { get; set; }
        public long? ss_use_service_id { get; set; }
        public string ss_field_1 { get; set; }

        public string ss_field_2 { get; set; }

        public string ss_field_3 { get; set; }

        public string ss_field_4 { get; set; }
        public long? ss_is_named_service { get; set; }
        public long? ss_is_vault_service { get; set; }
        /// <summary>
        /// Unlike the text ss_port, this is a required long. A new object saves 0 here unless it is
        /// set, and a row with null in this column cannot be read into it.
        /// </summary>
        public long ss_dynamic_port { get; set; }
        public string ss_version_info { get; set; }

        public string ss_distributor { get; set; }

        public string ss_OS_description { get; set; }

        public string ss_OS_release { get; set; }

        public string ss_codename { get; set; }

        public string ss_uname_response { get; set; }

        public string ss_user_displayname { get; set; }

        public string ss_user_description { get; set; }

        /// <summary>
        /// This is a required numeric flag, like ss_is_imagebased_sso below, so an unset value
        /// saves as 0 rather than null.
        /// </summary>
        public long ss_iskey_enabled { get; set; }

        public long ss_is_imagebased_sso { get; set; }

        public long? ss_image_id { get; set; }

        public long? ss_self_status { get; set; }
        public string ss_self_date { get; set; }

        public long? ss_autoheal_status { get; set; }

        public string ss_autheal_date { get; set; }

        public long ss_PingResponse { get; set; }

        public string ss_ReconcileTimeStamp { get; set; }

        public string ss_LastError { get; set; }

        public string ss_oupath { get; set; }

        public string ss_vaultStatus { get; set; }
        public long? ss_ats_id { get; set; }
        public long ss_ReconcileStatus { get; set; }
        public long ss_ComponentId { get; set; }

        public string ss_PromptUsername { get; set; }
        public long? ss_allow_pass_req { get; set; }
        public long? ss_use_ats_only { get; set; }

        public string ss_server_types { get; set; }
        public long? ss_is_new_connector { get; set; }

        public string ss_EnvironmentType { get; set; }

        public string ss_ats_preference_path { get; set; }

        /// <summary>
        /// This has the same numeric type as ss_service_id but is nullable. No navigation property
        /// or constraint in this class checks that a non-null value matches an existing row.
        /// </summary>
        public long? ss_master_service_id { get; set; }

        public string ss_sso_appname { get; set; }

        public string ss_sso_logo { get; set; }

        public string ss_password_options { get; set; }

        public string ss_password_owner1 { get; set; }

        public string ss_password_owner2 { get; set; }

        public long? ss_preferred_ip_type { get; set; }
        /// <summary>
        /// Both address properties are free strings held side by side. Nothing here checks their
        /// format or requires either one to be filled.
        /// </summary>
        public string ss_server_ipv6 { get; set; }
        public string ss_AWS_iam_arn { get; set; }

        public string ss_AWS_Secret_Key { get; set; }

        public string ss_AWS_Access_Key { get; set; }
        public long? ss_service_grouping_enabled { get; set; }

        public string ss_AWS_Role { get; set; }

        public string ss_AWS_Role_ARN { get; set; }
    }

    /// <summary>
    /// ssp_sso_services_id is the only non-nullable column. Every other property is long? or
    /// string, so a new row needs just that id, and the rest save as null unless set.
    /// </summary>
    public class sso_services_param
    {
        public long ssp_sso_services_id { get; set; }
        public long? ssp_stv_id { get; set; }

        public long? ssp_allow_pwd_change { get; set; }

        /// <summary>
        /// The minimum and maximum ages are independent nullable values. Nothing in this class
        /// checks their order, so min 30 with max 10 is stored as given.
        /// </summary>
        public long? ssp_min_pwd_age { get; set; }
        public long? ssp_max_pwd_age { get; set; }
        public long? ssp_useglobal_pwd_policy { get; set; }
        public long? ssp_pwd_policy { get; set; }
        public string ssp_freefield1 { get; set; }

        public string ssp_freefield2 { get; set; }

        public string ssp_freefield3 { get; set; }

        public string ssp_freefield4 { get; set; }
        public string ssp_freefield5 { get; set; }
        public string ssp_freefield6 { get; set; }
        public string ssp_freefield7 { get; set; }
        public string ssp_freefield8 { get; set; }
        public string ssp_last_pwd_change_on { get; set; }
        /// <summary>
        /// The current age is a stored value, not computed from ssp_last_pwd_change_on. The two can
        /// disagree unless whoever writes the row updates both.
        /// </summary>
        public long? ssp_current_pwd_age { get; set; }
        public string ssp_created_by { get; set; }
        public string ssp_created_on { get; set; }

        public string ssp_modified_by { get; set; }

        public string ssp_modified_on { get; set; }
        public long? ssp_allow_pwd_change_OnDisconnect { get; set; }
        public long? ssp_allow_autoheal { get; set; }
        public long? ssp_allow_Reconciliation { get; set; }
    }

    /// <summary>
    /// Each row pairs nullable ids with one text value. spc_value is a string while the similar
    /// stpc_value in sso_service_type_param_config is long?, so a value moved between the two needs
    /// converting.
    /// </summary>
    public class sso_services_param_config
    {
        public long spc_id { get; set; }
        public long? spc_sso_services_id { get; set; }
        public long? spc_spm_id { get; set; }
        public string spc_value { get; set; }

        public string spc_created_by { get; set; }
        public string spc_created_on { get; set; }

        public string spc_modified_by { get; set; }

        public string spc_modified_on { get; set; }
    }

    /// <summary>
    /// sst_id is nullable, so a command row can exist without it. user_level_enabled_for_service_id
    /// is a string rather than a long, so readers must parse any ids it holds.
    /// </summary>
    public class sso_service_commands
    {
        public long ssc_id { get; set; }
        public long? sst_id { get; set; }
        public string ssh_command { get; set; }
        public string user_level_enabled_for_service_id { get; set; }
    }

    /// <summary>
    /// Only scw_id is required. The process name, title and path are independent strings, and none
    /// of them is checked against the others here.
    /// </summary>
    public class sso_service_commands_process
    {
        public long scw_id { get; set; }
        public long? scw_service_type_id { get; set; }
        public string scw_description { get; set; }
        public string scw_name { get; set; }

        public string scw_process_name { get; set; }

        public string scw_process_title { get; set; }

        public string scw_process_path { get; set; }

        public string scw_freefield1 { get; set; }

        public string scw_freefield2 { get; set; }

        public string scw_freefield3 { get; set; }

        public string scw_freefield4 { get; set; }

        public string scw_created_by { get; set; }
        public string scw_created_on { get; set; }

        public string scw_modified_by { get; set; }
        public string scw_modified_on { get; set; }
    }

    /// <summary>
    /// ssl_log_id and ssl_id are both non-nullable longs. Neither matches EF Core's key naming
    /// convention, so which one is the key is set by configuration outside this class.
    /// </summary>
    public class sso_service_log
    {
        public long ssl_log_id { get; set; }
        public long ssl_id { get; set; }
        public long ssl_service_id { get; set; }

        public string ssl_service_logged_in { get; set; }

        public string ssl_service_logged_out { get; set; }

        public string ssl_timestamped_on { get; set; }
        /// <summary>
        /// This column is a string, while ssR_Users_Services.sus_ust_id_workflow is long?, so
        /// comparing the two needs a conversion on one side.
        /// </summary>
        public string ssl_ust_id_workflow { get; set; }
        /// <summary>
        /// The logout flag is text, not a number like the flags on sso_services, so tests on it
        /// compare strings.
        /// </summary>
        public string ssl_logout_flag { get; set; }

        public string ssl_force_trminated_by { get; set; }

        public string ssl_VideoFileName { get; set; }
        public long? ssl_ats_id { get; set; }

        public string ssl_relative_path { get; set; }

        public string ssl_PromptUsername { get; set; }

        public string ssl_ServiceSessionIDRemote { get; set; }

        public string ssl_connection_type { get; set; }

        public string ssl_connection_details { get; set; }

        public string ssl_application_session_id { get; set; }
        /// <summary>
        /// Nullable, so a log row can leave the child type empty. ssl_Service_Type below is
        /// likewise long? beside many descriptive strings.
        /// </summary>
        public long? ssl_child_servicetype_id { get; set; }

        public string ssl_connector_ipaddress { get; set; }

        public string ssl_User_ID { get; set; }

        public string ssl_User_Machine_IP { get; set; }

        public string ssl_Connection { get; set; }

        public string ssl_Service_User_Name { get; set; }

        public string ssl_Service_Ref_No { get; set; }

        public string ssl_Domain_Name { get; set; }

        public string ssl_Host_Name { get; set; }

        public string ssl_Description_1 { get; set; }

        public string ssl_Description_2 { get; set; }

        public string ssl_Description_3 { get; set; }

        public string ssl_Description_4 { get; set; }

        public string ssl_Other_Details { get; set; }

        public string ssl_Service_Ref_type { get; set; }

        public string ssl_User_Display_Name { get; set; }

        public string ssl_LOB_Name { get; set; }
        public long? ssl_Service_Type { get; set; }

        public string ssl_tbv_Description { get; set; }

        public string ssl_Reference_Detail { get; set; }

        public string ssl_ust_description { get; set; }

        /// <summary>
        /// Source start and end times are strings next to a separate timezone string. Turning them
        /// into comparable instants needs all three parsed together by the reader.
        /// </summary>
        public string ssl_SessionStartTime_source { get; set; }

        public string ssl_SessionEndTime_source { get; set; }

        public string ssl_Host_Region_Timezone { get; set; }
    }

    /// <summary>
    /// slr_ssl_log_id, slr_ss_service_id and slr_ssu_id are nullable longs of the same type as
    /// ssl_log_id, ss_service_id and ssu_id elsewhere here. Nothing in this class makes them match
    /// an existing row.
    /// </summary>
    public class sso_service_log_realtime
    {
        public long slr_id { get; set; }
        public long? slr_ssl_log_id { get; set; }
        public long? slr_sul_id { get; set; }
        public long? slr_ss_service_id { get; set; }
        public long? slr_ssu_id { get; set; }
        public string slr_last_command { get; set; }
        /// <summary>
        /// This holds raw bytes, and null means no value. Turning it into text needs an encoding
        /// chosen by the reader.
        /// </summary>
        public byte[] slr_last_snapTEXT { get; set; }
        public string slr_ip_lan { get; set; }
        public string slr_ip_nat { get; set; }
        /// <summary>
        /// Both ports are long?, so 0 and null are different states a reader must tell apart.
        /// </summary>
        public long? slr_port1 { get; set; }
        public long? slr_port2 { get; set; }
        public long? slr_session_state { get; set; }
        /// <summary>
        /// These are two nullable ids next to a text message and a string date. Any or all of them
        /// can be null independently.
        /// </summary>
        public long? slr_freezed_by_sul_user_id { get; set; }
        public long? slr_freezed_by_ssu_id { get; set; }
        public string slr_freezed_message { get; set; }
        public string slr_freezed_on { get; set; }
        public string slr_freefield1 { get; set; }
        public string slr_freefield2 { get; set; }
        public string slr_freefield3 { get; set; }
        public string slr_freefield4 { get; set; }
        public string slr_freefield5 { get; set; }
        public string slr_freefield6 { get; set; }
        public string slr_freefield7 { get; set; }
        public string slr_freefield8 { get; set; }
        public string slr_started_on { get; set; }
    }

    /// <summary>
    /// The ids, sspm_is_active and sspm_created_by are required longs, while sspm_modified_by is
    /// long?. A new mapping must set its creator as a number, unlike the string created_by columns
    /// in other classes, and can leave the modifier null.
    /// </summary>
    public class sso_service_profile_mapping
    {
        public long sspm_id { get; set; }
        public long sspm_user_id { get; set; }
        public long sspm_service_id { get; set; }
        public long sspm_profile_id { get; set; }
        public long sspm_is_active { get; set; }
        public long sspm_created_by { get; set; }
        public string sspm_created_on { get; set; }
        public long? sspm_modified_by { get; set; }
        public string sspm_modified_on { get; set; }
        public string sspm_freefield1 { get; set; }
        public string sspm_freefield2 { get; set; }
        public string sspm_freefield3 { get; set; }
    }

    /// <summary>
    /// toc_id and ssl_log_id are required. The two status columns are long?, so a status that was
    /// never written reads as null, not 0.
    /// </summary>
    public class sso_service_text_log_completed
    {
        public long toc_id { get; set; }
        public long ssl_log_id { get; set; }
        public long? stlc_isOCRDone { get; set; }

        public long? stlc_isError { get; set; }
    }

    /// <summary>
    /// stpc_value is long?, unlike spc_value's string, so a type-level setting holds only whole
    /// numbers or null.
    /// </summary>
    public class sso_service_type_param_config
    {
        public long stpc_id { get; set; }
        public long? stpc_service_type_id { get; set; }
        public long? stpc_spm_id { get; set; }
        public long? stpc_value { get; set; }

        public string stpc_created_by { get; set; }

        public string stpc_created_on { get; set; }

        public string stpc_modified_by { get; set; }

        public string stpc_modified_on { get; set; }
    }

    /// <summary>
    /// Each key format has two separate string properties. Setting one does not change the other,
    /// so a writer that needs both must assign both.
    /// </summary>
    public class sso_sshkey_vault
    {
        public long ssv_id { get; set; }
        public long ssv_serviceid { get; set; }

        public string ssv_sshkey_putty { get; set; }

        public string ssv_sshkey_putty_encrypted { get; set; }

        public string ssv_sshkey_openssh { get; set; }

        public string ssv_sshkey_openssh_encrypted { get; set; }

        public string ssv_passphrase { get; set; }
        /// <summary>
        /// Nullable flag, so a row can leave it unset instead of 0. The four ssv_field_ strings
        /// below are free text.
        /// </summary>
        public long? ssv_iskey_available { get; set; }

        public string ssv_created_by { get; set; }

        public string ssv_created_on { get; set; }

        public string ssv_modified_by { get; set; }

        public string ssv_modified_on { get; set; }

        public string ssv_field_1 { get; set; }

        public string ssv_field_2 { get; set; }

        public string ssv_field_3 { get; set; }

        public string ssv_field_4 { get; set; }
    }

    /// <summary>
    /// Flag-like columns use mixed types: tbv_IsCommandProfiler is a string while tbv_isCritical
    /// and tbv_isTextLog are long?. Each must be tested with its own type.
    /// </summary>
    public class sso_table_values
    {
        public long tbv_id { get; set; }

        public string tbv_value { get; set; }

        public string tbv_second_value { get; set; }

        public string tbv_code { get; set; }

        public string tbv_description { get; set; }

        public string tbv_created_by { get; set; }

        public string tbv_created_on { get; set; }

        public string tbv_modified_by { get; set; }

        public string tbv_modified_on { get; set; }

        /// <summary>
        /// tbv_valid_until is a string, so checking expiry needs parsing it into a date first.
        /// </summary>
        public string tbv_valid_until { get; set; }

        public string tbv_targettype { get; set; }

        public string tbv_IsCommandProfiler { get; set; }
        public long? tbv_freefield1 { get; set; }
        public long? tbv_isCritical { get; set; }
        public long? tbv_isTextLog { get; set; }
    }

    /// <summary>
    /// ID matches EF Core's Id convention, which ignores case, so EF can take it as the key without
    /// extra configuration. As an integer key, it is set up by default to get its value from the
    /// database on insert.
    /// </summary>
    public class sso_UDEK
    {
        public long ID { get; set; }

        public string udek1 { get; set; }

        public string udek2 { get; set; }
        /// <summary>
        /// StartDate and EndDate are strings. Nothing here keeps EndDate after StartDate, and any
        /// range check needs both parsed.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }

    /// <summary>
    /// uia_jsonImage, uia_FileImage and uia_PwdChangeData each have a matching file-name property.
    /// Content and name are independent strings, so changing one leaves the other as it was.
    /// </summary>
    public class sso_UiautoImageMaster
    {
        public long uia_id { get; set; }
        public string uia_jsonImage { get; set; }

        public string uia_FileImage { get; set; }

        public string uia_ConfigurationData { get; set; }
        public string uia_jsonImageFileName { get; set; }
        public string uia_FileImageFileName { get; set; }
        public string uia_PwdChangeDataFileName { get; set; }
        public string uia_UploadedBy { get; set; }
        public string uia_UploadedOn { get; set; }

        public string uia_PwdChangeData { get; set; }

        /// <summary>
        /// uia_FileSource is the only numeric column after uia_id, and it is nullable.
        /// </summary>
        public long? uia_FileSource { get; set; }
    }

    /// <summary>
    /// RowId is the only required column. ServiceId, Img_Id and ServiceTypeID are all nullable, so
    /// a row can fill any mix of them.
    /// </summary>
    public class sso_UiAutoServiceImageMapping
    {
        public long RowId { get; set; }
        public long? ServiceId { get; set; }
        public long? Img_Id { get; set; }
        public long? ServiceTypeID { get; set; }
    }

    /// <summary>
    /// Audit columns here have no prefix (created_by, modified_on and so on), unlike the other
    /// classes. Only ssu_id and ssu_user_type are required.
    /// </summary>
    public class sso_users
    {
        public long ssu_id { get; set; }
        public string ssu_displayname { get; set; }
        public string ssu_username { get; set; }
        public string ssu_password { get; set; }
        public string ssu_domain { get; set; }
        public string ssu_valid_until { get; set; }
        public long ssu_user_type { get; set; }
        public string ssu_label_TEXT { get; set; }
        public string ssu_oupath { get; set; }
        /// <summary>
        /// Each of the four description slots is a long? active flag plus name and value strings.
        /// The flag is not checked against the text, so a slot can hold text while its flag is null
        /// or 0.
        /// </summary>
        public long? ssu_isactive_description1 { get; set; }
        public string ssu_description1_name { get; set; }
        public string ssu_description1_value { get; set; }
        public long? ssu_isactive_description2 { get; set; }
        public string ssu_description2_name { get; set; }
        public string ssu_description2_value { get; set; }
        public long? ssu_isactive_description3 { get; set; }
        public string ssu_description3_name { get; set; }
        public string ssu_description3_value { get; set; }
        public long? ssu_isactive_description4 { get; set; }
        public string ssu_description4_name { get; set; }
        public string ssu_description4_value { get; set; }
        public string created_by { get; set; }
        public string created_on { get; set; }
        public string modified_by { get; set; }
        public string modified_on { get; set; }
        public long? ssu_domain_id { get; set; }
        public string ssu_timezone { get; set; }
        /// <summary>
        /// ssu_IsOffline is long?, so null, 0 and other values are all distinct states, and
        /// ssu_timezone above is free text.
        /// </summary>
        public long? ssu_IsOffline { get; set; }
    }

    /// <summary>
    /// sua_lp_sun through sua_lp_sat are seven free strings. Any format in them is parsed by
    /// readers and not checked here.
    /// </summary>
    public class sso_users_accesscontrol
    {
        public long sua_id { get; set; }
        public long? sua_user_id { get; set; }
        public long? sua_is_devoid_security { get; set; }
        public long? sua_disable_logon { get; set; }
        public long? sua_enable_lp { get; set; }
        public long? sua_enable_epba { get; set; }
        public string sua_lp_sun { get; set; }
        public string sua_lp_mon { get; set; }
        public string sua_lp_tue { get; set; }
        public string sua_lp_wed { get; set; }
        public string sua_lp_thu { get; set; }
        public string sua_lp_fri { get; set; }
        public string sua_lp_sat { get; set; }
        /// <summary>
        /// The global switch and the lockout value are separate long? columns. Which one applies is
        /// left to the code that reads them.
        /// </summary>
        public long? sua_session_locakout_isglobal { get; set; }
        public long? sua_session_lockout { get; set; }
        public string sua_freefield1 { get; set; }

        public string sua_freefield2 { get; set; }

        public string sua_freefield3 { get; set; }

        public string sua_freefield4 { get; set; }
        public string sua_created_by { get; set; }

        public string sua_created_on { get; set; }

        public string sua_modified_by { get; set; }

        public string sua_modified_on { get; set; }
        public long? sua_restrictclipboard_through_agw { get; set; }
    }

    /// <summary>
    /// sup_spm_id has the same type as sso_users_preference_master.spm_id, and both link ids are
    /// nullable. The stored value is a string, so numeric settings must be parsed by the reader.
    /// </summary>
    public class sso_users_preference
    {
        public long sup_id { get; set; }
        public long? sup_ssu_id { get; set; }
        public long? sup_spm_id { get; set; }

        public string sup_description { get; set; }

        public string sup_updated_on { get; set; }
        public long? sup_sul_id { get; set; }
    }

    public class sso_users_preference_master
    {
        public long spm_id { get; set; }
        public string spm_description { get; set; }
        /// <summary>
        /// spm_default is a string, the same type as sup_description, so a default can be copied
        /// into a user row without conversion.
        /// </summary>
        public string spm_default { get; set; }
        public long? spm_can_configure { get; set; }
        public long? spm_service_type_id { get; set; }
    }

    /// <summary>
    /// All three ids are required longs. A new row saves 0 in any id left unset rather than null.
    /// </summary>
    public class sso_users_services_timebased_command
    {
        public long stc_id { get; set; }
        public long stc_ust_id { get; set; }
        public long stc_ssc_id { get; set; }

        public string stc_created_by { get; set; }

        public string stc_created_on { get; set; }

        public string stc_modified_by { get; set; }

        public string stc_modified_on { get; set; }
    }

    public class sso_user_activity_log
    {
        public long al_id { get; set; }
        public long? sessionid { get; set; }

        public string al_type { get; set; }

        public string ActionPerformed { get; set; }

        public string PsrMouseKeys { get; set; }

        public string PsrKeyboardKeys { get; set; }

        public string PsrApplication_name { get; set; }

        public string PsrActivity_Details { get; set; }

        public string PsrActivity_Timestamp { get; set; }

        public string PsrActivity_Image { get; set; }

        public string PsrBatchID { get; set; }
        /// <summary>
        /// PsrBatchID is text while PsrBatchRowID and PsrProcessId are long?, so these three are
        /// compared with different types.
        /// </summary>
        public long? PsrBatchRowID { get; set; }
        public long? PsrProcessId { get; set; }

        public string PsrUser { get; set; }

        public string FwFileName { get; set; }

        public string FwFilePath { get; set; }

        public string FwOldFileName { get; set; }

        public string ServerIPAddress { get; set; }

        public string DomainName { get; set; }

        public string ServerAccessDateTime { get; set; }

        public string ClientHostName { get; set; }

        public string ClientIPAddress { get; set; }

        public string ClientUserName { get; set; }
        /// <summary>
        /// IsEmailSent is nullable, so a reader must decide how to treat null separately from 0.
        /// </summary>
        public long? IsEmailSent { get; set; }

        public string FreeField1 { get; set; }

        public string FreeField2 { get; set; }

        public string FreeField3 { get; set; }

        public string FreeField4 { get; set; }

        public string FreeField5 { get; set; }
        public long? Userid { get; set; }

        public string InsertedDate { get; set; }
        public long? imagecounter { get; set; }
    }

    /// <summary>
    /// sud_user_id is the only required value. sud_granted_user_ids is one string, so several ids
    /// stored there share a field and must be split by readers.
    /// </summary>
    public class sso_user_details
    {
        public long sud_user_id { get; set; }
        public long? sud_Ugroup_id { get; set; }

        public string sud_created_by { get; set; }

        public string sud_created_on { get; set; }

        public string sud_modified_by { get; set; }

        public string sud_modified_on { get; set; }

        public string sud_granted_user_ids { get; set; }

        public string sud_pwdchg_on { get; set; }

        public string sud_granted_by { get; set; }

        public string sud_granted_on { get; set; }
        public long? sud_pwd_chg_level { get; set; }

        public string sud_last_logged_in { get; set; }

        public string sud_last_logged_out { get; set; }

        public string sud_ticketing_user_id { get; set; }

        public string sud_ats_pin_number { get; set; }

        public string agwplus_multi_password { get; set; }
    }

    public class sso_user_log
    {
        public long sul_id { get; set; }
        public long sul_user_id { get; set; }

        public string sul_ipaddress { get; set; }

        public string sul_active_from { get; set; }

        public string sul_active_till { get; set; }

        public string sul_timestamped_on { get; set; }

        public string sul_logout_flag { get; set; }

        public string sul_UserName { get; set; }

        public string sul_User_Display_Name { get; set; }

        public string sul_User_Type { get; set; }
        /// <summary>
        /// sul_User_Type holds text and sul_User_Type_ID a nullable number side by side. Nothing
        /// here keeps the two in step.
        /// </summary>
        public long? sul_User_Type_ID { get; set; }

        public string sul_sessionstarttime_source { get; set; }

        public string sul_sessionendtime_source { get; set; }

        public string sul_host_region_timezone { get; set; }

        public string sul_sessionfor { get; set; }

        public string sul_connectiontype { get; set; }
    }

    /// <summary>
    /// All four ids are required longs. sus_service_id, sus_sud_id and ssc_id share names and the
    /// long type with columns in ssR_Users_Services and sso_service_commands.
    /// </summary>
    public class sso_user_restricted_commands
    {
        public long surc_id { get; set; }
        public long sus_service_id { get; set; }
        public long sus_sud_id { get; set; }
        public long ssc_id { get; set; }

        public string surc_restrcited_by { get; set; }

        public string surc_restrcited_on { get; set; }

        public string surc_restriction_type { get; set; }
    }

    /// <summary>
    /// Unlike sso_user_restricted_commands, every id except rpp_id is nullable here.
    /// </summary>
    public class sso_user_restricted_processes_profile
    {
        public long rpp_id { get; set; }
        public long? rpp_service_id { get; set; }
        public long? rpp_sud_id { get; set; }
        public long? rpp_scp_profile_id { get; set; }

        public string rpp_restrcited_by { get; set; }

        public string rpp_restrcited_on { get; set; }
    }

    /// <summary>
    /// All four ids are required. The restriction type is a free string, and nothing in this class
    /// checks it.
    /// </summary>
    public class ssR_restrict_profile_commands
    {
        public long srp_id { get; set; }
        public long srp_profile_id { get; set; }
        public long srp_command_id { get; set; }
        public long srp_service_type_id { get; set; }

        public string srp_restriction_type { get; set; }
    }

    /// <summary>
    /// There is no single id column, and ugu_group_id and ugu_user_id are both required. EF Core
    /// cannot infer a composite key from names, so the key must be configured outside this class.
    /// </summary>
    public class ssR_Ugroup_users
    {
        public long ugu_group_id { get; set; }
        public long ugu_user_id { get; set; }

        public string ugu_assigned_by { get; set; }

        public string ugu_assigned_on { get; set; }

        /// <summary>
        /// Display name, user name and group name are stored here as plain strings. Changing a user
        /// or group elsewhere does not update them through this type.
        /// </summary>
        public string ugu_displayname { get; set; }

        public string ugu_username { get; set; }

        public string ugu_groupname { get; set; }
        public long ugu_sls_id { get; set; }
    }

    /// <summary>
    /// As in ssR_Ugroup_users, no single id column exists. sus_service_id and sus_sud_id are
    /// required longs, so any key over them must be configured outside this class.
    /// </summary>
    public class ssR_Users_Services
    {
        public long sus_service_id { get; set; }
        public long sus_sud_id { get; set; }
        public long sus_virtual_flag { get; set; }

        public string sus_assigned_by { get; set; }

        public string sus_assigned_on { get; set; }
        public long? sus_ust_id_workflow { get; set; }
        /// <summary>
        /// sus_is_favorite and sus_ust_id_workflow are nullable, while sus_virtual_flag is required
        /// and saves 0 unless set.
        /// </summary>
        public long? sus_is_favorite { get; set; }
    }

    #endregion ssO_ Models
}
