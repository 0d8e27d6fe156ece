/*
 * Sends HTTP requests to a web API and parses the JSON replies with Newtonsoft.Json. GetToken
 * posts Base64-encoded credentials as a password grant to the URL's sellerixToken path and reads
 * access_token from the reply. GetOrSetDataToHSM takes that token and sends it as a Bearer header
 * on a request to URL/MethodName. Both methods build their request with a CreateRequest overload
 * that writes the body, then read the reply through ResponsePostdata, which turns HTTP failures
 * into text starting with "Error : ".
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace GartaTro
{
    public class APIClient
    {
        public string GetToken(string URL, string apiUser, string apiPwd)
        {
            try
            {
                // Each credential is Base64 of its UTF-8 bytes, so the body stays ASCII; for
                // example, user "ab" becomes username=YWI=.
                string PostData = string.Concat("username=",
                                                Convert.ToBase64String(Encoding.UTF8.GetBytes(apiUser)),
                                                "&password=",
                                                Convert.ToBase64String(Encoding.UTF8.GetBytes(apiPwd)),
                                                "&grant_type=password");

                HttpWebRequest requestForToken = CreateRequest(URL, PostData);

                // An "Error : ..." text or an empty reply from ResponsePostdata is not JSON, so
                // Parse throws and the catch below returns null.
                JObject jTokenObject = JObject.Parse(ResponsePostdata(requestForToken));

                // This is null if the reply has no access_token property.
                string Token = (string)jTokenObject.SelectToken("access_token");

                return Token;
            }
            catch (Exception)
            {
                // Callers get null for any failure, whether in sending, HTTP status or parsing.
                return null;
            }
        }

        public JObject GetOrSetDataToHSM(string URL, string MethodName, string MethodType, string ContentType, string PostData, string Token)
        {
            try
            {
                HttpWebRequest request = CreateRequest(URL, MethodName, MethodType, ContentType, PostData, Token);
                // Unlike GetToken, a non-JSON reply such as an "Error : ..." text makes Parse
                // throw, and the exception reaches the caller.
                JObject jObj = JObject.Parse(ResponsePostdata(request));
                return jObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Method for getting response from API
        private string ResponsePostdata(HttpWebRequest request)
        {
            // This stays empty if a 401 reply has no WWW-Authenticate header, since no branch
            // below sets it then.
            string respone = string.Empty;
            try
            {
                using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream respStream = httpResponse.GetResponseStream())
                    {
                        StreamReader respReader = new StreamReader(respStream);
                        respone = respReader.ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                // ex.Response holds the server's reply for HTTP error statuses, and is null for
                // failures such as name lookup or connection errors.
                using (HttpWebResponse exResponse = (HttpWebResponse)ex.Response)
                if (exResponse != null)
                {
                    if (exResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        if (exResponse.GetResponseHeader("WWW-Authenticate") != null)
                        {
                            respone = "Error : Authentication failed";
                        }
                    }
                    else if (exResponse.StatusCode == HttpStatusCode.BadRequest)
                    {
                        respone = "Error : Bad Request";
                    }
                    else
                    {
                        respone = "Error : " + ex.Message.ToString();
                    }
                }                
                else
                {
                    respone = "Error : " + ex.Message.ToString();
                }
                
            }
            return respone;
        }
        private HttpWebRequest CreateRequest(string url, string PostData)
        {
            string uri = url + "/sellerixToken";
            HttpWebRequest req = null;
            req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // The character count is used as the byte count; the body built by GetToken is all
            // ASCII, so the two match.
            req.ContentLength = PostData.Length;

            // The request stream is opened only when there is a body.
            if (PostData != "")
            {
                using (Stream stream = req.GetRequestStream())
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(PostData);
                }
            }
            return req;
        }

        private HttpWebRequest CreateRequest(string URL, string MethodName, string MethodType, string ContentType, string PostData, string Token)
        {
            string uri = URL + "/" + MethodName;
            HttpWebRequest req = null;
            req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = MethodType;
            req.ContentType = ContentType;
            // 300000 ms is five minutes.
            req.Timeout = 300000;

            // The byte count is used because StreamWriter writes UTF-8, so "é" counts as two
            // bytes.
            req.ContentLength = Encoding.UTF8.GetByteCount(PostData);

            // An empty Token sends no Authorization header.
            if(Token!="")
            {
                req.Headers.Add("Authorization", "Bearer " + Token );
            }

            if (PostData != "")
            {
                using (Stream stream = req.GetRequestStream())
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(PostData);
                }
            }
            return req;
        }
    }
}
