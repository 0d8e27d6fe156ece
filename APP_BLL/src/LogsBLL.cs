/*
 * Wraps a data-access object for session and command logs, passing each call straight through and
 * logging any exception with log4net. The service-ID lookup swallows failures, while the other
 * three methods log the exception and rethrow it.
 */
using System;
using System.Collections.Generic;

namespace APP_BLL
{
    public class LogsBLL
    {        
        /// <summary>
        /// Created once in the constructor and shared by every method of this instance.
        /// </summary>
        APP_DAL.LogsDAL logsDAL;
        log4net.ILog Log = log4net.LogManager.GetLogger(typeof(APP_DAL.LogsDAL));

        public LogsBLL()
        {
            logsDAL = new APP_DAL.LogsDAL();
        }

        /// <summary>
        /// On any exception the caller gets an empty string instead of an exception.
        /// </summary>
        public string GetServiceIDFromLog(long sessionid)
        {
            try
            {
               
                return logsDAL.GetServiceIDFromLog(sessionid);
            }
            catch (Exception ap)
            {
                Log.Error("logsDAL GetServiceIDFromLog Called..", ap);
                return "";
            }

        }
        /// <summary>
        /// Unlike the service-ID lookup, a failure here is logged and then rethrown to the caller.
        /// </summary>
        public List<APP_Entity.CustomeModels.ServiceLog> GetServiceLog(long sessionid)
        {
            try
            {
                return logsDAL.GetServiceLog(sessionid);
            }
            catch (Exception ap)
            {
                Log.Error("logsDAL GetServiceIDFromLog Called..", ap);
                throw ap;
            }
        }
        public string CommandSessionLog(APP_Entity.CustomeModels.CommandsessionLog objLog)
        {
            try
            {
                return logsDAL.CommandSessionLog(objLog);
            }
            catch (Exception ap)
            {
                Log.Error("logsDAL CommandSessionLog Called..", ap);
                throw ap;
            }
        }
        /// <summary>
        /// Takes no filter, so the result is whatever set the data layer returns.
        /// </summary>
        public List<APP_DAL.EFModels.offline_ssh_logs> GetCommandSessionLog()
        {
            try
            {
                return logsDAL.GetCommandSessionLog();
            }
            catch (Exception ap)
            {
                Log.Error("logsDAL CommandSessionLog Called..", ap);
                throw ap;
            }
        }
    }
}
