/*
 * Reads UI automation image records by joining service-to-image mapping rows with image master
 * rows, and shapes each match into UIAutomationData with nullable ids turned into 0. Three read
 * paths exist: a generic method chosen by an action-type string that swallows errors and returns
 * null, a lookup by service type that logs and rethrows, and a detail lookup that picks its filter
 * from whichever ids are non-zero. Each call opens and disposes its own DBContext, so no database
 * state is shared between calls.
 */
using System;
using System.Linq;
using APP_Common;
using log4net;
using APP_Entity.CustomeModels;
using APP_DAL.EFModels;
using System.Collections.Generic;

namespace APP_DAL
{
    /// <summary>
    /// UI automation data access layer
    /// </summary>
    public class UIAutomationDAL
    {        
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public UIAutomationDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }

        #endregion

        #region Variables
        private EncryptDecrypt encryptDecrypt;
        public int EncryptionLevel { get; private set; }

        /// <summary>
        /// Logger for this type; only the two methods that log and rethrow use it.
        /// </summary>
        private ILog Log = LogManager.GetLogger(typeof(UIAutomationDAL));
        #endregion

        #region CRUD Operations     
        /// <summary>
        /// Get ImagePath/Image Content based on action type        
        /// </summary>
        /// <param name="autDataAccess">UI Automation Data</param>
        /// <returns>T : Dynamic Response based on Data Access Call Type 
        /// </returns>       
        public T UiAutomationAccess<T>(UIAutomationData autDataAccess)
        {
            // Declared dynamic so the list built below can be returned as the caller's T; T must
            // accept a List<UIAutomationData> or the conversion at return fails.
            dynamic returnResult = null;
            try
            {
                // The action type is matched case-insensitively, so "get_image" works too; a null
                // ActionType throws here and ends in the catch, giving null.
                if(autDataAccess.ActionType.ToUpperInvariant() == "GET_IMAGE")
                {
                    using (DBContext dbContext = new DBContext())
                    {   
                        // Inner join, so mapping rows with no matching master row are left out;
                        // this branch filters by ServiceId and returns the JSON image column.
                        returnResult = (from map in dbContext.sso_UiAutoServiceImageMapping
                                        where map.ServiceId == autDataAccess.ServiceId 
                                        join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                        select new UIAutomationData()
                                            {
                                                ImageDetails = mast.uia_jsonImage,
                                                ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                                ServiceTypeId = autDataAccess.ServiceTypeId,
                                                ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0
                                            }).ToList();
                        return returnResult;
                    }
                }
                else if(autDataAccess.ActionType.ToUpperInvariant() == "GET_FILE_IMAGE")
                { 
                    using (DBContext dbContext = new DBContext())
                    {                       
                        // Same join as GET_IMAGE, but filtered by service type and returning the
                        // file image column instead of the JSON one.
                        returnResult = (from map in dbContext.sso_UiAutoServiceImageMapping
                                        where map.ServiceTypeID == autDataAccess.ServiceTypeId
                                        join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                        select new UIAutomationData()
                                            {
                                                ImageDetails = mast.uia_FileImage,
                                                ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                                ServiceTypeId = autDataAccess.ServiceTypeId,
                                                ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0
                                            }).ToList();
                        return returnResult;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure is turned into a null result; nothing is logged or rethrown here.
                returnResult = null;                
            }

            // Reached when the action type matches neither value or after a caught failure, so the
            // caller gets null in both cases.
            return returnResult;
        }

        /// <summary>
        /// To Get Image Details
        /// </summary>
        /// <returns></returns>
        public List<UIAutomationData> GetImageByServiceTypeId(int serviceTypeId)
        {
            try
            {
                using (DBContext dbContext = new DBContext())
                {
                    // Same query as the GET_FILE_IMAGE action, but typed as a list and with errors
                    // logged and rethrown instead of returned as null.
                    var ImageListData = (from map in dbContext.sso_UiAutoServiceImageMapping
                                    where map.ServiceTypeID == serviceTypeId
                                    join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                    select new UIAutomationData()
                                    {
                                        ImageDetails = mast.uia_FileImage,
                                        ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                        ServiceTypeId = serviceTypeId,
                                        ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0
                                    }).ToList();

                    return ImageListData;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown with its stack trace kept.
                Log.Error("UIAutomationDAL  GetImageByServiceTypeId Called..", ex);
                throw;
            }
        }

        /// <summary>
        /// To Get UI Automation Details
        /// </summary>
        /// <param name="objUIAutomationData"></param>
        /// <returns>List<UIAutomationData></returns>
        public List<UIAutomationData> GetUIAutomationDetails(UIAutomationData objUIAutomationData, bool keepMetaData)
        {
            // Starts as an empty list, so when ImageId, ServiceId and ServiceTypeId are all 0 no
            // branch runs and an empty list is returned.
            List<UIAutomationData> returnResult = new List<UIAutomationData>();
            try
            {
                using (DBContext dbContext = new DBContext())
                {
                    // A non-zero ImageId takes priority: the service ids in the request are then
                    // ignored.
                    if (objUIAutomationData.ImageId != 0) 
                    {
                        returnResult = (from map in dbContext.sso_UiAutoServiceImageMapping
                                        where map.Img_Id == objUIAutomationData.ImageId
                                        join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                        select new UIAutomationData()
                                        {
                                            // These branches fill all three content columns: JSON
                                            // image, file image and configuration data.
                                            ImageDetails = mast.uia_jsonImage,
                                            ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                            ServiceTypeId = map.ServiceTypeID != null ? (int)map.ServiceTypeID.Value : 0,
                                            ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0,
                                            FileDetails = mast.uia_FileImage,
                                            ConfigurationDetails = mast.uia_ConfigurationData
                                        }).ToList();
                    }
                    else if (objUIAutomationData.ServiceId != 0 && objUIAutomationData.ServiceTypeId != 0)
                    {
                        // Matches rows of the given service plus service-type rows whose ServiceId
                        // is null, so type-wide records can stand in for service-specific ones.
                        var data = (from map in dbContext.sso_UiAutoServiceImageMapping
                                        where map.ServiceId == objUIAutomationData.ServiceId || (map.ServiceId == null && map.ServiceTypeID == objUIAutomationData.ServiceTypeId)
                                        join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                        select new UIAutomationData()
                                        {
                                            ImageDetails = mast.uia_jsonImage,
                                            ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                            ServiceTypeId = map.ServiceTypeID != null ? (int)map.ServiceTypeID.Value : 0,
                                            ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0,
                                            FileDetails = mast.uia_FileImage,
                                            ConfigurationDetails = mast.uia_ConfigurationData
                                        }).ToList();

                        // Fallback record holding only the requested ServiceTypeId; if no rows
                        // match, this is the single element returned.
                        UIAutomationData returnData = new UIAutomationData() { ServiceTypeId = objUIAutomationData.ServiceTypeId };

                        // A row that has both JSON and file image is preferred and taken whole.
                        // With no ordering in the query, "first" follows the order the rows come
                        // back in.
                        if (data.Any(x => !String.IsNullOrEmpty(x.ImageDetails) && !String.IsNullOrEmpty(x.FileDetails)))
                        {
                            // When this row is taken, its own ServiceId, ServiceTypeId and ImageId
                            // replace the fallback values.
                            returnData = data.FirstOrDefault(x => !String.IsNullOrEmpty(x.ImageDetails) && !String.IsNullOrEmpty(x.FileDetails));
                        }
                        else
                        {
                            // Otherwise the record is pieced together field by field from the
                            // first row that has each value, and its ServiceId and ImageId stay 0.
                            if (data.Any(x => !String.IsNullOrEmpty(x.ImageDetails)))
                                returnData.ImageDetails = data.FirstOrDefault(x => !String.IsNullOrEmpty(x.ImageDetails)).ImageDetails;

                            if (data.Any(x => !String.IsNullOrEmpty(x.FileDetails)))
                                returnData.FileDetails = data.FirstOrDefault(x => !String.IsNullOrEmpty(x.FileDetails)).FileDetails;

                            // Configuration data is only merged in this path; in the branch above
                            // it comes with the chosen row, even if that row's value is empty.
                            if (data.Any(x => !String.IsNullOrEmpty(x.ConfigurationDetails)))
                                returnData.ConfigurationDetails = data.FirstOrDefault(x => !String.IsNullOrEmpty(x.ConfigurationDetails)).ConfigurationDetails;
                        }

                        // This branch always returns exactly one record, built from however many
                        // rows matched.
                        returnResult.Add(returnData);

                    }
                    else if (objUIAutomationData.ServiceId != 0)
                    {

                        // Used only when ServiceTypeId is 0, so type-wide rows are not included
                        // here.
                        returnResult = (from map in dbContext.sso_UiAutoServiceImageMapping
                                        where map.ServiceId == objUIAutomationData.ServiceId
                                        join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                        select new UIAutomationData()
                                        {
                                            ImageDetails = mast.uia_jsonImage,
                                            ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                            ServiceTypeId = map.ServiceTypeID != null ? (int)map.ServiceTypeID.Value : 0,
                                            ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0,
                                            FileDetails = mast.uia_FileImage,
                                            ConfigurationDetails = mast.uia_ConfigurationData
                                        }).ToList();
                    }
                    else if (objUIAutomationData.ServiceTypeId != 0)
                    {
                        // Used only when ServiceId is 0: returns every row of the service type,
                        // with or without a ServiceId.
                        returnResult = (from map in dbContext.sso_UiAutoServiceImageMapping
                                        where map.ServiceTypeID == objUIAutomationData.ServiceTypeId
                                        join mast in dbContext.sso_UiautoImageMaster on map.Img_Id equals mast.uia_id
                                        select new UIAutomationData()
                                        {
                                            ImageDetails = mast.uia_jsonImage,
                                            ServiceId = map.ServiceId != null ? (int)map.ServiceId.Value : 0,
                                            ServiceTypeId = map.ServiceTypeID != null ? (int)map.ServiceTypeID.Value : 0,
                                            ImageId = map.Img_Id != null ? (int)map.Img_Id.Value : 0,
                                            FileDetails = mast.uia_FileImage,
                                            ConfigurationDetails = mast.uia_ConfigurationData
                                        }).ToList();
                    }

                    //remove indicaton json part added to the json
                    String jsonSeparator = "--steps--";
                    // Strips the prefix before the first "--steps--" marker, e.g.
                    // "meta--steps--{}" finds the marker at index 4, adds its length 9, and keeps
                    // the text from index 13, "{}".
                    returnResult.ForEach(data =>
                    {
                        // Runs only when keepMetaData is false; JSON without the marker is left as
                        // is, and only ImageDetails is changed.
                        if (!keepMetaData && !String.IsNullOrEmpty(data.ImageDetails) && data.ImageDetails.Contains(jsonSeparator))
                        {
                            data.ImageDetails = data.ImageDetails.Substring(data.ImageDetails.IndexOf(jsonSeparator) + jsonSeparator.Length);
                        }
                    });

                    // Returned while still inside the using block; the entities were already
                    // copied into new objects by ToList.
                    return returnResult;
                }
            }
            catch (Exception ex)
            {
                // Unlike UiAutomationAccess, failures are logged and rethrown rather than turned
                // into null.
                Log.Error("UIAutomationDAL  GetUIAutomationDetails Called..", ex);
                throw;
            }
        }
        #endregion
    }

}
