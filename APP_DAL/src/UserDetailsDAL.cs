/*
 * Reads user preferences and the user behind a session, each through its own short-lived
 * DBContext. A session id resolves along sso_service_log, then sso_user_log, then sso_users, and
 * both GetUserAppPreference and GetUserDetailsBySessionId follow that chain. A preference value is
 * resolved in two steps: the user's own sso_users_preference row for a master id, else that
 * master's default. The methods share no state, and each logs and then rethrows any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using APP_DAL.EFModels;
using APP_Common;
using APP_Entity.CustomeModels;
using log4net;

namespace APP_DAL
{
    public class UserDetailsDAL
    {
        EncryptDecrypt encryptDecrypt;

        ILog Log = LogManager.GetLogger(typeof(MultiTabDataDAL));
        public UserDetailsDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }

        /// <summary>
        /// Returns an empty string whenever any link of the session chain or the service is
        /// missing. When the session log carries a positive ATS id, the service's ATS preference
        /// path is returned at once, and neither userId nor preferenceId is consulted.
        /// </summary>
        public string GetUserAppPreference(long preferenceId, long userId, long SessionId)
        {
            try
            {
                using (DBContext dx = new DBContext())
                {
                    // The session id is matched on ssl_log_id, while the next step joins the user
                    // log on the row's ssl_id, so these two columns are distinct keys.
                    sso_service_log log = dx.sso_service_log.FirstOrDefault(x => x.ssl_log_id == SessionId);
                    if (log != null)
                    {
                        sso_user_log ulog = dx.sso_user_log.FirstOrDefault(x => x.sul_id == log.ssl_id);
                        if (ulog != null)
                        {
                            sso_users user = dx.sso_users.FirstOrDefault(x => x.ssu_id == ulog.sul_user_id);
                            if (user != null)
                            {
                                var serv = dx.sso_services.FirstOrDefault(x => x.ss_service_id == log.ssl_service_id);
                                if (serv != null)
                                {
                                    // A null or zero ATS id both fall through to the per-user path
                                    // below.
                                    if (log.ssl_ats_id != null && log.ssl_ats_id > 0)
                                    {
                                        return serv.ss_ats_preference_path;
                                    }
                                    else
                                    {
                                        // The preference lookup uses the user found through the
                                        // session, which must match the userId argument.
                                        if (user.ssu_id != userId)
                                        {
                                            return string.Empty;
                                        }
                                        // From here the lookup matches GetUserPreferenceDAL: the
                                        // user's own value, else the master default, else empty.
                                        // Example: with no user row and a master default of "10",
                                        // the result is "10".
                                        sso_users_preference pref = dx.sso_users_preference.FirstOrDefault(x => x.sup_ssu_id == userId && x.sup_spm_id == preferenceId);
                                        if (pref != null)
                                        {
                                            return pref.sup_description;
                                        }
                                        else
                                        {
                                            sso_users_preference_master prefMaster = dx.sso_users_preference_master.FirstOrDefault(x => x.spm_id == preferenceId);
                                            if (prefMaster != null)
                                            {
                                                return prefMaster.spm_default;
                                            }
                                            else
                                            {
                                                return string.Empty;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.Error("UserDetailsDAL GetUserAppPreference Called..", ex);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        /// <summary>
        /// Uses the same fallback as the end of GetUserAppPreference but has no session check, so
        /// any userId is taken as given. An unknown preferenceId with no master row yields an empty
        /// string, not null.
        /// </summary>
        public string GetUserPreferenceDAL(long preferenceId, long userId)
        {
            try
            {
                using (DBContext dx = new DBContext())
                {
                    var pref = dx.sso_users_preference.FirstOrDefault(x => x.sup_ssu_id == userId && x.sup_spm_id == preferenceId);
                    if (pref != null)
                    {
                        return pref.sup_description;
                    }
                    else
                    {
                        var prefMaster = dx.sso_users_preference_master.FirstOrDefault(x => x.spm_id == preferenceId);
                        if (prefMaster != null)
                        {
                            return prefMaster.spm_default;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("UserDetailsDAL GetUserPreferenceDAL Called..", ex);
                throw;
            }
        }
        /// <summary>
        /// The user of a session, through the same session log chain as GetUserAppPreference; null
        /// when a link is missing.
        /// </summary>
        public APP_Entity.User.UserDetailsBySessionId GetUserDetailsBySessionId(long sessionId)
        {
            try
            {
                using (DBContext dx = new DBContext())
                {
                    // Inner joins drop the session when its user log or user row is missing, and
                    // FirstOrDefault then returns null. Unlike GetUserAppPreference, no
                    // sso_services row is required. SessionID echoes the argument rather than a
                    // column.
                    return (from log in dx.sso_service_log
                            join ulog in dx.sso_user_log on log.ssl_id equals ulog.sul_id
                            join user in dx.sso_users on ulog.sul_user_id equals user.ssu_id
                            where log.ssl_log_id == sessionId
                            select new APP_Entity.User.UserDetailsBySessionId
                            {
                                UserID = user.ssu_id,
                                UserName = user.ssu_username,
                                UserDisplayName = user.ssu_displayname,
                                DomainName = user.ssu_domain,
                                SessionID = sessionId
                            }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("UserDetailsDAL GetUserDetailsBySessionId Called..", ex);
                throw;
            }
        }
        /// <summary>
        /// Each preference of the service type as (description, value): the user's own value, else
        /// the master's default.
        /// </summary>
        public List<KeyValuePair<string, string>> GetUserPreferenceByServiceTypeIdDAL(long serviceTypeId, long userId)
        {
            try
            {
                using (DBContext dx = new DBContext())
                {
                    // The let subquery runs once per master row of the service type, inside the
                    // database query. Example: masters A (default "0") and B (default "x"), with a
                    // user row "y" for B, give [(A, "0"), (B, "y")]. No masters yields an empty
                    // list, and because this is a list, not a dictionary, duplicate descriptions
                    // are kept.
                    return (from master in dx.sso_users_preference_master
                            where master.spm_service_type_id == serviceTypeId
                            let pref = dx.sso_users_preference.FirstOrDefault(x => x.sup_ssu_id == userId && x.sup_spm_id == master.spm_id)
                            select new KeyValuePair<string, string>(master.spm_description, pref != null ? pref.sup_description : master.spm_default)).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("UserDetailsDAL GetUserPreferenceByServiceTypeIdDAL Called..", ex);
                throw;
            }
        }
    }
}
