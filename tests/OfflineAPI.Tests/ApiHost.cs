using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using APP_Common.Helpers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

// The tests share one API and its sqlitedb.db, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OfflineAPI.Tests
{
    /// <summary>
    /// Test helper: one offline API for the test run, started through Program.CreateHostBuilder on a
    /// free port with a fresh sqlitedb.db, and the calls the tests make to it. The API user of
    /// Token() is put in through the anonymous OfflineSync/SyncAPIUsers, as the sync service does.
    /// </summary>
    public static class ApiHost
    {
        public const string ApiUser = "apitest", ApiPassword = "Api#Test+1/";

        public static readonly HttpClient Client = new HttpClient();
        static readonly Lazy<string> url = new Lazy<string>(Start);
        static readonly Lazy<string> token = new Lazy<string>(() => GetToken().GetAwaiter().GetResult());

        public static string Url => url.Value;

        static string Start()
        {
            File.Delete(Path.Combine(Directory.GetCurrentDirectory(), "sqlitedb.db"));
            SqliteConnection.ClearAllPools();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            IHost host = Program.CreateHostBuilder(new string[0]).ConfigureWebHost(web => web.UseUrls(address)).Build();
            host.StartAsync().GetAwaiter().GetResult();
            return address;
        }

        /// <summary>The form of the token request, Base64 credentials not URL-encoded (as GartaTro.APIClient sends it).</summary>
        public static string TokenForm(string user, string password)
        {
            return "username=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(user)) + "&password="
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(password)) + "&grant_type=password";
        }

        static async Task<string> GetToken()
        {
            string users = "{\"sso_ApiUsers\":[{\"RowId\":1,\"Username\":\"" + ApiUser + "\",\"Password\":\"" + ApiPassword
                + "\",\"Active\":1}],\"sso_arcos_domains\":[{\"DomainId\":\"1\",\"DomainName\":\"LOCALDOMAIN\"}]}";
            await Post("api/OfflineSync/SyncAPIUsers", new { Data = Compress.CompressString(users) }, false);
            HttpResponseMessage reply = await Send("sellerixToken", new StringContent(TokenForm(ApiUser, ApiPassword), Encoding.UTF8, "application/x-www-form-urlencoded"), false);
            return (string)JObject.Parse(await reply.Content.ReadAsStringAsync())["access_token"];
        }

        public static Task<string> Token()
        {
            return Task.FromResult(token.Value);
        }

        public static async Task<HttpResponseMessage> Send(string route, HttpContent content, bool auth = true)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Url + route) { Content = content };
            if (auth)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await Token());
            }
            return await Client.SendAsync(request);
        }

        /// <summary>Posts body as JSON (null: no body) and returns the reply's JSON.</summary>
        public static async Task<JObject> Post(string route, object body = null, bool auth = true)
        {
            HttpContent content = new StringContent(body == null ? "" : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            HttpResponseMessage reply = await Send(route, content, auth);
            reply.EnsureSuccessStatusCode();
            return JObject.Parse(await reply.Content.ReadAsStringAsync());
        }
    }
}
