/*
 * Wraps UIAutomationDAL to fetch UI automation records and images. The two image lookups by
 * service id share one generic DAL entry point, UiAutomationAccess. They choose the operation by
 * writing an action code into the caller's UIAutomationData before passing it on. The other two
 * methods call their own DAL methods. Every method logs a failure and rethrows it with a bare
 * throw.
 */
using System;
using System.Collections.Generic;

using APP_DAL;
using APP_Entity;
using APP_Common;
using APP_Entity.CustomeModels;
using log4net;

namespace APP_BLL
{
    public class UIAutomationBLL
    {
        UIAutomationDAL uiAutomationDAL;

        ILog Log = LogManager.GetLogger(typeof(UIAutomationBLL));

        public UIAutomationBLL()
        {
            uiAutomationDAL = new UIAutomationDAL();
        }

        public List<UIAutomationData> GetFileImagebyServiceId(UIAutomationData autDataAccess)
        {
            try
            {
                // This overwrites ActionType on the object the caller passed in, and the new value
                // stays on that object after the call. The generic argument tells the DAL to
                // return a list of UIAutomationData.
                autDataAccess.ActionType = "GET_FILE_IMAGE";
                return uiAutomationDAL.UiAutomationAccess<List<UIAutomationData>>(autDataAccess);
            }
            catch (Exception ax)
            {
                Log.Error("UIAutomationBLL  GetFileImagebyServiceId Called..", ax);
                throw;
            }
        }
        public List<UIAutomationData> GetImagebyServiceId(UIAutomationData autDataAccess)
        {
            try
            {
                // Takes the same path as GetFileImagebyServiceId. Only the action code written
                // into the request differs.
                autDataAccess.ActionType = "GET_IMAGE";
                return uiAutomationDAL.UiAutomationAccess<List<UIAutomationData>>(autDataAccess);
            }
            catch (Exception ax)
            {
                Log.Error("UIAutomationBLL  GetImagebyServiceId Called..", ax);
                throw;
            }
        }
        /// <summary>
        /// Get Service Type Image
        /// </summary>
        public List<UIAutomationData> GetImageByServiceTypeId(int serviceTypeId)
        {
            try
            {
                // Looks up by service type id alone through its own DAL method, with no action
                // code set.
                return uiAutomationDAL.GetImageByServiceTypeId(serviceTypeId);
            }
            catch (Exception ax)
            {
                Log.Error("UIAutomationBLL  GetImageByServiceTypeId Called..", ax);
                throw;
            }
        }

        /// <summary>
        /// keepMetaData is forwarded unchanged. Any effect it has comes from the DAL, not from this
        /// layer.
        /// </summary>
        public List<UIAutomationData> GetUIAutomationDetails(UIAutomationData objUIAutomationData,bool keepMetaData)
        {
            try
            {
                return uiAutomationDAL.GetUIAutomationDetails(objUIAutomationData,keepMetaData);
            }
            catch (Exception ax)
            {
                Log.Error("UIAutomationBLL  GetUIAutomationDetails Called..", ax);
                throw;
            }
        }
    }
}
