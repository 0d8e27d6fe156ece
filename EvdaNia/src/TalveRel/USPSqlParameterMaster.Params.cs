using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
    // Slot names of the GetSqlParameter_usp_* arrays that callers fill by name instead of by
    // number: each member's value is its index in the array its builder returns.

    /// <summary>GetSqlParameter_usp_CreateUpdateServerInstance (30 slots).</summary>
    public enum usp_CreateUpdateServerInstanceParams
    {
        ActionType = 0, ID = 1, ServiceType_ID = 2, ServiceUserName = 3, ServicePassword = 4, ServiceHost = 5,
        ServiceIP = 6, validUntil = 7, CreatedBy = 8, Domain = 9, InstanceName = 10, Port = 11, ConsoleInRDP = 12,
        LockUserToAnConsole = 13, UseServerID = 14, Field1 = 15, Field2 = 16, Field3 = 17, Field4 = 18, IsActive = 19,
        LOBID = 20, NamedService = 21, IsVaultService = 22, DynamicPort = 23, ServiceUserDisplayName = 24,
        ServiceUserDescription = 25, IsKeyEnabled = 26, IsRoboticProcess = 27, AllowXwdReq = 28, ServiceTypeString = 29
    }

    /// <summary>GetSqlParameter_usp_GetORSetProcessCommands (16 slots).</summary>
    public enum usp_GetORSetProcessCommandsParams
    {
        ActionType = 0, ID = 1, ServiceID = 2, Description = 3, Command = 4, ProcessName = 5, ProcessTitle = 6,
        ProcessPath = 7, FreeField1 = 8, FreeField2 = 9, FreeField3 = 10, FreeField4 = 11, CreatedBy = 12,
        ProfileID = 13, Output = 14, LOBID = 15
    }

    /// <summary>GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfile (9 slots).</summary>
    public enum usp_CreateORUpdateRestrictedCommandProfileParams
    {
        ActionType = 0, ProfileID = 1, ProfileName = 2, ProfileIsProcess = 3, ProfileType = 4, IsActive = 5,
        CreatedBy = 6, Output = 7, LOBID = 8
    }

    /// <summary>GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfileTimeBased (15 slots).</summary>
    public enum usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam
    {
        ActionType = 0, ProfileID = 1, ProfileName = 2, ProfileIsProcess = 3, ProfileType = 4, IsActive = 5,
        CreatedBy = 6, RestrictFromDate = 7, RestrictToDate = 8, RestrictFromTime = 9, RestrictToTime = 10,
        RestrictionType = 11, SchedulerID = 12, SchedulerName = 13, LOBID = 14
    }

    /// <summary>GetSqlParameter_usp_GetServerGroupInOrNotInUserGroup (4 slots).</summary>
    public enum usp_GetServerGroupInOrNotInUserGroupParams { GroupID = 0, LookInGroup = 1, Output = 2, LOBID = 3 }

    /// <summary>GetSqlParameter_usp_GetServerGroupInOrNotInUserGroupWithAll (4 slots).</summary>
    public enum usp_GetServerGroupInOrNotInUserGroupWithAllParams { GroupID = 0, LookInGroup = 1, Output = 2, LOBID = 3 }

    /// <summary>GetSqlParameter_usp_GetServersInOrNotInGroup (3 slots).</summary>
    public enum usp_GetServersInOrNotInGroupParams { GroupID = 0, InGroup = 1, LOBID = 2 }

    /// <summary>GetSqlParameter_usp_GetUsersAssignedORNonAssignedServicesWRTUGroup (4 slots).</summary>
    public enum usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams { UserID = 0, UGroupID = 1, Assigned = 2, LOBID = 3 }

    public static class ERPTools
    {
        /// <summary>GetSqlParameter_usp_GetORSetSchedulerReconConfig (16 slots).</summary>
        public enum usp_GetORSetSchedulerReconConfig
        {
            pActionType = 0, pID = 1, pLOBID = 2, pServiceGroupIds = 3, pProtocolIds = 4, pDescription = 5,
            pSchedulerID = 6, pScheduleType = 7, pIsActive = 8, pEmailToID = 9, pEmailSubject = 10, pEmailBody = 11,
            pLastDateTime = 12, pLastOperationBy = 13, pOutput = 14, pLOBIDSelected = 15
        }
    }

    public partial class USPSqlParameterMaster
    {
        public static class usp_GetORSetSLAConfig
        {
            /// <summary>GetSqlParameter_usp_GetORSetSLAConfig (21 slots).</summary>
            public enum Param
            {
                pActionType = 0, psla_id = 1, plob_id = 2, psla_description = 3, psla_servicetype_id = 4,
                psla_duration = 5, psla_isactive = 6, psla_is_specific_time = 7, pspecific_timefrom = 8,
                pspecific_timeTo = 9, pspecific_days = 10, psla_freefield2 = 11, psla_freefield3 = 12,
                psla_freefield4 = 13, psla_freefield5 = 14, psla_freefield6 = 15, psla_freefield7 = 16,
                psla_freefield8 = 17, pOperateby = 18, pOutput = 19, pLOBID = 20
            }
        }

        public static class usp_GetOrSetSSHkeyResetFailure
        {
            /// <summary>GetSqlParameter_usp_GetOrSetSSHkeyResetFailure (14 slots).</summary>
            public enum Param
            {
                pActionType = 0, psskha_sph_id = 1, psskha_service_id = 2, psskha_username = 3, psskha_curr_sshkey = 4,
                psskha_new_sshkey = 5, psskha_curr_passphrase = 6, psskha_new_passphrase = 7, psskha_startedby = 8,
                psskha_alert_emailID = 9, psskha_freefield1 = 10, psskha_freefield2 = 11, psskha_freefield3 = 12,
                psskha_id = 13
            }
        }

        public static class usp_GetOrSetServiceParam
        {
            /// <summary>GetSqlParameter_usp_GetOrSetServiceParam (22 slots); the parameter-config id
            /// travels in the first free field, as CommonFunctionsCM.GetServiceParamConfig sends it.</summary>
            public enum Param
            {
                pActionType = 0, pserv_id = 1, pstv_id = 2, pallow_pwd_change = 3, pmin_pwd_age = 4, pmax_pwd_age = 5,
                puseglobal_pwd_policy = 6, ppwd_policy = 7, pspc_id = 8, pspc_freefield2 = 9,
                pspc_freefield3 = 10, pspc_freefield4 = 11, pspc_freefield5 = 12, pspc_freefield6 = 13,
                pspc_freefield7 = 14, pspc_freefield8 = 15, plast_pwd_change_on = 16, pcurrent_pwd_age = 17,
                pOperationBy = 18, pOutput = 19, pLOBID = 20, pallow_pwd_change_on_session_Disconnection = 21
            }
        }

        /// <summary>
        /// usp_GetOrSetRdpsFileSetting: the action type and the logged-in user's id.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_CreateAndUpdateRDPSfilesetting()
        {
            SqlParameter[] objSqlParameter = new SqlParameter[2];
            objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
            objSqlParameter[1] = new SqlParameter("@UserID", SqlDbType.VarChar, 20);
            return objSqlParameter;
        }
    }
}
