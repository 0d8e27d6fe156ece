using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TalveRel;
using Xunit;

namespace Desktop.Tests
{
    public class ParameterBuilderTests
    {
        // "slot=@name:Type": what the procedure expects in each slot a caller fills by enum or number.
        static readonly USPSqlParameterMaster Master = new USPSqlParameterMaster();

        static readonly (Func<SqlParameter[]> Build, Type Slots, string Expected)[] Families =
        {
            (Master.GetSqlParameter_usp_CreateUpdateServerInstance, typeof(usp_CreateUpdateServerInstanceParams),
                "ActionType=@Action ID=@serviceID ServiceType_ID=@servicetypeid ServiceUserName=@username ServicePassword=@password " +
                "ServiceHost=@host ServiceIP=@serverip validUntil=@validuntil:DateTime CreatedBy=@loggedusername Domain=@domainName " +
                "InstanceName=@instance Port=@port ConsoleInRDP=@emrpdOptions:Bit LockUserToAnConsole=@userlocktoconsole:Bit " +
                "UseServerID=@userserviceID Field1=@field1 Field2=@field2 Field3=@field3 Field4=@field4 IsActive=@output:Int LOBID=@LOBID:BigInt " +
                "NamedService=@isnamedservice:Bit IsVaultService=@isvaultservice:Bit DynamicPort=@DynamicPort:Bit ServiceUserDisplayName=@userdisplayname " +
                "ServiceUserDescription=@userdescription IsKeyEnabled=@iskeyenabled:Bit IsRoboticProcess=@isimagebasedsso:Bit " +
                "AllowXwdReq=@allowXwdReq:Bit ServiceTypeString=@ss_server_types"),
            (Master.GetSqlParameter_usp_GetORSetProcessCommands, typeof(usp_GetORSetProcessCommandsParams),
                "ActionType=@ActionType ID=@scw_id ServiceID=@scw_service_type_id Description=@scw_description Command=@scw_name " +
                "ProcessName=@scw_process_name ProcessTitle=@scw_process_title ProcessPath=@scw_process_path FreeField1=@scw_freefield1 " +
                "FreeField2=@scw_freefield2 FreeField3=@scw_freefield3 FreeField4=@scw_freefield4 CreatedBy=@OperationBy ProfileID=@ProfileId " +
                "Output=@Output LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfile, typeof(usp_CreateORUpdateRestrictedCommandProfileParams),
                "ActionType=@ActionType ProfileID=@profileID ProfileName=@profilename ProfileIsProcess=@scp_profile_is_process " +
                "ProfileType=@scp_profile_type IsActive=@scp_isactive CreatedBy=@createdby Output=@Output LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfileTimeBased, typeof(usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam),
                "ActionType=@ActionType ProfileID=@profileID ProfileName=@profilename ProfileIsProcess=@scp_profile_is_process " +
                "ProfileType=@scp_profile_type IsActive=@scp_isactive CreatedBy=@createdby RestrictFromDate=@scp_restrict_from_date " +
                "RestrictToDate=@scp_restrict_to_date RestrictFromTime=@scp_restrict_from_time RestrictToTime=@scp_restrict_to_time " +
                "RestrictionType=@scp_restrict_type SchedulerID=@scp_scheduler_id:BigInt SchedulerName=@Output LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_GetServerGroupInOrNotInUserGroup, typeof(usp_GetServerGroupInOrNotInUserGroupParams),
                "GroupID=@GroupID LookInGroup=@LookInGroup:Int Output=@Output LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_GetServerGroupInOrNotInUserGroupWithAll, typeof(usp_GetServerGroupInOrNotInUserGroupWithAllParams),
                "GroupID=@GroupID LookInGroup=@LookInGroup:Int Output=@Output LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_GetServersInOrNotInGroup, typeof(usp_GetServersInOrNotInGroupParams),
                "GroupID=@GroupID InGroup=@LookInGroup LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_GetUsersAssignedORNonAssignedServicesWRTUGroup, typeof(usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams),
                "UserID=@userId UGroupID=@ugroupId Assigned=@Assigned LOBID=@LOBID"),
            (Master.GetSqlParameter_usp_GetORSetSchedulerReconConfig, typeof(ERPTools.usp_GetORSetSchedulerReconConfig),
                "pActionType=@ActionType pID=@sdr_id pLOBID=@sdr_sls_id pServiceGroupIds=@ServiceGroupIds pProtocolIds=@srp_protocol_ids " +
                "pDescription=@sdr_description pSchedulerID=@sdr_asm_id pScheduleType=@sdr_asm_type pIsActive=@sdr_isactive " +
                "pEmailToID=@sdr_email_to pEmailSubject=@sdr_email_subject pEmailBody=@sdr_email_body pLastDateTime=@LastDateTime " +
                "pLastOperationBy=@OperationBy pOutput=@Output pLOBIDSelected=@LOBID"),
            (Master.GetSqlParameter_usp_GetORSetSLAConfig, typeof(USPSqlParameterMaster.usp_GetORSetSLAConfig.Param),
                "pActionType=@ActionType psla_id=@sla_id plob_id=@sla_sls_id psla_description=@sla_description " +
                "psla_servicetype_id=@sla_service_type_id psla_duration=@sla_duration psla_isactive=@sla_isactive " +
                "psla_is_specific_time=@sla_is_specific_time pspecific_timefrom=@sla_specific_time_from pspecific_timeTo=@sla_specific_time_to " +
                "pspecific_days=@sla_days psla_freefield2=@sla_freefield2 psla_freefield3=@sla_freefield3 psla_freefield4=@sla_freefield4 " +
                "psla_freefield5=@sla_freefield5 psla_freefield6=@sla_freefield6 psla_freefield7=@sla_freefield7 psla_freefield8=@sla_freefield8 " +
                "pOperateby=@OperationBy pOutput=@Output pLOBID=@LOBID"),
            (Master.GetSqlParameter_usp_GetOrSetSSHkeyResetFailure, typeof(USPSqlParameterMaster.usp_GetOrSetSSHkeyResetFailure.Param),
                "pActionType=@sskha_ActionType psskha_sph_id=@sskha_sph_id psskha_service_id=@sskha_service_id psskha_username=@sskha_username " +
                "psskha_curr_sshkey=@sskha_curr_sshkey psskha_new_sshkey=@sskha_new_sshkey psskha_curr_passphrase=@sskha_curr_passphrase " +
                "psskha_new_passphrase=@sskha_new_passphrase psskha_startedby=@sskha_startedby psskha_alert_emailID=@sskha_alert_emailID " +
                "psskha_freefield1=@sskha_freefield1 psskha_freefield2=@sskha_freefield2 psskha_freefield3=@sskha_freefield3 psskha_id=@sskha_id"),
            (Master.GetSqlParameter_usp_GetOrSetServiceParam, typeof(USPSqlParameterMaster.usp_GetOrSetServiceParam.Param),
                "pActionType=@ActionType pserv_id=@ssp_sso_services_id pspc_id=@ssp_freefield1 pspc_freefield2=@ssp_freefield2 " +
                "pOperationBy=@OperationBy pOutput=@Output pLOBID=@LOBID"),
            // filled by number: CreateAMBConfiguration and CreateSMSConfiguration (OperationBy), GetorSetAppSettings,
            // SetPasswordResetFailureAlertEmail / CreatePasswordHistoryIDAlert, GetHostName
            (Master.GetSqlParameter_usp_GetORSetARCOSMB, null, "0=@actiontype 1=@amb_id:BigInt 12=@OperationBy"),
            (Master.GetSqlParameter_usp_GetORSetSMSGateway, null, "0=@actiontype 13=@asg_senderid 23=@OperationBy"),
            (Master.GetSqlParameter_usp_GetandSetAppSettings, null, "0=@ActionType 9=@AppCode"),
            (Master.GetSqlParameter_usp_GetOrSetPasswordResetFailure, null,
                "0=@spha_ActionType 1=@spha_sph_id:BigInt 2=@spha_service_id:BigInt 3=@spha_username 6=@spha_startedby 7=@spha_alert_emailID 8=@spha_freefield1 9=@spha_id:BigInt 10=@spha_server_groupid"),
            (Master.GetSqlParameter_usp_IsServerAllReadyPresent, null, "0=@ServiceHostName 7=@ServiceID:BigInt 8=@ServiceDBinstanceName 11=@ActionType"),
        };

        [Fact]
        public void EverySlotACallerFillsCarriesTheParameterTheProcedureExpects()
        {
            List<string> wrong = new List<string>();
            foreach (var family in Families)
            {
                SqlParameter[] parameters = family.Build();
                foreach (string entry in family.Expected.Split(' '))
                {
                    string slot = entry.Split('=')[0], name = entry.Split('=')[1].Split(':')[0];
                    int index = family.Slots == null ? int.Parse(slot) : (int)Enum.Parse(family.Slots, slot);
                    string where = family.Build.Method.Name + "[" + slot + "]";
                    if (index >= parameters.Length)
                    {
                        wrong.Add(where + " out of range");
                        continue;
                    }
                    if (parameters[index].ParameterName != name)
                        wrong.Add(where + " is " + parameters[index].ParameterName + ", not " + name);
                    if (entry.Contains(":") && parameters[index].SqlDbType.ToString() != entry.Split(':')[1])
                        wrong.Add(where + " is " + parameters[index].SqlDbType);
                }
            }
            Assert.Empty(wrong);
        }
    }
}
