/*
 * Holds one user-service access record as a flat set of public settable properties, with no logic,
 * checks or defaults beyond the language's own. Nearly every value is a nullable long or a string.
 * Times, dates and day lists are all strings with no format enforced here, so parsing and
 * validation fall to whoever reads them. Approver data repeats one thirteen-field shape across six
 * groups, l1 to l5 and ladh.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace APP_DAL.EFModels
{
    public class ssR_Users_Services_timebased
    {
        /// <summary>
        /// The only non-nullable property, so it always holds a number and reads as 0 when never
        /// set.
        /// </summary>
        public long ust_id { get; set; }
        /// <summary>
        /// Nullable, like every other numeric property below, so null (no value) stays distinct
        /// from 0.
        /// </summary>
        public long? ust_id_id { get; set; }
        public long? ust_service_id { get; set; }
        public long? ust_sud_id { get; set; }
        public long? ust_access_type { get; set; }
        public string ust_description { get; set; }
        /// <summary>
        /// Start and end are plain strings, so nothing here checks that either parses or that the
        /// start comes before the end.
        /// </summary>
        public string ust_access_fromtime { get; set; }
        public string ust_access_totime { get; set; }
        /// <summary>
        /// Each duration part is stored separately and nothing bounds it, so an HH of 30 is kept as
        /// given and any one part may be null while the others are set.
        /// </summary>
        public long? ust_access_duration_DD { get; set; }
        public long? ust_access_duration_HH { get; set; }
        public long? ust_access_duration_MM { get; set; }
        public long? ust_access_duration_SS { get; set; }
        /// <summary>
        /// All allowed days sit in one string whose layout is not defined here.
        /// </summary>
        public string ust_allowed_days { get; set; }
        public long? ust_rtm_id { get; set; }
        public string ust_rtm_id_others { get; set; }
        public long? ust_rrt_id { get; set; }
        public string ust_rrt_id_details { get; set; }
        public string ust_requested_on { get; set; }
        public string ust_verificationcode { get; set; }
        public string ust_uid { get; set; }
        public long? ust_sas_id { get; set; }
        public long? ust_sul_id { get; set; }
        /// <summary>
        /// The flag is a long rather than a bool, so any number can be stored. ust_is_favorite,
        /// ust_IsSessionExtended and ust_IsOffline follow the same pattern.
        /// </summary>
        public long? ust_isactive { get; set; }
        /// <summary>
        /// Original and changed values are both free strings kept beside a numeric change level.
        /// Nothing here links the level to their contents.
        /// </summary>
        public string ust_original_values { get; set; }
        public long? ust_change_level { get; set; }
        public string ust_changed_values { get; set; }
        public string ust_changed_by { get; set; }
        public string ust_changed_by_comment { get; set; }
        public string ust_changed_on { get; set; }
        public string ust_assigned_by { get; set; }
        public string ust_assigned_comment { get; set; }
        public string ust_assigned_on { get; set; }
        /// <summary>
        /// The allowed and taken session counts are independent fields, so nothing keeps taken at
        /// or below allowed.
        /// </summary>
        public long? ust_terminate_after_duration { get; set; }
        public long? ust_allow_session_extension { get; set; }
        public long? ust_session_extension_ref_ust_id { get; set; }
        public long? ust_no_of_sessions_allowed { get; set; }
        public long? ust_no_of_sessions_taken { get; set; }
        /// <summary>
        /// The configured approval level count and the current level are separate values, and
        /// nothing here keeps the current one within the configured count.
        /// </summary>
        public long? ust_wfc_id { get; set; }
        public long? ust_wfc_approval_levels { get; set; }
        public long? ust_current_wfc_approval_levels { get; set; }
        /// <summary>
        /// First of six approver groups sharing the same thirteen fields. They are id, mode, user,
        /// email, mobile, notified, notified_last, status, status_on, status_from, status_comment
        /// and status_sul_id, plus a cmdprofile_comment declared further down.
        /// </summary>
        public long? ust_approver_l1_id { get; set; }
        public long? ust_approver_l1_mode { get; set; }
        public string ust_approver_l1_user { get; set; }
        public string ust_approver_l1_email { get; set; }
        public string ust_approver_l1_mobile { get; set; }
        public long? ust_approver_l1_notified { get; set; }
        public string ust_approver_l1_notified_last { get; set; }
        public long? ust_approver_l1_status { get; set; }
        public string ust_approver_l1_status_on { get; set; }
        public string ust_approver_l1_status_from { get; set; }
        public string ust_approver_l1_status_comment { get; set; }
        public long? ust_approver_l1_status_sul_id { get; set; }
        /// <summary>
        /// Same twelve fields as l1, in the same order.
        /// </summary>
        public long? ust_approver_l2_id { get; set; }
        public long? ust_approver_l2_mode { get; set; }
        public string ust_approver_l2_user { get; set; }
        public string ust_approver_l2_email { get; set; }
        public string ust_approver_l2_mobile { get; set; }
        public long? ust_approver_l2_notified { get; set; }
        public string ust_approver_l2_notified_last { get; set; }
        public long? ust_approver_l2_status { get; set; }
        public string ust_approver_l2_status_on { get; set; }
        public string ust_approver_l2_status_from { get; set; }
        public string ust_approver_l2_status_comment { get; set; }
        public long? ust_approver_l2_status_sul_id { get; set; }
        /// <summary>
        /// Sits between the l2 and l3 groups but belongs to neither.
        /// </summary>
        public long? ust_requester_notification_status { get; set; }
        /// <summary>
        /// A second from/to pair kept apart from ust_access_fromtime and ust_access_totime, also as
        /// unchecked strings.
        /// </summary>
        public string ust_access_allowed_fromtime { get; set; }
        public string ust_access_allowed_totime { get; set; }
        public long? ust_approver_l3_id { get; set; }
        public long? ust_approver_l3_mode { get; set; }
        public string ust_approver_l3_user { get; set; }
        public string ust_approver_l3_email { get; set; }
        public string ust_approver_l3_mobile { get; set; }
        public long? ust_approver_l3_notified { get; set; }
        public string ust_approver_l3_notified_last { get; set; }
        public long? ust_approver_l3_status { get; set; }
        public string ust_approver_l3_status_on { get; set; }
        public string ust_approver_l3_status_from { get; set; }
        public string ust_approver_l3_status_comment { get; set; }
        public long? ust_approver_l3_status_sul_id { get; set; }
        public long? ust_approver_l4_id { get; set; }
        public long? ust_approver_l4_mode { get; set; }
        public string ust_approver_l4_user { get; set; }
        public string ust_approver_l4_email { get; set; }
        public string ust_approver_l4_mobile { get; set; }
        public long? ust_approver_l4_notified { get; set; }
        public string ust_approver_l4_notified_last { get; set; }
        public long? ust_approver_l4_status { get; set; }
        public string ust_approver_l4_status_on { get; set; }
        public string ust_approver_l4_status_from { get; set; }
        public string ust_approver_l4_status_comment { get; set; }
        public long? ust_approver_l4_status_sul_id { get; set; }
        public long? ust_approver_l5_id { get; set; }
        public long? ust_approver_l5_mode { get; set; }
        public string ust_approver_l5_user { get; set; }
        public string ust_approver_l5_email { get; set; }
        public string ust_approver_l5_mobile { get; set; }
        public long? ust_approver_l5_notified { get; set; }
        public string ust_approver_l5_notified_last { get; set; }
        public long? ust_approver_l5_status { get; set; }
        public string ust_approver_l5_status_on { get; set; }
        public string ust_approver_l5_status_from { get; set; }
        public string ust_approver_l5_status_comment { get; set; }
        public long? ust_approver_l5_status_sul_id { get; set; }
        /// <summary>
        /// Revoked-by is a nullable long, while ust_changed_by and ust_assigned_by are strings.
        /// </summary>
        public long? ust_revoked_by { get; set; }
        public string ust_revoked_on { get; set; }
        public string ust_revoke_reason { get; set; }
        public long? ust_command_profile { get; set; }
        /// <summary>
        /// The cmdprofile comments for l1 to l5 are declared together here rather than inside their
        /// groups.
        /// </summary>
        public string ust_approver_l1_cmdprofile_comment { get; set; }
        public string ust_approver_l2_cmdprofile_comment { get; set; }
        public string ust_approver_l3_cmdprofile_comment { get; set; }
        public string ust_approver_l4_cmdprofile_comment { get; set; }
        public string ust_approver_l5_cmdprofile_comment { get; set; }
        public long? ust_is_favorite { get; set; }
        public long? ust_is_service_expiry_alert_sent { get; set; }
        /// <summary>
        /// Repeats the thirteen-field approver shape, including its cmdprofile comment on the next
        /// group of lines.
        /// </summary>
        public long? ust_approver_ladh_id { get; set; }
        public long? ust_approver_ladh_mode { get; set; }
        public string ust_approver_ladh_user { get; set; }
        public string ust_approver_ladh_email { get; set; }
        public string ust_approver_ladh_mobile { get; set; }
        public long? ust_approver_ladh_notified { get; set; }
        public string ust_approver_ladh_notified_last { get; set; }
        public long? ust_approver_ladh_status { get; set; }
        public string ust_approver_ladh_status_on { get; set; }
        public string ust_approver_ladh_status_from { get; set; }
        public string ust_approver_ladh_status_comment { get; set; }
        public long? ust_approver_ladh_status_sul_id { get; set; }
        public string ust_approver_ladh_cmdprofile_comment { get; set; }
        /// <summary>
        /// Unlike the approver groups, this pair carries only an id and a level.
        /// </summary>
        public long? ust_approver_lfrwd_id { get; set; }
        public long? ust_approver_lfrwd_lvl { get; set; }
        public long? ust_request_modified { get; set; }
        public long? ust_sls_id { get; set; }
        /// <summary>
        /// The count and the flag are stored independently, so nothing ties a nonzero count to the
        /// flag being set.
        /// </summary>
        public long? ust_ExtendedSessionCount { get; set; }
        public long? ust_IsSessionExtended { get; set; }
        /// <summary>
        /// Parallel _source strings for the four time fields above, plus a timezone source. Nothing
        /// here converts between a value and its source.
        /// </summary>
        public string ust_access_allowed_fromtime_source { get; set; }
        public string ust_access_allowed_totime_source { get; set; }
        public string ust_access_fromtime_source { get; set; }
        public string ust_access_totime_source { get; set; }
        public string ust_timezone_source { get; set; }
        public long? ust_IsOffline { get; set; }
    }
}
