/*
 * Forwards EndServiceLog to RASynDAL. Any exception is logged and rethrown, so a failure reaches
 * the caller instead of being turned into a fallback value.
 */
using APP_Common;
using APP_DAL;
using APP_Entity;
using log4net;
using System;
using System.Collections.Generic;

namespace APP_BLL
{
    public class RASynBLL
    {
        RASynDAL _RASynDAL;
        /// <summary>
        /// Entries from this class are written under the UserDetailsDAL logger name.
        /// </summary>
        ILog Log = LogManager.GetLogger(typeof(UserDetailsDAL));
        public RASynBLL()
        {
            _RASynDAL = new RASynDAL();
        }

        public List<string> EndServiceLog(string ServerConnectionLogID, string LogoutTimeFlag)
        {
            try
            {
                return _RASynDAL.EndServiceLog(ServerConnectionLogID, LogoutTimeFlag);
            }
            catch(Exception ex)
            {
                Log.Error("RASynBLL EndServiceLog Called..", ex);
                throw ex;
            }
            
        }
    }
}
