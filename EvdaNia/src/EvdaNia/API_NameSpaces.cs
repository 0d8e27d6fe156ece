/*
 * Declares int-backed enumerations for object kinds, onboarding kinds, operation kinds, ticket
 * actions and workflow kinds. Several names share one value: Modify_Service_Type and
 * Enable_Disable_Service_Type are both 60, Servers through ServiceGroupToUserGroup reuse 3 to 7,
 * and Updated equals Modified. A stored or cast number therefore compares equal to every name that
 * holds it. Two such names cannot both be case labels in one switch, because they count as the
 * same constant.
 */
namespace EvdaNia
{
    /// <summary>
    /// Every value is given explicitly and most run upward from 1, so a number read back maps to
    /// the member with that number. Casting a number with no member gives a value whose ToString is
    /// just the digits.
    /// </summary>
    public enum ARCOSObjectTypes : int
    {
        Groups = 1,
        Users = 2,
        Services = 3,
        User_Group = 4,
        Service_Group = 5,
        User_Service=6,
        UserGroup_ServiceGroup = 7,
        User_Service_RestrictCommand = 8,
        User_Privileges =9,
        LOB_Profile=10,
        LOB_Profile_Users=11,
        LOB_Profile_Service=12,
        LOB_Profile_ServiceGroup=13,
        LOB_Profile_UserGroup=14,
        Service_Windows_Services=15,
        Service_Windows_DCOM=16,
        Service_Windows_Task=17,
        Service_Depends_Password_Change=18,
        Command_Profiler=19,
        User_Security_Setting=20,
        DEFCONF_Application_Configuration=21,
        DEFCONF_User_Account_Policy=22,
        DEFCONF_Domain_Configuration=23,
        DEFCONF_Server_Reference_Call_Log=24,
        DEFCONF_Log_Manager_Service=25,
        DEFCONF_VPN_Configuration=26,
        DEFCONF_Service_Reference_Template=27,
        Password_Policy_Editor = 28,
        DEFCONF_HardwareToken_Radius = 29,
        DEFCONF_PasswordDictionary = 30,
        DEFCONF_SMTP_Configuration = 31,
        DEFCONF_MessageBoard = 32,
        DEFCONF_DualFactor = 33,
        DEFCONF_SMS_Gateway = 34,
        DEFCONF_Server_Monitoring = 35,
        DEFCONF_Password_Change_Defaults= 36,
        DEFCONF_User_Door_Access = 37,
        DEFCONF_Voice_Biometric = 38,
        DEFCONF_StagingLog_Server = 39,
        DEFCONF_Web_API = 40,
        DEFCONF_Network_Segment = 41,
        DEFCONF_Service_Reference_Template_LOB = 42,
        ADVCD_Service_Classification =43,
        ADVCD_Service_Critical_Commands = 44,
        ADVCD_Alert_Notification = 45,
        ADVCD_ARCOS_Server_Master = 46,
        ADVCD_ARCOS_Workflow_Approval_Matrix = 47,
        ADVCD_Scheduler_Master = 48,
        ADVCD_Schedule_Report = 49,
        ADVCD_User_Request_Approval_Overriding_Workflow = 50,
        Service_Parameters = 51,
        DEFCONF_Global_Configuration = 52,
        ADVCD_Schedule_Password_Envelope = 53,
        ADVCD_Reconiliation_Schedule = 54,
        SLA_Configuration = 55,
        Service_Parameters_Configuration = 56,
        Approver_Delegation = 57,
        Privileged_Account_Password_Change = 58,
        User_Service_Onboarding_Configuration = 59,
        Enable_Disable_Service_Type = 60,
        /// <summary>
        /// Equal to Enable_Disable_Service_Type, so Enum.Parse of either name yields 60, and
        /// ToString on 60 may return either name.
        /// </summary>
        Modify_Service_Type = 60,
        DEFCONF_AROCS_Server_Configuration = 61,
        Desktop_User_Onboarding_Configuration = 62,
        Device_Onboarding_Configuration = 63,
        DEFCONF_LOB_Wise_Global_Configuration = 64,
        Server_Access_Outside_ARCONPAM = 65,
        DEFCONF_GenServiceConf = 66,
        PEDM_Profile=67,
        PSR_Profile=68,
        PEDM_Application=69,
        PEDM_Assign_Profile=70,
        DEFCONF_Service_Reference_Predefined_Template = 71,
        CCC_CustomCommand = 72,
        DEFCONF_LOBStagingLog_Server = 73,
        LOBProfile_PasswordPolicy = 74,
        HSM_INTEGRATION = 75,
        /// <summary>
        /// No member holds 76, so the sequence jumps from 75 to 77 here.
        /// </summary>
        LOBProfile_VPNServerDetails = 77,
        LOBProfile_Configuration = 78,
        LOBProfile_CommandProfile = 79,
        DEFCONF_APIServiceMapping = 80,
        Windows_Services_Profiler = 81,
        Privileged_User_Discovery_Scheduler = 82,
        /// <summary>
        /// Values 83 to 87 have no member; numbering resumes at 88.
        /// </summary>
        VideoLog = 88,
        User_Service_AutoRevoked = 89,
        /// <summary>
        /// Workflow object kinds; the numbers are the ones the workflow code notes beside each use,
        /// so they share 3 to 7 with the members above and ToString on those may give either name.
        /// </summary>
        Servers = 3,
        UserToServices = 4,
        ServiceToServiceGroup = 5,
        ServiceGroupToService = 6,
        ServiceGroupToUserGroup = 7
    }

    /// <summary>
    /// Onboarding kinds are numbered 1 to 3, so zero, the default of an unset field, matches none
    /// of them.
    /// </summary>
    public enum ARCOSOnBoardingType :int
    {
        Privileged_User_On_Boarding=1,
        Desktop_User_On_Boarding=2,
        Device_On_Boarding=3
    }
    
    /// <summary>
    /// Viewed is 9 and View is 13, so these are distinct values, and a check for one does not catch
    /// the other.
    /// </summary>
    public enum ARCOSOperationTypes :int
    {
        Created=1,
        Modified=2,
        /// <summary>
        /// The workflow code's name for Modified.
        /// </summary>
        Updated = 2,
        Deleted=3,
        Assigned=4,
        Revoked=5,
        CheckerApproved=6,
        CheckerNotApproved=7,
        Accessed=8,
        Viewed=9,
        Shared=10,
        UnShared=11,
        UserBulkUpload = 12,
        View=13
        
    }

    /// <summary>
    /// Here none is 0, so a field left at its default reads as none. The values run without gaps
    /// from 0 to 10.
    /// </summary>
    public enum ARCOSTicketActionType :int
    {
        none =0,
        approved = 1,
        executed = 2,
        approved_notexecuted=3,
        to_be_approved=4,
        all=5,
        rejected=6,
        approval_log=7,
        validate_ticket=8,
        pending_tickets=9,
        all_withcolumns=10

    }
    /// <summary>
    /// Workflow kinds run from 1 to 3; as with onboarding, zero has no member.
    /// </summary>
    public enum ARCOSWorkFlowType :int
    {
        ARCOS_Workfow_Approval_Matrix=1,
        User_Request_Approval_Overriding_Matrix=2,
        CWA = 3
    }

    

}
