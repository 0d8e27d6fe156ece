using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OfflineMultiTabService.Common;
using OfflineMultiTabService.PAMAPISync;

namespace OfflineMultiTabService.Helper
{
    /// <summary>
    /// POSTs to the central and offline APIs with a Bearer token and hands back the "result" of the
    /// reply envelope (any letter case) even when its success flag is false; a reply without an
    /// envelope is handed back whole, and null means the call failed.
    /// </summary>
    public static class APIHelper
    {
        private static readonly HttpClient client = new HttpClient();

        public static object PostRequest(string url, string data, string contentType, string token)
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Content = new StringContent(data ?? "", Encoding.UTF8, contentType);
                    if (!string.IsNullOrEmpty(token))
                    {
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    }
                    using (HttpResponseMessage response = client.Send(request))
                    {
                        string text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                        if (!response.IsSuccessStatusCode)
                        {
                            ExceptionLogging.ProcessLog(url + " answered " + (int)response.StatusCode);
                            return null;
                        }
                        return ReadResult(text);
                    }
                }
            }
            catch (Exception Ex)
            {
                ExceptionLogging.SendErrorToText(Ex);
                return null;
            }
        }

        public static object PostImageRequest(string url, ImageSessionLog data, string contentType, string token)
        {
            return PostRequest(url, JsonConvert.SerializeObject(data), contentType, token);
        }

        public static object PostTextRequest(string url, CommandTextData data, string contentType, string token)
        {
            return PostRequest(url, JsonConvert.SerializeObject(data), contentType, token);
        }

        public static object SendActivityLogs(string url, string data, string contentType, string token)
        {
            return PostRequest(url, data, contentType, token);
        }

        private static object ReadResult(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            JToken reply;
            try
            {
                reply = JsonConvert.DeserializeObject<JToken>(text, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
            catch (JsonException)
            {
                return text;
            }
            if (reply is JObject envelope && envelope.TryGetValue("result", StringComparison.OrdinalIgnoreCase, out JToken result))
            {
                reply = result;
            }
            return reply == null || reply.Type == JTokenType.Null ? null : reply;
        }
    }
}
