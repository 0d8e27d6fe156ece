/*
 * Lists the service commands recorded as restricted for a user on one connection, filtered to a
 * service type and stripped of a fixed set of names. Its single query method first reads the
 * user's restricted command ids, then filters the service command table by them.
 */
using System.Collections.Generic;
using System.Linq;
using APP_DAL.EFModels;
using APP_Common;
using APP_Entity.CustomeModels;
using log4net;
using System.Security.Cryptography.X509Certificates;
using System;

namespace APP_DAL
{
    public class UserRestrictCommandDLL
    {
        private EncryptDecrypt encryptDecrypt;
        ILog Log = LogManager.GetLogger(typeof(UserRestrictCommandDLL));

        private static bool IsCommandWhitelisting = false;

        public UserRestrictCommandDLL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }

        public int EncryptionLevel { get; private set; }

        public List<UserCommands> GetRDPStartupCommands(int serviceId, long ServerConnectionID, long UserID)
        {
            try
            {
                // Commands with these names are left out by exact name, even when they are
                // restricted for the user.
                List<string> exceptionList = new List<string>()
                {
                    "RedirectDrives" ,
                    "RedirectPorts",
                    "RedirectPrinters",
                    "RedirectSmartCards",
                    "DisableLog",
                    "RedirectClipboard",
                    "EnableRDPConsole"
                };
                using (DBContext dx = new DBContext())
                {
                    // ServerConnectionID is matched on sus_service_id and serviceId on sst_id. The
                    // ids are loaded into memory first so that Contains becomes a membership test
                    // in the second query.
                    List<long> userRestrictedCommands = dx.sso_user_restricted_commands.Where(ss_u_r_c => ss_u_r_c.sus_service_id == ServerConnectionID && ss_u_r_c.sus_sud_id == UserID).Select(ss_u_r_c => ss_u_r_c.ssc_id).ToList();
                    // Commands starting with "ARCOS-" are dropped as well, and an empty id list
                    // yields an empty result.
                    return dx.sso_service_commands.Where(ss_s_c => ss_s_c.sst_id == serviceId && !ss_s_c.ssh_command.StartsWith("ARCOS-")).Where(ss_s_c => userRestrictedCommands.Contains(ss_s_c.ssc_id)).Where(ss_s_c => !exceptionList.Contains(ss_s_c.ssh_command)).Select(ss_s_c => new UserCommands
                    {
                        ssc_id = ss_s_c.ssc_id,
                        sst_id = ss_s_c.sst_id,
                        ssh_command = ss_s_c.ssh_command,
                        user_level_enabled_for_service_id = ss_s_c.user_level_enabled_for_service_id
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("UserDetailsDAL GetRDPStartupCommands Called..", ex);
                throw;
            }
        }
    }
}
