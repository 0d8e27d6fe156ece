/*
 * Gets a bearer token from a web API and builds requests for it, using a URL and credentials held
 * in static WebAPIParam fields that every WebApiCall instance shares. The constructor fills those
 * fields either from an application settings row or from its own arguments. GetToken decrypts the
 * stored user and password and posts them through the private CreateRequest. It then reads the
 * reply with ResponsePostdata and takes access_token from the JSON. The public CreateRequest
 * builds later requests that carry the token.
 */
#region ============= Using Directives ============= 
using TalveRel;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.IO;
using System.Net;
#endregion

namespace TalveRel.APICalling
{
    public class WebApiCall<RequestData>
    {
        /// <summary>
        /// With ISDatabase true, settings are loaded only when all three shared fields are empty,
        /// so values set earlier by any instance are kept. With ISDatabase false, the arguments
        /// overwrite the shared fields for every instance, and the user and password must be in a
        /// form that GetToken's DecryptText accepts.
        /// </summary>
        public WebApiCall(bool ISDatabase= true, string PAMAPIURL = "", string apiUser = "", string apiXwd = "")
        {
            if (ISDatabase)
            {
                if (string.IsNullOrEmpty(TalveRel.APICalling.WebAPIParam.PAMAPIURL) && string.IsNullOrEmpty(WebAPIParam.apiUser)
                   && string.IsNullOrEmpty(WebAPIParam.apiXwd))
                {
                    setAppUrl();
                }
            }
            else
            {
                WebAPIParam.PAMAPIURL = PAMAPIURL;
                WebAPIParam.apiUser = apiUser;
                WebAPIParam.apiXwd = apiXwd;
            }
        }

        /// <summary>
        /// Copies the URL, UserName and Password columns of the first APP011 row into the shared
        /// fields. A null table or an empty table leaves the fields unchanged.
        /// </summary>
        private void setAppUrl()
        {
            try
            {
                LogImages.LogImage_CL ObjOBJLog = new LogImages.LogImage_CL();
                DataTable dtTblAppSettings = ObjOBJLog.GetorSetAppSettings("APP011");
                if (dtTblAppSettings != null)
                {
                    if (dtTblAppSettings.Rows.Count > 0)
                    {
                        // A DBNull cell becomes an empty string through ToString.
                        TalveRel.APICalling.WebAPIParam.PAMAPIURL = Convert.ToString(dtTblAppSettings.Rows[0]["URL"].ToString());
                        WebAPIParam.apiUser = Convert.ToString(dtTblAppSettings.Rows[0]["UserName"].ToString());
                        WebAPIParam.apiXwd = Convert.ToString(dtTblAppSettings.Rows[0]["Password"].ToString());
                    }
                }

                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Each credential is decrypted, converted to UTF-8 bytes and base64-encoded. An Error
        /// string returned by ResponsePostdata is not JSON, so JObject.Parse throws on it. A reply
        /// without access_token yields null.
        /// </summary>
        public string GetToken()
        {
            try
            {
                String token;
                IxleVel.EncryptionDecryption ObjRDPConfdata = new IxleVel.EncryptionDecryption("");
                String PostData = "username=" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ObjRDPConfdata.DecryptText(TalveRel.APICalling.WebAPIParam.apiUser))) + "&password=" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ObjRDPConfdata.DecryptText(TalveRel.APICalling.WebAPIParam.apiXwd))) + "&grant_type=password";
                HttpWebRequest request = CreateRequest(WebAPIParam.PAMAPIURL, PostData);

                string retdata = ResponsePostdata(request);
                JObject JObject = JObject.Parse(retdata);
                 token = (string)JObject.SelectToken("access_token");
                return token;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetResponse sends the request, and the whole body is returned as text. A WebException is
        /// turned into an Error string instead of being thrown, and a 401 without a
        /// WWW-Authenticate header gives an empty string. Other exception types propagate to the
        /// caller.
        /// </summary>
        public string ResponsePostdata(HttpWebRequest request)
        {
            string responseData = string.Empty;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        responseData = new StreamReader(stream).ReadToEnd();
                    }
                }
            }
            catch (WebException oEx)
            {
                using (HttpWebResponse _errorResponse = (HttpWebResponse)oEx.Response)
                if (_errorResponse != null)
                {
                    if (_errorResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        String authHeader = null;
                        authHeader = _errorResponse.GetResponseHeader("WWW-Authenticate");
                        if (authHeader != null)
                        {
                            responseData = "Error : Authentication failed";
                        }
                    }
                    else if (_errorResponse.StatusCode == HttpStatusCode.BadRequest)
                    {
                        responseData = "Error : Bad Request";
                    }
                    else
                    {
                        responseData = "Error : " + oEx.Message.ToString();
                    }
                }
                else
                {
                    responseData = "Error : " + oEx.Message.ToString();
                }
            }
            return responseData;
        }
    
        /// <summary>
        /// Posts form-encoded data to url plus /sellerixToken. ContentLength counts characters,
        /// which here equals the bytes written because the body is only ASCII text. It must be set
        /// before GetRequestStream is called.
        /// </summary>
        private HttpWebRequest CreateRequest(String url, String PostData)
        {
            HttpWebRequest request = null;
            String URLWithAction;
            try
            {
                URLWithAction = url +  "/sellerixToken";
                request = (HttpWebRequest)WebRequest.Create(URLWithAction);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = PostData.Length;
                // An empty body skips opening the request stream, so ContentLength stays zero.
                if (PostData != "")
                {
                    using (Stream stream = request.GetRequestStream())
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            writer.Write(PostData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return request;
        }

        /// <summary>
        /// The body is written here, but the response stays unread until a caller such as
        /// ResponsePostdata asks for it. Any Token other than the empty string adds the header, so
        /// a null Token gives a bare Bearer value.
        /// </summary>
        public HttpWebRequest CreateRequest(String URL, String MethodName, String MethodType, String ContentType, String PostData, String Token)
        {
            HttpWebRequest request = null;
            String URLWithAction;
            try
            {
                URLWithAction = URL + "/" + MethodName;
                request = (HttpWebRequest)WebRequest.Create(URLWithAction);
                request.Method = MethodType;
                request.ContentType = ContentType;
                // ContentLength is the UTF-8 byte count of the body as written.
                request.ContentLength = System.Text.Encoding.UTF8.GetByteCount(PostData);
                if (Token != "")
                {
                    request.Headers.Add("Authorization", "Bearer " + Token);
                }
                if (PostData != "")
                {
                    using (Stream stream = request.GetRequestStream())
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            writer.Write(PostData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return request;
        }




    }


    /// <summary>
    /// Static state shared by all WebApiCall instances: the base URL, the user and password that
    /// GetToken passes through DecryptText, and a cached data-service client.
    /// </summary>
    public static class WebAPIParam
    {

     

        public static String PAMAPIURL = "";
        public static String apiUser = "";
        public static String apiXwd = "";

        /// <summary>
        /// Creates the client on the first call from CommonFunctions.SyneTroDTURL and SyneTroDTWHO.
        /// It then forwards the command with CommonFunctions.ARCOSModeConn and returns the
        /// resulting table.
        /// </summary>
        public static DataTable ReturnDatatable_Webdt(CommandType commandType, string commandText,
                    System.Data.SqlClient.SqlParameter[] pSQLParam)
        {
            DataTable objDataTable = null;
            try
            {
                if (objIARCOSWebAPI == null)
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(TalveRel.CommonFunctions.SyneTroDTURL), SyneTroDTWHO);

                objDataTable = objIARCOSWebAPI.ReturnOptimizedDataTable(commandType, commandText, pSQLParam, TalveRel.CommonFunctions.ARCOSModeConn);
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                objDataTable = null;
                throw ex;
            }
        }

        /// <summary>
        /// Once created, this client is reused, so a later change to SyneTroDTURL is not picked up.
        /// </summary>
        private static SyneTro.IARCOSWebAPI objIARCOSWebAPI = null;
        private static String SyneTroDTWHO = "YOUR_WEB_SERVICE_KEY";
    }

}
