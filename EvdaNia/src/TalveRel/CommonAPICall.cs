/*
 * Makes one HTTP call to a service endpoint and reports success as a boolean.
 * PasswordIntimationCall first runs GetAPIDetails, which takes the URL from a looked-up settings
 * row and sets the content type, method and query value on this instance. CallMethod then builds
 * the request through CreateRequest and returns either the response body or a string starting
 * "Error : ". The caller decides success by searching that string for "ERROR".
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Data;

namespace TalveRel
{
    public class CommonAPICall
    {
        public string ServerIp = string.Empty;
        public string strContentType = "application/json charset:utf-8";
        public string strMethodName = string.Empty;
        public string strMethodType = "GET";
        public string ServiceTypeId = string.Empty;
        public string UserName = string.Empty;
        public string DbInstanceName = string.Empty;
        public string strPassword = string.Empty;
        public string strMacAddress = string.Empty;
        public string strURL = string.Empty;
        /// <summary>
        /// GetAPIDetails turns this number into parametersval with ToString, so even 0 becomes "0"
        /// and a ServiceID query is appended.
        /// </summary>
        public int strServiceID = 0;
        public string AcceptHeaderString = string.Empty;
        public string userAgent = string.Empty;
        public string parametersval = string.Empty;
        public bool IsProxyEnabled = false;
        public string ProxyURL = string.Empty;
        public string ProxyUserName = string.Empty;
        public string ProxyPassword = string.Empty;
        public string NetworkUserName = string.Empty;
        public string NetworkPassword = string.Empty;
        public string ActionType = string.Empty;
        public string Value = string.Empty;
        public bool isPasschange = false;
        


        /// <summary>
        /// Perform the password intimation action against the server from client EXE
        /// </summary>
        public bool PasswordIntimationCall(CommonAPICall objAPI)
        {
            // ActionType, Value and strServiceID are read from objAPI, but the looked-up settings
            // land on this instance, which CallMethod then uses. This call sits outside the try,
            // so lookup exceptions reach the caller instead of returning false.
            GetAPIDetails(objAPI, objAPI.ActionType.ToString(), objAPI.Value.ToString());
            try
            {
                string responseFromServer = CallMethod();
                // The check ignores case, so the "Error : " strings from CallMethod count as
                // failures. So does any server body containing "error". An empty body returns
                // true.
                if (responseFromServer.ToUpper().Contains("ERROR"))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Craete a web request for the windows service
        /// </summary>
        public HttpWebRequest CreateRequest()
        {
            string strFinalURL = strURL;
            HttpWebRequest request = null;

            // The method name is joined with a backslash. For example, strURL "base" and
            // strMethodName "Send" give "base\Send".
            if (strMethodName != "")
                strFinalURL = strFinalURL + "\\" + Convert.ToString(strMethodName);
            // The value is appended without encoding. For example, parametersval "7" gives
            // "?ServiceID=7".
            if (parametersval != "")
                request = (HttpWebRequest)WebRequest.Create(strFinalURL + "?ServiceID=" + parametersval);
            else
                request = (HttpWebRequest)WebRequest.Create(strFinalURL);

            request.Method = strMethodType;
            request.ContentType = strContentType;
            // No body is ever written, so a POST goes out with zero length.
            request.ContentLength = 0;

            if (strFinalURL.ToUpper().StartsWith("HTTPS"))
            {
                // This replaces the process-wide callback, so it affects every later request in
                // the process. It accepts a certificate only when there are no policy errors.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback((sender, certificate, chain, policyErrors) => policyErrors == System.Net.Security.SslPolicyErrors.None);
            }

            return request;
        }

        /// <summary>
        /// Call the method accordingly using HTTP to work with the windows service
        /// </summary>
        public string CallMethod()
        {
            HttpWebRequest request = CreateRequest();
            string responseFromServer = string.Empty;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream dataStream = response.GetResponseStream())
                    {
                        responseFromServer = new StreamReader(dataStream).ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                // ex.Response is null when no HTTP response arrived, for example on a connection
                // failure. In that case the exception message is used.
                using (var response = (HttpWebResponse)ex.Response)
                if (response != null)
                {
                    // A 401 without a WWW-Authenticate header leaves responseFromServer empty.
                    // PasswordIntimationCall then treats that empty result as success.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        string resuthentication = null;
                        resuthentication = response.GetResponseHeader("WWW-Authenticate");

                        if (resuthentication != null)
                        {
                            responseFromServer = "Error : Authentication failed";
                        }
                    }
                    else if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        responseFromServer = "Error : Bad Request";
                    }
                    else
                    {
                        responseFromServer = "Error : " + ex.Message.ToString();
                    }
                }
                else
                {
                    responseFromServer = "Error : " + ex.Message.ToString();
                }
            }

            return responseFromServer;
        }


        /// <summary>
        /// Gets the API Details
        /// </summary>
        public void GetAPIDetails(CommonAPICall objAPI, string ActionType, string APIType)
        {
            // Only the first row is used. A null or empty table leaves every field as it was,
            // including the default GET method.
            DataTable dtAPIDetails = CommonFunctions.GetAPIDetails(ActionType, APIType);
            if (dtAPIDetails != null)
            {
                if (dtAPIDetails.Rows.Count > 0)
                {
                    strURL = dtAPIDetails.Rows[0]["aps_defaultvalue"].ToString();
                    strContentType = "application/json charset:utf-8";
                    // The method is always set to POST whenever a row is found.
                    strMethodType = "POST";
                    parametersval = objAPI.strServiceID.ToString();
                }
            }
        }
    }
}
