using System;
using System.Collections.Generic;
using System.Linq;
using APP_DAL.EFModels;
using APP_Entity.CustomeModels;
using Convert = System.Convert;

namespace APP_DAL
{
    public partial class ServiceDetailsDAL
    {
        /// <summary>
        /// Commands of the given restriction type for a user on a service: those restricted for
        /// the user directly, and those of the command profiles mapped to the user on the service.
        /// </summary>
        public List<string> GetCriticalRestrictedCommands(string userId, string serviceId, string serviceTypeId, string timeBasedAccessId, string commandType)
        {
            try
            {
                long uid = Convert.ToInt64(userId), sid = Convert.ToInt64(serviceId), stid = Convert.ToInt64(serviceTypeId);
                using (DBContext sso_db = new DBContext())
                {
                    List<long> commandIds = sso_db.sso_user_restricted_commands.Where(x => x.sus_sud_id == uid && x.sus_service_id == sid && x.surc_restriction_type == commandType).Select(x => x.ssc_id).ToList();
                    List<long> profileIds = sso_db.sso_service_profile_mapping.Where(x => x.sspm_user_id == uid && x.sspm_service_id == sid && x.sspm_is_active == 1).Select(x => x.sspm_profile_id).ToList();
                    commandIds.AddRange(sso_db.ssR_restrict_profile_commands.Where(x => profileIds.Contains(x.srp_profile_id) && x.srp_service_type_id == stid && x.srp_restriction_type == commandType).Select(x => x.srp_command_id).ToList());
                    List<string> commands = sso_db.sso_service_commands.Where(x => commandIds.Contains(x.ssc_id)).Select(x => x.ssh_command).Distinct().ToList();
                    if (commands.Any(x => x.Split('|')[0].ToLower() == "arcos-command-white-listing")) IsCommandWhitelisting = true;
                    return commands;
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GCRC-", ex);
                throw;
            }
        }

        /// <summary>
        /// The processes of the process profiles restricted for the user on the session's service.
        /// </summary>
        public List<RequestRestrictedProcess> GetProcessLevelRestriction(string userId, ServiceDetailsBySessionId details)
        {
            try
            {
                long uid = Convert.ToInt64(userId), sid = Convert.ToInt64(details.ServiceID);
                using (DBContext sso_db = new DBContext())
                {
                    List<long?> profileIds = sso_db.sso_user_restricted_processes_profile.Where(x => x.rpp_sud_id == uid && x.rpp_service_id == sid).Select(x => x.rpp_scp_profile_id).ToList();
                    List<long> processIds = sso_db.ssR_restrict_profile_commands.Where(x => profileIds.Contains(x.srp_profile_id)).Select(x => x.srp_command_id).ToList();
                    return sso_db.sso_service_commands_process.Where(x => processIds.Contains(x.scw_id)).Select(x => new RequestRestrictedProcess
                    {
                        ProcessName = x.scw_process_name,
                        ProcessTitle = x.scw_process_title,
                        ProcessPath = x.scw_process_path
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GPLR-", ex);
                throw;
            }
        }

        /// <summary>
        /// The enabled VPN server of the service's LOB, as returnVPN formats it; "" when there is
        /// none.
        /// </summary>
        public string GetClientsExeParametersForVPN_LOBVPN(string serviceId, string remoteIP)
        {
            long sid = Convert.ToInt64(serviceId);
            using (DBContext sso_db = new DBContext())
            {
                var vpn = (from lsg in sso_db.sso_lobs_services
                           join lvs in sso_db.sso_lobs_vpn_details on lsg.lsg_sls_id equals lvs.lvs_sls_id
                           join avd in sso_db.sso_arcos_vpn_details on lvs.lvs_avd_id equals avd.avd_id
                           where lsg.lsg_ss_service_id == sid && avd.avd_isenabled == 1
                           select avd).FirstOrDefault();
                if (vpn == null)
                {
                    return "";
                }
                // GetVPNDetails decrypts the address itself, so it goes on as stored.
                string[] values = returnVPN(Convert.ToString(vpn.avd_isen), vpn.avd_ipaddress, vpn.avd_port, vpn.avd_username, vpn.avd_userpassword, Convert.ToString(vpn.avd_usedfordb)).Split("<AP>");
                values[1] = vpn.avd_ipaddress;
                return string.Join("<AP>", values);
            }
        }
    }
}
