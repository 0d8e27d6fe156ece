/*
 * Passes activity and access-control log records through to ActivityLogsDAL, which the constructor
 * creates once per instance and both methods share. Each method returns the DAL's list result
 * unchanged. On any exception it logs the error through log4net and rethrows it, so callers still
 * see the original failure.
 */
using System;
using System.Collections.Generic;
using APP_Entity.CustomeModels;
using APP_DAL;
using log4net.Config;
using log4net;
using APP_Common;

namespace APP_BLL
{
    public class ActivityLogsBLL
    {
        #region Global Variables
        ActivityLogsDAL activityLogsDAL;
        ILog Log = LogManager.GetLogger(typeof(ActivityLogsBLL));
        #endregion

        #region Constructor
        public ActivityLogsBLL()
        {
            activityLogsDAL = new ActivityLogsDAL();
        }
        #endregion

        public List<sso_user_activityLog> TextInsertLogs(sso_user_activityLog psrDataAccess)
        {

            try
            {
                return activityLogsDAL.TextInsertLogs(psrDataAccess);
            }
            catch (Exception e)
            {
                Log.Error("ActivityLogsBLL  -SDC-GetAppSettings-", e);
                throw;
            }

        }

        public List<AccessControlLogData> PsrInsertLogs(AccessControlLogData psrDataAccess)
        {
            try
            {
                // The type argument given to the generic DAL call sets its return type to a list
                // of AccessControlLogData.
                return activityLogsDAL.AccessControlLogs<List<AccessControlLogData>>(psrDataAccess);
            }
            catch (Exception e)
            {
                Log.Error("API:AL0002", e);
                throw;
            }
        }
    }
}
