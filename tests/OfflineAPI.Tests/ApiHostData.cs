using System;
using System.Threading.Tasks;
using APP_Common;
using APP_Common.Helpers;
using APP_DAL.EFModels;
using IxleVel;
using Newtonsoft.Json;

namespace OfflineAPI.Tests
{
    /// <summary>
    /// Test helper: the central data the API's route tests rest on, put in as the sync service does
    /// (SyncUsers, OfflineAllTableRecordsBatch1/2, OfflineTablesBatch1/2). The user row itself goes
    /// in through the EF context, since SyncUsers keeps only users signed in on this machine.
    /// User 7 (TESTER@LOCALDOMAIN, password Pass#7); services 70 and 71 valid, 72 expired; service
    /// 70 has LOB 1 with a VPN, DB instance ORCL and the console-lock and key flags set.
    /// </summary>
    public static class ApiHostData
    {
        public const long UserId = 7;
        public const string UserName = "tester", Password = "Pass#7", Domain = "LOCALDOMAIN";
        static readonly EncryptDecrypt crypt = new EncryptDecrypt();

        public static string Enc(string text)
        {
            return crypt.TextEncrypt(text);
        }

        static Task Sync(string route, object data)
        {
            return ApiHost.Post("api/OfflineSync/" + route, new { Data = Compress.CompressString(JsonConvert.SerializeObject(data)) });
        }

        static object Service(long id, string validUntil)
        {
            return new
            {
                ss_service_id = id, ss_service_type_id = 5, ss_username = Enc("sshtest"), ss_domain_name = Enc(Domain),
                ss_password = new ARCOSEncryptionDecryption("", 1).EncryptText("Sshtest#123", "", 1, DateTime.Now, null),
                ss_server_host = Enc("localhost"), ss_server_ip = Enc("127.0.0.1"), ss_port = Enc("2222"), ss_instance = Enc("ORCL"),
                ss_created_by = "central", ss_created_on = "2026-01-01", ss_valid_until = validUntil, ss_is_user_lock_to_console = 1, ss_iskey_enabled = 1
            };
        }

        public static async Task Seed()
        {
            await ApiHost.Token();
            sso_users user = new sso_users { ssu_id = UserId, ssu_username = Enc(UserName.ToUpperInvariant()), ssu_password = Enc(Password), ssu_domain = Enc(Domain), ssu_displayname = Enc("Test User"), ssu_user_type = 1 };
            // The process's first SyncUsers empties sso_users; later ones keep the users of the batch.
            await Sync("SyncUsers", new { Users = new[] { user }, UsersDtls = new[] { new { sud_user_id = UserId, sud_pwd_chg_level = 0, sud_created_by = "central", sud_created_on = "2026-01-01" } } });
            using (DBContext db = new DBContext())
            {
                if (db.sso_users.Find(UserId) == null)
                {
                    db.sso_users.Add(user);
                    db.SaveChanges();
                }
            }
            await Sync("OfflineAllTableRecordsBatch1", new
            {
                sso_arcos_config = new[] { Config(346, "1"), Config(56, "Home"), Config(108, "1"), Config(216, "1"), Config(160, "IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE") },
                sso_arcos_vpn_details = new[] { new { avd_id = 1, avd_isen = 0, avd_ipaddress = Enc("10.0.0.1"), avd_port = Enc("443"), avd_username = Enc("vpnuser"), avd_userpassword = "", avd_isenabled = 1 } },
                sso_lobs_vpn_details = new[] { new { lvs_id = 1, lvs_sls_id = 1, lvs_avd_id = 1 } },
                sso_table_values = new[] { new { tbv_id = 1, tbv_value = "1", tbv_code = "ses_tim", tbv_description = "15", tbv_created_by = "central", tbv_created_on = "2026-01-01" } }
            });
            await Sync("OfflineAllTableRecordsBatch2", new
            {
                sso_arcos_config_sls = new[] { new { sls_id = 1, sls_description = "SLS1", sls_url = "http://127.0.0.1:5081/", sls_isactive = 1 }, new { sls_id = 2, sls_description = "off", sls_url = "", sls_isactive = 0 } }
            });
            await Sync("OfflineTablesBatch1", new
            {
                sso_services = new[] { Service(70, "2030-01-01"), Service(71, "2030-01-01"), Service(72, "2020-01-01") },
                sso_lobs_services = new[] { new { lsg_id = 1, lsg_sls_id = 1, lsg_ss_service_id = 70, lsg_created_by = "central", lsg_created_on = "2026-01-01" } },
                sso_service_commands = new[] { new { ssc_id = 1, sst_id = 5, ssh_command = "rm -rf" }, new { ssc_id = 2, sst_id = 5, ssh_command = "shutdown" }, new { ssc_id = 3, sst_id = 1, ssh_command = "regedit" } },
                sso_user_restricted_commands = new[] { new { surc_id = 1, sus_service_id = 70, sus_sud_id = UserId, ssc_id = 2, surc_restrcited_by = "central", surc_restrcited_on = "2026-01-01", surc_restriction_type = "Restricted" } },
                sso_sshkey_vault = new[] { new { ssv_id = 1, ssv_serviceid = 5, ssv_sshkey_putty_encrypted = "PUTTYKEY", ssv_passphrase = "PHRASE", ssv_iskey_available = 1 } }
            });
            await Sync("OfflineTablesBatch2", new
            {
                sso_services_param_config = new[] { new { spc_id = 1, spc_sso_services_id = 70, spc_spm_id = 1, spc_value = "30" } },   // service 70's own session timeout, in minutes
                sso_arcos_command_critical = new[] { new { acc_id = 1, acc_service_type_id = 5, acc_command = "reboot", acc_isactive = 1, acc_ask_user_confirmation = 1 }, new { acc_id = 2, acc_service_type_id = 5, acc_command = "ls", acc_isactive = 0, acc_ask_user_confirmation = 1 } }
            });
        }

        static object Config(long id, string value)
        {
            return new { aps_id = id, aps_id_subid = 1, aps_defaultvalue = value };
        }

        /// <summary>The user part of the client's login and handshake bodies.</summary>
        public static object Login(string userName, string password)
        {
            return new { UserName = userName, Password = password, DomainName = Domain, IPAddress = "127.0.0.1", IPMACAddress = "00 11", ProcessorID = "P1", BIOSSerialID = "B1" };
        }
    }
}
