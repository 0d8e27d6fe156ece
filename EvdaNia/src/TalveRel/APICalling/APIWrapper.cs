/*
 * Wraps HTTP calls to the web API. The base URL, user and apiXwd live in the static APIParam
 * class. The constructor fills them from the APP001 app setting only while all three are empty, so
 * later instances reuse them. GetToken posts decrypted, Base64-encoded credentials to the token
 * path and returns access_token, while GetAPIResponse sends any method with a bearer token and
 * parses the reply as JSON. Both build the request with a CreateRequest overload and then read it
 * through ResponsePostdata, which turns HTTP failures into "Error : ..." strings.
 */
using IxleVel;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.SqlClient;
using ARCOSDataAccess;

namespace TalveRel.APICalling
{
    public class APIWrapper
    {

        public APIWrapper()
        {
            // Because of the &&, settings are loaded only when URL, user and apiXwd are all empty;
            // if any one is set, all three are left as they are.
            if (string.IsNullOrEmpty(TalveRel.APICalling.APIParam.PAMAPIURL) && string.IsNullOrEmpty(TalveRel.APICalling.APIParam.apiUser) && string.IsNullOrEmpty(TalveRel.APICalling.APIParam.apiXwd))
            {
                setAppUrl();
            }
        }
        private void setAppUrl()
        {
            try
            {
                DataTable dt_apiset = CommonFunctions.GetorSetAppSettings("selectid", "APP001");
                if (dt_apiset != null)
                {
                    if (dt_apiset.Rows.Count > 0)
                    {
                        TalveRel.APICalling.APIParam.PAMAPIURL = Convert.ToString(dt_apiset.Rows[0]["URL"]);
                        TalveRel.APICalling.APIParam.apiUser = Convert.ToString(dt_apiset.Rows[0]["UserName"]);
                        TalveRel.APICalling.APIParam.apiXwd = Convert.ToString(dt_apiset.Rows[0]["Password"]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetToken()
        {
            try
            {
                EncryptionDecryption dcry = new EncryptionDecryption("");
                // apiUser and apiXwd are stored in the form DecryptText takes. Each is decrypted,
                // UTF-8 encoded and sent as Base64, so the form fields carry Base64 text rather
                // than the plain values.
                string username = Convert.ToBase64String(Encoding.UTF8.GetBytes(dcry.DecryptText(APIParam.apiUser)));
                string Postdata;
                Postdata = "username=" + username;
                string password = Convert.ToBase64String(Encoding.UTF8.GetBytes(dcry.DecryptText(APIParam.apiXwd)));
                Postdata = Postdata + "&password=" + password;
                Postdata = Postdata + "&grant_type=password";
                HttpWebRequest request = CreateRequest(APIParam.PAMAPIURL, Postdata);
                string result = ResponsePostdata(request);
                // If ResponsePostdata returned one of its "Error : ..." strings, JObject.Parse
                // throws and the catch turns that into a null token. A reply with no access_token
                // also yields null.
                JObject json = JObject.Parse(result);
                string token = (string)json.SelectToken("access_token");
                return token;

            }
            catch (Exception)
            {
                return null;
            }


        }
        public JObject GetAPIResponse(string URL, string MethodName, string MethodType, string ContentType, string PostData, string Token)
        {
            try
            {
                HttpWebRequest request = CreateRequest(URL, MethodName, MethodType, ContentType, PostData, Token);
                string result = ResponsePostdata(request);
                // Unlike GetToken, failures here reach the caller: an "Error : ..." body is not
                // JSON, so Parse throws and the exception is rethrown.
                JObject json = JObject.Parse(result);

                return json;


            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Reads the whole response body as text. A WebException becomes a message string instead
        /// of being rethrown, while any other exception propagates.
        /// </summary>
        private string ResponsePostdata(HttpWebRequest request)
        {
            string StrResult = string.Empty;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        StrResult = (new StreamReader(stream)).ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                // ex.Response is null when no HTTP reply arrived, for example on a refused
                // connection; then only the exception message is returned.
                using (var response = ((HttpWebResponse)ex.Response))
                if (response != null)
                {
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {

                        string authHeader = response.GetResponseHeader("WWW-Authenticate");
                        if (authHeader != null)
                        {
                            StrResult = "Error : Authentication failed";
                        }
                    }
                    else if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        StrResult = "Error : Bad Request";
                    }
                    else
                        StrResult = "Error : " + ex.Message.ToString();

                }
                else
                {
                    StrResult = "Error : " + ex.Message.ToString();
                }
            }
            return StrResult;
        }
        /// <summary>
        /// Token request to the "/sellerixToken" path, sent form-encoded.
        /// </summary>
        private HttpWebRequest CreateRequest(string url, string PostData)
        {
            string FullURL = url + "/sellerixToken";
            HttpWebRequest request = null;
            request = (HttpWebRequest)WebRequest.Create(FullURL);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Uses the character count as the byte length. That matches here because the body is
            // "username=", Base64 text and ASCII separators, each of which is one byte in UTF-8.
            request.ContentLength = PostData.Length;
            if (FullURL.ToUpper().StartsWith("HTTPS"))
            {
                // Assigning ServicePointManager's callback affects every later HTTPS request in
                // the process, not only this one. It accepts a certificate only when there are no
                // SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = delegate (Object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
                {
                    return (errors == SslPolicyErrors.None);
                };
            }
            // The method, content type and length are set before GetRequestStream because
            // HttpWebRequest rejects header changes once the stream is open. An empty body skips
            // opening the stream.
            if (PostData != "")
            {

                using (Stream dataStream = request.GetRequestStream())
                {
                    using (StreamWriter sw = new StreamWriter(dataStream))
                    {
                        sw.Write(PostData);
                    }
                }
            }
            HttpWebRequest result = request;
            return result;
        }
        private HttpWebRequest CreateRequest(string URL, string MethodName, string MethodType, string ContentType, string PostData, string Token)
        {
            string FullURL = URL + "/" + MethodName;


            HttpWebRequest request = null;
            request = (HttpWebRequest)WebRequest.Create(FullURL);
            request.Method = MethodType;
            request.ContentType = ContentType;
            request.Timeout = 300000; // 5 minutes
            // This is the UTF-8 byte count, matching what the StreamWriter below writes: "é" is
            // one character but two bytes. GetByteCount throws on null, so pass "" for no body.
            request.ContentLength = Encoding.UTF8.GetByteCount(PostData);
            if (Token != "")
            {
                request.Headers.Add("Authorization", "Bearer " + Token);
            }
            if (FullURL.ToUpper().StartsWith("HTTPS"))
            {
                ServicePointManager.ServerCertificateValidationCallback = delegate (Object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
                {
                    return (errors == SslPolicyErrors.None);
                };
            }
            if (PostData != "")
            {

                using (Stream dataStream = request.GetRequestStream())
                {
                    using (StreamWriter sw = new StreamWriter(dataStream))
                    {
                        sw.Write(PostData);
                    }
                }
            }
            return request;

        }

    }


    /// <summary>
    /// Process-wide settings shared by every APIWrapper. setAppUrl sets them and GetToken reads
    /// them; GetAPIResponse takes its URL as a parameter instead.
    /// </summary>
    public static class APIParam
    {
        public static string PAMAPIURL = "";
        public static string apiUser = "";
        public static string apiXwd = "";

    }



    public static class LicenseAPI
    {
        public static int allowedUserCount = 0;
        public static int currentUserCount = 0;
        public static int allowedServiceCount = 0;
        public static int currentServiceCount = 0;
    }
}
