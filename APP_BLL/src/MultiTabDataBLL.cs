/*
 * Passes calls from the business layer straight through to one MultiTabDataDAL instance, adding
 * only error handling. Each method forwards its arguments unchanged and returns the DAL result as
 * is. Any exception is logged and replaced by a fallback value, so no exception reaches the
 * caller. The fallback is "" for most string methods, null for GetDomains and the object-returning
 * methods, and false for CheckApiUser.
 */
using APP_Common;
using APP_DAL;
using APP_Entity;
using APP_Entity.User;
using log4net;
using System;

namespace APP_BLL
{
    public class MultiTabDataBLL
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of the instance.
        /// </summary>
        MultiTabDataDAL multiTabDataDAL;
        ILog Log = LogManager.GetLogger(typeof(MultiTabDataBLL));
        public MultiTabDataBLL()
        {
            multiTabDataDAL = new MultiTabDataDAL();
        }
        /// <summary>
        /// The user is passed through unchanged. On failure "" is returned, so callers cannot tell
        /// a failed lookup from an empty result.
        /// </summary>
        public string CheckOfflineAvailability(User user)
        {
            try
            {
                return multiTabDataDAL.CheckOfflineAvailability(user);
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  CheckOfflineAvailability Called..", ex);
                return "";
            }
        }
        /// <summary>
        /// The same forward-log-fallback pattern is used here and in the two methods below. A
        /// failure gives "", never an exception.
        /// </summary>
        public string GetConfigDetails(APIInputEntity obj)
        {
            try
            {
                return multiTabDataDAL.GetConfigDetails(obj);
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetConfigDetails Called..", ex);
                return "";
            }
        }
        public string GetMasterChildServiceData(APIInputEntity obj)
        {
            try
            {
                return multiTabDataDAL.GetMasterChildServiceData(obj);
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetMasterChildServiceData Called..", ex);
                return "";
            }
        }
        public string GetAssignedServiceList(APIInputEntity obj)
        {
            try
            {
                return multiTabDataDAL.GetAssignedServiceList(obj);
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetAssignedServiceList Called..", ex);
                return "";
            }
        }
        /// <summary>
        /// Unlike the other string methods, a failure here returns null rather than "", so callers
        /// must check for null.
        /// </summary>
        public string GetDomains()
        {
            try
            {
                return multiTabDataDAL.GetDomains();
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetDomains Called..", ex);
                return null;
            }
        }
        /// <summary>
        /// The DAL builds the entity. On failure null is returned, so callers must check for null
        /// before reading fields.
        /// </summary>
        public GetUsersAndServiceTypeId GetUsersAndServiceTypeId()
        {
            try
            {
                return multiTabDataDAL.GetUsersAndServiceTypeId();
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetUsersAndServiceTypeId Called..", ex);
                return null;
            }
        }
        public OfflineUsersAndServicesIds GetOfflineUsersAndServicesIds()
        {
            try
            {
                return multiTabDataDAL.GetOfflineUsersAndServicesIds();
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetOfflineUsersAndServicesIds Called..", ex);
                return null;
            }
        }
        /// <summary>
        /// Takes an input entity, unlike the parameterless GetOfflineUsersAndServicesIds above. It
        /// likewise returns null on failure.
        /// </summary>
        public GetOfflineUsersServicesIds GetOfflineUsersServicesIds(APIInputEntity obj)
        {
            try
            {
                return multiTabDataDAL.GetOfflineUsersServicesIds(obj);
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  GetOfflineUsersServicesIds Called..", ex);
                return null;
            }
        }
        /// <summary>
        /// The credentials go to the DAL exactly as received. An exception gives false, the same
        /// answer as a rejected user.
        /// </summary>
        public bool CheckApiUser(string userName, string password)
        {
            try
            {
                return multiTabDataDAL.CheckApiUser(userName, password);
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataBLL  CheckApiUser Called..", ex);
                return false;
            }
        }

    }
}
