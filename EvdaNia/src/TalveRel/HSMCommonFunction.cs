/*
 * Reads key entries from an HSM through a web API and turns them into UDEKStorage items.
 * GetHSMUDEKList runs the sequence: read the in-use HSM row, decrypt its label, password and slot
 * into a UtimacoInput, load the API settings by app code, decrypt the API credentials, get a
 * token, then post the input and map the returned records. Several helpers catch errors and return
 * null, so a missing setting or token gives an empty list rather than an exception. Errors from
 * the API read itself are rethrown.
 */
using GartaTro;
using EvdaNia;
using IxleVel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TalveRel
{
    public class HSMCommonFunction
    {
        public List<UDEKStorage> GetHSMUDEKList()
        {
            List<UDEKStorage> uDEKStorages = new List<UDEKStorage>();

            try
            {
                HSMDataFunctions hSMDataFunctions = new HSMDataFunctions();
                // Returns null if the query fails, and SetInputdata then catches the resulting
                // error and also returns null.
                DataTable hsminuse = GetHSMDeviceActive();

                //SetInputdata
                UtimacoInput utimacoInput = SetInputdata(hsminuse);
                //GetApI connection String
                DataTable appSettings = GetAppSettings();

                // Missing or empty settings skip the whole read, so the caller gets an empty list.
                if (appSettings != null)
                {
                    if (appSettings.Rows.Count > 0)
                    {
                        //Get UserName ,Password, URL
                        
                        string baseUrl = Convert.ToString(appSettings.Rows[0]["URL"]);
                        string username = CommonFunctions.DecryptText(Convert.ToString(appSettings.Rows[0]["UserName"]));
                        string password = CommonFunctions.DecryptText(Convert.ToString(appSettings.Rows[0]["Password"]));
                        //Generateing token
                        string token = GenerateToken(baseUrl, username, password);
                        // GenerateToken returns null on any error, which also leaves the list
                        // empty.
                        if (token != null)
                        {
                            
                            // Null here means the API answered with Success set to false.
                            List<UtimacoHSMData> utimacoHSM = ReadDataFromHSM(baseUrl, token, utimacoInput);
                            if(utimacoHSM != null)
                            {
                                for(int i = 0; i <= utimacoHSM.Count -1; i++)
                                {
                                    // StartDate is always converted and throws on a value it
                                    // cannot parse. An empty or null EndDate becomes a null
                                    // DateTime, so such an entry has no end date.
                                    uDEKStorages.Add(new UDEKStorage
                                    {
                                        udek1 = utimacoHSM[i].Udek1,
                                        udek2 = utimacoHSM[i].Udek2,
                                        StartDate = Convert.ToDateTime(utimacoHSM[i].StartDate),
                                        EndDate = string.IsNullOrEmpty(utimacoHSM[i].EndDate) ? (DateTime?)null : Convert.ToDateTime(utimacoHSM[i].EndDate)
                                    });

                                }

                            }
                        }
               

                    }

                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            return uDEKStorages;
        }

        /// <summary>
        /// Reads only the first row. Any failure returns null instead of throwing, including a null
        /// table, a table with no rows, or a slot that does not decrypt to an integer.
        /// </summary>
        private UtimacoInput SetInputdata(DataTable dataTable)
        {
            try
            {
                UtimacoInput utimacoInput = new UtimacoInput();
                utimacoInput.HSMLabel = CommonFunctions.DecryptText(Convert.ToString(dataTable.Rows[0]["KeyLabel"]));
                utimacoInput.HSMPwd = CommonFunctions.DecryptText(Convert.ToString(dataTable.Rows[0]["Password"]));
                utimacoInput.HSMSlot= Convert.ToInt32(CommonFunctions.DecryptText(Convert.ToString(dataTable.Rows[0]["SlotNo"])));
                return utimacoInput;

            }
            catch (Exception)
            {
                return null;
            }
        }
        private string GenerateToken(string baseUrl, string username, string password)
        {
            try
            {
                APIClient aPI = new APIClient();

                return aPI.GetToken(baseUrl,  username,  password);
            }
                catch (Exception)
            {
                return null;

            }
          
        }
        /// <summary>
        /// Selects the settings for app code APP009 with action selectid. GetorSetAppSettings
        /// already returns an empty table on database errors, and this wrapper turns any other
        /// error into null.
        /// </summary>
        private DataTable GetAppSettings()
        {
            try
            {
                global::EvdaNia.AppSettings objApp = new global::EvdaNia.AppSettings();
                objApp.ActionType = "selectid";
                objApp.AppCode = "APP009";
                HSMDataFunctions hSMDataFunctions = new HSMDataFunctions();
                DataTable dataTable = hSMDataFunctions.GetorSetAppSettings(objApp);
                return dataTable;

            }
            catch (Exception)
            {

                return null;
            }
        }
        /// <summary>
        /// Serializes the input to JSON, posts it with the token to the ReadDataFromHSMUtimaco
        /// route, and reads the boolean Success field. Only when Success is true is the Result
        /// array converted to UtimacoHSMData items.
        /// </summary>
        private List<UtimacoHSMData> ReadDataFromHSM(string apiUrl, string Token, UtimacoInput utimacoInput)
        {
            try
            {
                string JsonData = JsonConvert.SerializeObject(utimacoInput);
                APIClient apI = new APIClient();
                JObject jObject = apI.GetOrSetDataToHSM(apiUrl, "api/HSMUtimaco/ReadDataFromHSMUtimaco", "POST", "application/json", JsonData, Token);
                bool success = (bool)jObject.SelectToken("Success");
                if (success)
                {
                    JArray ja = (JArray)jObject.SelectToken("Result");
                   return ja.ToObject<List<UtimacoHSMData>>();
                  
                }
                return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Asks usp_sso_hsm_config, through GetHSMData, for the device marked in use with action
        /// GETINUSE. The caller reads only the first row.
        /// </summary>
        private DataTable GetHSMDeviceActive ()
        {
            try
            {
                HSMDataFunctions hSMDataFunctions = new HSMDataFunctions();
                return hSMDataFunctions.GetHSMData("GETINUSE");

            }
            catch(Exception)
            {
                return null;
            }
        }

        
    }
}
