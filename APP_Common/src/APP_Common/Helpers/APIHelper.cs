using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using APP_Entity.CustomeModels;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace APP_Common.Helpers
{
    /// <summary>
    /// Posts to the central server with a Bearer token and returns the "result" of its reply
    /// envelope, or null when the call fails.
    /// </summary>
    public class APIHelper
    {
        ILog Log = LogManager.GetLogger(typeof(APIHelper));

        public object PostRequest(string url, string body, string contentType, string token)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    request.Content = new StringContent(body, Encoding.UTF8, contentType);
                    using (HttpResponseMessage response = client.Send(request))
                    using (StreamReader reader = new StreamReader(response.Content.ReadAsStream()))
                    {
                        return JObject.Parse(reader.ReadToEnd()).GetValue("result", StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("APIHelper PostRequest Called..", ex);
                return null;
            }
        }

        public object PostImageRequest(string url, ImageSessionLog imageLog, string contentType, string token)
        {
            return PostRequest(url, JsonConvert.SerializeObject(imageLog), contentType, token);
        }
    }
}
