/*
 * Saves data received from the API through one SaveAPIOutputDAL instance. Each method passes its
 * APIInputEntity through unchanged and returns the DAL's string result. An exception is logged and
 * replaced by "", so callers see failure and an empty result the same way.
 */
using APP_Common;
using APP_DAL;
using APP_Entity;
using log4net;
using System;

namespace APP_BLL
{
    public class SaveAPIOutputBLL
    {
        /// <summary>
        /// Created once in the constructor and shared by all five save methods.
        /// </summary>
        SaveAPIOutputDAL saveAPIOutputDAL;
        ILog Log = LogManager.GetLogger(typeof(SaveAPIOutputBLL));
        public SaveAPIOutputBLL()
        {
            saveAPIOutputDAL = new SaveAPIOutputDAL();
        }
        /// <summary>
        /// Failures here are logged under a GetConfigDetails message.
        /// </summary>
        public string SaveConfigDetails(APIInputEntity obj)
        {
            try
            {
                return saveAPIOutputDAL.SaveConfigDetails(obj);
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputBLL  GetConfigDetails Called..", ex);
                return "";
            }
        }
        public string SaveDomains(APIInputEntity obj)
        {
            try
            {
                return saveAPIOutputDAL.SaveDomains(obj);
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputBLL  SaveDomains Called..", ex);
                return "";
            }
        }
        public string SaveAssignedServiceList(APIInputEntity obj)
        {
            try
            {
                return saveAPIOutputDAL.SaveAssignedServiceList(obj);
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputBLL  SaveAssignedServiceList Called..", ex);
                return "";
            }
        }
        public string SaveChildProcesses(APIInputEntity obj)
        {
            try
            {
                return saveAPIOutputDAL.SaveChildProcesses(obj);
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputBLL  SaveChildProcesses Called..", ex);
                return "";
            }
        }
        /// <summary>
        /// Like the others, this returns "" on any exception rather than rethrowing.
        /// </summary>
        public string SaveGetServiceDetails(APIInputEntity obj)
        {
            try
            {
                return saveAPIOutputDAL.SaveGetServiceDetails(obj);
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputBLL  SaveGetServiceDetails Called..", ex);
                return "";
            }
        }
    }
}
