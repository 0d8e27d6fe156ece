/*
 * Forwards user session and preference lookups to a UserDetailsDAL made in the constructor. The
 * session lookup logs and rethrows the caught exception object. The three preference lookups log
 * and then throw a new plain Exception that carries only the original message, so callers lose the
 * original exception type and its inner exception.
 */
using System;
using System.Collections.Generic;
using APP_DAL;
using APP_Entity;
using APP_Entity.User;
using log4net;

namespace APP_BLL
{
    public class UserDetailsBLL
    {
        UserDetailsDAL _userDetaisDAL;
        ILog Log = LogManager.GetLogger(typeof(UserDetailsDAL));
        public UserDetailsBLL()
        {
            _userDetaisDAL = new UserDetailsDAL();
        }

        /// <summary>
        /// The session id goes straight to the DAL, and the result is returned unchanged.
        /// </summary>
        public UserDetailsBySessionId GetUserDetailsBySessionId(long sessionId)
        {
            try
            {
               
                return _userDetaisDAL.GetUserDetailsBySessionId(sessionId);
             
            }
            catch (Exception ax)
            {
                Log.Error("userDetaisDAL GetServiceIDFromLog Called..", ax);
                throw ax;
            }

        }

        /// <summary>
        /// Takes a session id in addition to the preference and user ids. GetUserPreference, below
        /// it, takes only the two ids and calls a different DAL method.
        /// </summary>
        public string GetUserAppPreference(long preferenceId, long userId, long SessionId)
        {
            try
            {
                return _userDetaisDAL.GetUserAppPreference(preferenceId, userId,SessionId);
            }
            catch (Exception ax)
            {
                Log.Error(ax);
                throw new Exception(ax.Message.ToString());
            }
        }
        public string GetUserPreference(long preferenceId, long userId)
        {
            try
            {
                return _userDetaisDAL.GetUserPreferenceDAL(preferenceId, userId);
            }
            catch (Exception ax)
            {
                Log.Error(ax);
                throw new Exception(ax.Message.ToString());
            }
        }
        /// <summary>
        /// Returns the DAL's key/value string pairs for the service type and user as they come.
        /// </summary>
        public List<KeyValuePair<string, string>> GetUserPreferenceByServiceTypeId(long serviceTypeId, long userId)
        {
            try
            {
                return _userDetaisDAL.GetUserPreferenceByServiceTypeIdDAL(serviceTypeId,userId);
            }
            catch (Exception ax)
            {
                Log.Error(ax);
                throw new Exception(ax.Message.ToString());
            }
        }
    }
}
