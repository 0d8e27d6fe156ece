/*
 * Reads the service log and offline SSH log tables and writes new offline SSH log rows, each call
 * using its own DBContext. CommandSessionLog cleans the typed command text before it inserts a
 * row. It gives the new row the highest existing id plus one, and it reports its result as "true"
 * or "false" instead of throwing.
 */
using APP_Common;
using APP_DAL.EFModels;
using APP_Entity.CustomeModels;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
namespace APP_DAL
{
    /// <summary>
    /// This class contains methods for log data access 
    /// </summary>
    public class LogsDAL
    {
        private EncryptDecrypt encryptDecrypt;
        private ILog Log = LogManager.GetLogger(typeof(MultiTabDataDAL));
        public LogsDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }
        /// <summary>
        /// This method gets services id from log table
        /// </summary>
        public string GetServiceIDFromLog(long sessionid)
        {
            string sJson = "";
            try
            {
                long result;
                using (DBContext context = new DBContext())
                {
                    // Only the row whose login time equals its timestamp counts. When none
                    // matches, FirstOrDefault gives 0, so the method returns the JSON text "0";
                    // service id 17 returns "17".
                    result = context.sso_service_log.Where(sso_log => sso_log.ssl_log_id == sessionid && sso_log.ssl_service_logged_in == sso_log.ssl_timestamped_on).Select(sso_log => sso_log.ssl_service_id).FirstOrDefault();
                }
                sJson = JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                Log.Error("LogsDAL GetServiceIDFromLog Called..", ex);
                throw;
            }
            return sJson;
        }
        public List<ServiceLog> GetServiceLog(long sessionid)
        {
            List<ServiceLog> lstServiceLog = new List<ServiceLog>();
            try
            {
                using (DBContext context = new DBContext())
                {
                    // Returns one entry per service log row of the session, holding the service id
                    // and the row id.
                    lstServiceLog = context.sso_service_log.Where(sso_log => sso_log.ssl_log_id == sessionid).Select(sso_log =>
                 new ServiceLog
                 {
                     ssl_service_id = sso_log.ssl_service_id,
                     ssl_id = sso_log.ssl_id
                 }).ToList();
                }
                return lstServiceLog;
            }
            catch (Exception ex)
            {
                Log.Error(903 + "-LC-GSUL-", ex);
                throw ex;
            }
        }
        public string CommandSessionLog(CommandsessionLog objLog)
        {
            try
            {
                if (objLog != null)
                {
                    // Trimming and removing single quotes come first. A null pCommandTyped throws
                    // here, and the catch returns "false".
                    objLog.pCommandTyped = objLog.pCommandTyped.Trim().Replace("'", "").Trim();
                    // CRLF pairs must become "<-->" before lone "\n" and "\r" are handled;
                    // otherwise each pair would turn into "|". For example "ls\r\npwd" becomes
                    // "ls<-->pwd".
                    objLog.pCommandTyped = objLog.pCommandTyped.Replace("\r\n", "<-->").Trim();
                    objLog.pCommandTyped = objLog.pCommandTyped.Replace("\n", "|");
                    objLog.pCommandTyped = objLog.pCommandTyped.Replace("\r", "");
                    // Each Replace is a single pass, so "|||" becomes "||" and four spaces become
                    // two.
                    objLog.pCommandTyped = objLog.pCommandTyped.Replace("||", "|");
                    objLog.pCommandTyped = objLog.pCommandTyped.Replace("  ", " ");
                    // The test is case-insensitive, but Replace is case-sensitive, so only the
                    // upper-case "SQL>" and "ISQL" are removed.
                    if (objLog.pCommandTyped.ToUpper().IndexOf("SQL>") != -1)
                    {
                        objLog.pCommandTyped = objLog.pCommandTyped.Replace("SQL>", "");
                    }
                    if (objLog.pCommandTyped.ToUpper().IndexOf("ISQL") != -1)
                    {
                        objLog.pCommandTyped = objLog.pCommandTyped.Replace("ISQL", "");
                    }
                    using (DBContext context = new DBContext())
                    {
                        var Logs = context.Set<offline_ssh_logs>();
                        Logs.Add(new offline_ssh_logs
                        {
                            id = (Logs.Select(x => (long?)x.id).Max() ?? 0) + 1,
                            pAuthKey = objLog.pAuthKey,
                            pCommandTyped = objLog.pCommandTyped,
                            pCommandResponse = objLog.pCommandResponse,
                            pSessionID = objLog.pSessionID,
                            dba_last_logged_in = objLog.pUserLastLoggedIn == null ? Convert.ToString(objLog.pUserLastLoggedIn) : objLog.pUserLastLoggedIn?.ToString("yyyy-MM-dd HH.mm.ss.00", System.Globalization.CultureInfo.InvariantCulture),
                            dba_last_logged_out = objLog.pUserLastLoggedOut == null ? Convert.ToString(objLog.pUserLastLoggedOut) : objLog.pUserLastLoggedOut?.ToString("yyyy-MM-dd HH.mm.ss.00", System.Globalization.CultureInfo.InvariantCulture),
                            dba_timestamped_on = objLog.pUserRegion,
                        });
                        context.SaveChanges();
                    }
                    // Only a null objLog returns "false" without an exception; any other failure
                    // is logged and also gives "false".
                    return "true";
                }
                else
                {
                    return "false";
                }

            }
            catch (Exception ex)
            {
                Log.Error("LogsDAL GetServiceIDFromLog Called..", ex);
                return "false";
            }
        }
        
        public List<offline_ssh_logs> GetCommandSessionLog()
        {
            try
            {
                using (DBContext context = new DBContext())
                {
                    // ToList loads every row before the context is disposed, so the returned list
                    // doesn't depend on the context.
                    return context.offline_ssh_logs.Select(ss=>ss).ToList();
                }

            }
            catch (Exception ex)
            {
                Log.Error("LogsDAL GetServiceIDFromLog Called..", ex);
                throw;
            }
        }
    }
}
