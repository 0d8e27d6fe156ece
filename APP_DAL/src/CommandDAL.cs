/*
 * Reads session and service lookup data and stores session command text through the Entity
 * Framework context. Each method opens its own DBContext for one query or one save, and failures
 * are logged with an error code and rethrown. Session ids link the lookups: a service log row
 * gives the service id, which in turn leads to the matching sso_lobs_services row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using APP_DAL.EFModels;
using APP_Entity.CustomeModels;
using APP_Common;

namespace APP_DAL
{
    public class CommandDAL
    {
        EncryptDecrypt encryptDecrypt;
        public CommandDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }
        private log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CommandDAL));
        /// <summary>
        /// Returns the default value of the sso_arcos_config row matching both ids, or an empty
        /// string when no row matches. If several rows match, the first one found is used.
        /// </summary>
        public string GetARCOSConfigforSession(long aps_id, long aps_id_subid)
        {
            try
            {
                using (DBContext db = new DBContext())
                {
                    var sessionlist = db.sso_arcos_config.FirstOrDefault(x => x.aps_id == aps_id && x.aps_id_subid == aps_id_subid);
                    if (sessionlist != null)
                    {
                        return sessionlist.aps_defaultvalue;
                    }
                    else
                    {
                        return "";
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error((903.ToString()) + "-SDC-GCSFD-", ex);
                throw ex;
            }
        }
        /// <summary>
        /// A session counts as existing only when its service log row joins to a row in
        /// sso_services, so a log row whose service id has no matching service returns false. The
        /// out message is set to "Exists" or "NotExists" to match the result.
        /// </summary>
        public bool IsSessionIDExist(int sessionID, out string message)
        {
            bool exists = false;
            try
            {
                using (DBContext db = new DBContext())
                {
                    var check = (from ser_l in db.sso_service_log
                                 join ser in db.sso_services on ser_l.ssl_service_id equals ser.ss_service_id
                                 where ser_l.ssl_log_id == sessionID
                                 select new { ser_l.ssl_log_id }).ToList();
                    if (check.Count > 0)
                    {
                        exists = true;
                        message = "Exists";
                    }
                    else
                    {
                        exists = false;
                        message = "NotExists";
                    }
                }
                return exists;

            }
            catch (Exception ex)
            {
                Log.Error((903.ToString()) + "-CD-ISL-", ex);
                throw ex;
            }
        }
          /// <summary>
          /// Follows the session's service log row to its service id and returns the lsg_sls_id of
          /// the first sso_lobs_services row for that service. If either lookup finds nothing, the
          /// dereference throws NullReferenceException, which is logged and rethrown.
          /// </summary>
          public long GetLOB_Id(long SessionId)
        {
            try
            {
                using (DBContext db = new DBContext())
                {
                    var sessionlist = db.sso_service_log.FirstOrDefault(x => x.ssl_log_id == SessionId);
                    var sessionlist1 = db.sso_lobs_services.FirstOrDefault(x => x.lsg_ss_service_id == sessionlist.ssl_service_id);
                    return sessionlist1.lsg_sls_id;
                }

            }
            catch (Exception ex)
            {
                Log.Error((903.ToString()) + "-SDC-GCSFD-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stores the typed commands and their responses of a session in sso_dba_text_log, with ids
        /// following on from the current maximum.
        /// </summary>
        public bool SetCommandSessionTextToDB(List<CommandTextData> lstCommandLog)
        {
            try
            {
                using (DBContext db = new DBContext())
                {
                    // Ids continue from the current maximum dtl_id: with a maximum of 10 and three
                    // items, the rows get 11, 12 and 13, and an empty table starts at 1.
                    long pkId = db.sso_dba_text_log.Select(x => (long?)x.dtl_id).Max() ?? 0;
                    foreach (CommandTextData item in lstCommandLog)
                    {
                        db.sso_dba_text_log.Add(new sso_dba_text_log
                        {
                            dtl_id = ++pkId,
                            ssl_log_id = item.SessionId,
                            sso_seq_no = item.SequenceId,
                            dbl_command = item.CommandTyped,
                            dbl_command_response = item.CommandResponse,
                            dba_timestamped_on = (item.TimeStamp ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss")
                        });
                    }
                    // One SaveChanges call writes all rows together. An empty list saves nothing
                    // and still returns true, and a null TimeStamp is stored as the current local
                    // time.
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Error((903.ToString()) + "-SDC-SCSTTD-", ex);
                throw;
            }
        }

    }


}
