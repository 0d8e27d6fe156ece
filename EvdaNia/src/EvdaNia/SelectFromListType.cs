/*
 * Numbers list sources from 0 to 14, each member matching by number a table name in the comment
 * above the enum. That comment stops at 13, so ServiceConfigParameter has no table listed.
 */
namespace EvdaNia
{
    //0-none
    //1-tbl_Group_unassigned_admingroup_members
    //2-tbl_ServiceGroups_unassigned_services_members
    //3-tbl_UserGroup_unassigned_users_member
    //4-tbl_LOB_unassigned_users_member
    //5-tbl_LOB_unassigned_services_member
    //6-tbl_LOB_unassigned_servicegroup_member
    //7-tbl_LOB_unassigned_usergroup_member
    //8-tbl_LOB_users_shared
    //9-tbl_Mac_Ip_Filter_last_10_days_login
    //10-tbl_Mac_Ip_Filter_last_10_days_login_By_UserName
    //11-tbl_User_Service_pending_approval_request
    //12-tbl_LOB_unassigned_users_member_By_Service
    //13-tbl_DesktopUserOnboarding_NewlyDiscoveredDevices

    public enum SelectFromListType :int
    {
        None = 0,
        GroupAdminGroups = 1,
        ServiceNotInGroups = 2,
        UsersNotInGroups = 3,
        UsersNotInLOB = 4,
        ServicesNotInLOB = 5,
        ServiceGroupsNotInLOB = 6,
        UserGroupsNotInLOB = 7,
        UsersInLOB_SharedUsers = 8,
        MACIPFilterLast10DaysLogin = 9,
        MACIPFilterLast10DaysLoginForUser = 10,
        UserServicePendingRequests = 11,
        /// <summary>
        /// Differs from UsersNotInLOB (4) by one letter; in the table, 12 is the by-service
        /// variant.
        /// </summary>
        UserNotInLOB = 12,
        NewlyDiscoveredDevices = 13,
        ServiceConfigParameter =14

    }
}
