/*
 * Marks a logged service session as ended: it finds the service log row by its numeric id, sets
 * that row's logout flag, then copies the same flag onto the user log row it points to. It saves
 * after each change and returns the saved-row counts to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using APP_Common;
using APP_Entity;
using APP_DAL.EFModels;
using log4net;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Text.Json;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace APP_DAL
{
    /// <summary>
    /// Pairs a local session id with its PAM session id, both held as strings.
    /// </summary>
    public class SessionIdMappingObject
    {
        public string LocalSessionId { get; set; }
        public string PAMSessionId { get; set; }
    }

    public class RASynDAL
    {
        APP_Common.EncryptDecrypt encryptDecrypt;
        private Log Log = LogManager.GetLogger(typeof(MultiTabDataDAL));

    #region Offline Mode Methods
    /// <summary>
    /// Returns an empty list when no service log matches, one count when only the service log
    /// changes, and two counts when the linked user log is updated too.
    /// </summary>
    public List<string> EndServiceLog(string ServerConnectionLogID, string LogoutTimeFlag)
        {
            List<string> statusCode = new List<string>();
            try
            {
                using (DBContext obj = new DBContext())
                {
                    // A non-numeric id makes Convert.ToInt32 throw, and the catch below logs the
                    // error and rethrows it.
                    sso_service_log objNew = obj.sso_service_log.FirstOrDefault(x => x.ssl_log_id == Convert.ToInt32(ServerConnectionLogID));
                    if (objNew != null)
                    {
                        objNew.ssl_logout_flag = LogoutTimeFlag;
                        int savedLog = obj.SaveChanges();
                        statusCode.Add(Convert.ToString(savedLog));

                        sso_user_log user_log = obj.sso_user_log.FirstOrDefault(x => x.sul_id == objNew.ssl_id);
                        if (user_log != null)
                        {
                            user_log.sul_logout_flag = LogoutTimeFlag;
                            savedLog = obj.SaveChanges();
                            statusCode.Add(Convert.ToString(savedLog));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("RASynDAL  EndServiceLog Called..", ex);
                throw;
            }
            return statusCode;
        }
    #endregion
    }
}
