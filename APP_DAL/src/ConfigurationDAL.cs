/*
 * Reads configuration, command lists and SSH key records from the database through Entity
 * Framework, mapping entity rows into API model objects. Each public method opens its own
 * DBContext in a using block and disposes it before returning, so no database state is shared
 * between calls. The command and key lookups take a string array whose first item must match a
 * fixed key string and whose length must be exact. When that check fails they return an empty
 * result instead of querying. Every method logs a caught exception with log4net and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using APP_Common;
using APP_Entity;
using APP_Entity.CustomeModels;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.EntityFrameworkCore;
using System.Security.Cryptography;
using System.IO.Compression;
using Cassia;
using APP_DAL;
using APP_DAL.EFModels;
using System.Security.Principal;
using System.Security.AccessControl;

namespace APP_DAL
{
    /// <summary>
    /// This class contains methods for configuration data access
    /// </summary>
    public class ConfigurationDAL
    {
        /// <summary>
        /// Set in the constructor; no method of this class reads it.
        /// </summary>
        private EncryptDecrypt encryptDecrypt;
        /// <summary>
        /// The logger is keyed to MultiTabDataDAL, so entries from this class appear under that
        /// logger name.
        /// </summary>
        private ILog Log = LogManager.GetLogger(typeof(MultiTabDataDAL));
        public ConfigurationDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }
        /// <summary>
        /// This method fetch SLS configuration from db 
        /// </summary>
        public List<ArcosConfigSLS> GetArcosSLS()
        {
            // Stays an empty list only if the query throws; both branches below replace it.
            List<ArcosConfigSLS> lstSLS = new List<ArcosConfigSLS>();
            try
            {
                using (DBContext context = new DBContext())
                {
                    // The SLS list is returned only when the config row with aps_id 108 has a
                    // default value of "1" as a string; a missing row gives null, which
                    // Convert.ToString turns into an empty string, and the else branch runs.
                    if (Convert.ToString(context.sso_arcos_config.Where(sac => sac.aps_id == 108).Select(sac => sac.aps_defaultvalue).FirstOrDefault()) == "1")
                    {
                        // ToList runs the query first, so Distinct and the projection into
                        // ArcosConfigSLS run in memory over the active rows.
                        lstSLS = context.sso_arcos_config_sls.Where(ss => ss.sls_isactive == 1).ToList().Distinct().Select(x => new ArcosConfigSLS()
                        {
                            sls_id = x.sls_id,
                            sls_description = x.sls_description,
                            sls_fromip = x.sls_fromip,
                            sls_toip = x.sls_toip,
                            sls_url = x.sls_url,
                            sls_isactive = x.sls_isactive,
                            sls_freefield1 = x.sls_freefield1,
                            sls_freefield2 = x.sls_freefield2,
                            sls_freefield3 = x.sls_freefield3,
                            sls_freefield4 = x.sls_freefield4,
                            sls_created_by = x.sls_created_by,
                            sls_created_on = x.sls_created_on,
                            sls_modified_by = x.sls_modified_by,
                            sls_modified_on = x.sls_modified_on,
                        }).ToList();
                    }
                    else
                    {
                        // Uses the same projection as the branch above but selects only rows whose
                        // sls_id is negative.
                        lstSLS = context.sso_arcos_config_sls.Where(ss => ss.sls_id < 0).ToList().Distinct().Select(x => new ArcosConfigSLS()
                        {
                            sls_id = x.sls_id,
                            sls_description = x.sls_description,
                            sls_fromip = x.sls_fromip,
                            sls_toip = x.sls_toip,
                            sls_url = x.sls_url,
                            sls_isactive = x.sls_isactive,
                            sls_freefield1 = x.sls_freefield1,
                            sls_freefield2 = x.sls_freefield2,
                            sls_freefield3 = x.sls_freefield3,
                            sls_freefield4 = x.sls_freefield4,
                            sls_created_by = x.sls_created_by,
                            sls_created_on = x.sls_created_on,
                            sls_modified_by = x.sls_modified_by,
                            sls_modified_on = x.sls_modified_on,
                        }).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL GetArcosSLS Called..", ex);
                // The bare throw passes the exception on to the caller with its original stack
                // trace.
                throw;
            }
            return lstSLS;
        }
        /// <summary>
        /// This method fetch the configurations
        /// </summary>
        public List<SSO_Arcos_Config> GetArcosConfigs()
        {
            try
            {
                List<SSO_Arcos_Config> lstArcosConfig = new List<SSO_Arcos_Config>();
                using (DBContext context = new DBContext())
                {
                    // Returns every config row with no filter; aps_grouping and aps_input_type are
                    // copied here, but GetArcosConfig below leaves them out.
                    lstArcosConfig = context.sso_arcos_config.Select(x => new SSO_Arcos_Config()
                    {
                        aps_id = x.aps_id,
                        aps_id_subid = x.aps_id_subid,
                        aps_description = x.aps_description,
                        aps_defaultvalue = x.aps_defaultvalue,
                        aps_minvalue = x.aps_minvalue,
                        aps_maxvalue = x.aps_maxvalue,
                        aps_grouping = x.aps_grouping,
                        aps_input_type = x.aps_input_type,
                    }).ToList();
                }
                return lstArcosConfig;
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL GetArcosConfigs Called..", ex);
                throw;
            }
        }

        /// <summary>
        /// This method fetch the configurations
        /// </summary>
        public APIConfiguration GetArcosConfig(APIConfiguration objapiconfiguration)
        {
            try
            {
                dynamic objArcosSettings;
                using (DBContext context = new DBContext())
                {
                    // Filters on the projected ArcosConfigId, so the result comes from the row
                    // whose aps_id matches the caller's id. SingleOrDefault gives null when no row
                    // matches and throws when two rows share that id; the catch below logs and
                    // rethrows that error.
                    objArcosSettings = context.sso_arcos_config.Select(x => new APIConfiguration()
                    {
                        ArcosConfigId = x.aps_id,
                        ArcosConfigSubId = x.aps_id_subid,
                        ArcosConfigDescription = x.aps_description,
                        ArcosConfigDefaultValue = x.aps_defaultvalue,
                        ArcosConfigMinValue = x.aps_minvalue,
                        ArcosConfigMaxValue = x.aps_maxvalue,
                    }).Where(x => x.ArcosConfigId == objapiconfiguration.ArcosConfigId).SingleOrDefault();
                }
                // The dynamic value is converted back to APIConfiguration on return.
                return objArcosSettings;
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL GetArcosConfig Called..", ex);
                throw;
            }
        }

        /// <summary>
        /// This method fetch the Criticals commands
        /// </summary>
        public List<string> GetServerCriticalCommands(string[] parameter)
        {
            // Expected layout of parameter: [0] key, [1] broker name, [2] service type number, [3]
            // customer key.
            string brokerName = string.Empty;
            string customerKey = string.Empty;
            int serviceType = -1;
            string sessionId = string.Empty;
            List<string> lstString = new List<string>();
            try
            {
                // parameter[0] is read before the length test, so an empty array throws. That
                // error goes to the catch block, which logs and rethrows it. A wrong key or a
                // length other than 4 returns an empty list.
                if (parameter[0].ToUpper() == "AUTH-KEY-PLACEHOLDER" && parameter.Length == 4)
                {
                    brokerName = parameter[1].Trim();
                    // A non-numeric value throws FormatException, which the catch block logs and
                    // rethrows.
                    serviceType = Convert.ToInt32(parameter[2]);
                    customerKey = parameter[3].Trim();
                    using (DBContext context = new DBContext())
                    {
                        // Only the service type narrows the query. Rows must also be active and
                        // have the user-confirmation flag set to 1.
                        List<string> lstDBcommands = context.sso_arcos_command_critical.Where(ss => ss.acc_isactive == 1 && ss.acc_service_type_id == Convert.ToInt64(serviceType) && ss.acc_ask_user_confirmation == 1).Select(ss => ss.acc_command).ToList();
                        CriticalCommands objCommands = new CriticalCommands();
                        if (lstDBcommands != null)
                        {
                            // Each command string passes through the one shared CriticalCommands
                            // object before it is added, so the list ends up with the plain
                            // strings in query order.
                            foreach (var command in lstDBcommands)
                            {
                                objCommands.acc_command = command;
                                lstString.Add(objCommands.acc_command);
                            }
                        }
                    }
                }
                return lstString;

            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL GetServerCriticalCommands Called..", ex);
                throw;
            }
        }
        /// <summary>
        /// The restrictable commands of a service type; same parameters as
        /// GetServerCriticalCommands.
        /// </summary>
        public List<string> IsCommandRestricted1(string[] parameter)
        {
            List<string> lstString = new List<string>();
            try
            {
                // Uses the same key and four-item check as GetServerCriticalCommands. Only
                // parameter[2] is used after that.
                if (parameter[0].ToUpper() == "AUTH-KEY-PLACEHOLDER" && parameter.Length == 4)
                {
                    long serviceType = Convert.ToInt64(parameter[2]);
                    using (DBContext context = new DBContext())
                    {
                        // Returns every ssh_command for the service type, with no active flag
                        // filter.
                        lstString = context.sso_service_commands.Where(ss => ss.sst_id == serviceType).Select(ss => ss.ssh_command).ToList();
                    }
                }
                return lstString;
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL IsCommandRestricted1 Called..", ex);
                throw;
            }
        }
        /// <summary>
        /// Get SSH key
        /// </summary>
        /// <returns></returns>
        public SSHKey GetSSHKey(string[] parameter)
        {
            int serviceType = -1;
            SSHKey sshkey = new SSHKey();
            try
            {
                // This lookup expects exactly two items: the key and the service type.
                if (parameter[0].ToUpper() == "AUTH-KEY-PLACEHOLDER" && parameter.Length == 2)
                {
                    serviceType = Convert.ToInt32(parameter[1]);
                    using (DBContext context = new DBContext())
                    {
                        // When several vault rows share the service id, the first one the database
                        // returns is used.
                        var sshkeyvault = context.sso_sshkey_vault.Where(ss1 => ss1.ssv_serviceid == Convert.ToInt64(serviceType)).FirstOrDefault();
                        if (sshkeyvault != null)
                        {
                            // The fields are copied as stored. The service id becomes a string,
                            // and when no row matches, the returned SSHKey keeps its default field
                            // values.
                            sshkey.ssv_serviceid = Convert.ToString(sshkeyvault.ssv_serviceid);
                            sshkey.ssv_sshkey_putty_encrypted = sshkeyvault.ssv_sshkey_putty_encrypted;
                            sshkey.ssv_passphrase = sshkeyvault.ssv_passphrase;

                        }
                    }
                }
                return sshkey;
            }
            catch (Exception ex)
            {
                Log.Error("ConfugrationDAL GetSSHKey Called..", ex);
                throw;
            }
        }
    }
}
