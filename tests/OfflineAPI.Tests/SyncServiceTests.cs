using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using APP_DAL.EFModels;
using IxleVel;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using OfflineMultiTabService;
using Xunit;

namespace OfflineAPI.Tests
{
    /// <summary>
    /// The sync service's cycle (SyncWorker.RunCycle) between the test run's offline API and the
    /// central stand-in (stubs/CentralServer) with its data.json, both on 127.0.0.1.
    /// </summary>
    public class SyncServiceTests
    {
        [Fact]
        public async Task OneCycleDownloadsApiUsersAndUploadsLogsThatItDeletesLocally()
        {
            string command = "uname " + Guid.NewGuid().ToString("N");
            HttpResponseMessage logged = await ApiHost.Send("api/Logs/CommandSessionLog", new FormUrlEncodedContent(new Dictionary<string, string>
                { ["pAuthKey"] = "k", ["pCommandTyped"] = command, ["pCommandResponse"] = "Linux", ["pSessionID"] = "41" }), false);
            Assert.Contains("true", await logged.Content.ReadAsStringAsync());
            long userLogId;
            using (DBContext db = new DBContext())
            {
                userLogId = (db.sso_user_log.Select(x => (long?)x.sul_id).Max() ?? 0) + 1;
                db.sso_user_log.Add(new sso_user_log { sul_id = userLogId, sul_user_id = 1, sul_active_from = "2026-01-01 10:00:00", sul_active_till = "2026-01-01 11:00:00", sul_timestamped_on = "2026-01-01 10:00:00" });
                db.session_activity_logs.Add(new session_activity_logs { session_id = 421, activity_json = "[{\"keys\":\"Ctrl+C\",\"title\":\"Q&A #1\"}]", session_ended = 1 });
                db.SessionIdMapping.Add(new SessionIdMapping { Id = (db.SessionIdMapping.Select(x => (long?)x.Id).Max() ?? 0) + 1, LocalSessionId = "421", PAMSessionId = "5421" });
                db.SaveChanges();
            }
            string store = NewFolder();

            await using (WebApplication central = await StartCentral(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), store))
            {
                Worker(central, ApiHost.Url).RunCycle();
            }

            HttpResponseMessage token = await ApiHost.Send("sellerixToken", new StringContent(ApiHost.TokenForm("offlinesync", "Offline#Sync1"), Encoding.UTF8, "application/x-www-form-urlencoded"), false);
            Assert.NotNull((string)JObject.Parse(await token.Content.ReadAsStringAsync())["access_token"]);
            Assert.Contains(command, File.ReadAllText(Path.Combine(store, "CommandSessionLog.jsonl")));
            Assert.Equal("[{\"keys\":\"Ctrl+C\",\"title\":\"Q&A #1\"}]", (string)JObject.Parse(File.ReadAllLines(Path.Combine(store, "updateSessionActivityLogs.jsonl")).Single())["activityJson"]);
            Assert.Contains("\"sul_id\":" + userLogId + ",", File.ReadAllText(Path.Combine(store, "OfflineLogSync.jsonl")));
            using (DBContext db = new DBContext())
            {
                Assert.False(db.offline_ssh_logs.Any(x => x.pCommandTyped == command));
                Assert.False(db.sso_user_log.Any(x => x.sul_id == userLogId));
            }
        }

        [Fact]
        public async Task SshLogRefusedByTheCentralServerStaysForTheNextCycle()
        {
            string refused = "refused " + Guid.NewGuid().ToString("N"), taken = "taken " + Guid.NewGuid().ToString("N");
            await LogRoutesTests.PostSshLog(43, refused);
            await LogRoutesTests.PostSshLog(43, taken);

            await using (WebApplication central = await StartCentral(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), NewFolder(), RefuseSshLog(refused)))
            {
                Worker(central, ApiHost.Url).RunCycle();
            }

            using (DBContext db = new DBContext())
            {
                Assert.True(db.offline_ssh_logs.Any(x => x.pCommandTyped == refused));
                Assert.False(db.offline_ssh_logs.Any(x => x.pCommandTyped == taken));
            }
        }

        /// <summary>A central server that answers false to the upload of one SSH command.</summary>
        internal static Func<HttpContext, Func<Task>, Task> RefuseSshLog(string command)
        {
            return async (context, next) =>
            {
                if (context.Request.Path == "/api/Logs/CommandSessionLog" && (await context.Request.ReadFormAsync())["pCommandTyped"] == command)
                {
                    await context.Response.WriteAsync("{\"result\":false}");
                    return;
                }
                await next();
            };
        }

        [Fact]
        public async Task UnreachableOfflineApiEndsTheCycleWithNothingUploaded()
        {
            string store = NewFolder();
            await using (WebApplication central = await StartCentral(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), store))
            {
                Worker(central, FreeUrl()).RunCycle();
            }

            Assert.Empty(Directory.GetFiles(store));
        }

        [Fact]
        public async Task EmptyCentralUserListLeavesTheOfflineUsers()
        {
            JsonNode data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            data["SyncUsers"] = new JsonObject { ["Users"] = new JsonArray(), ["UsersDtls"] = new JsonArray() };
            await ApiHost.Token();
            using (DBContext db = new DBContext())
            {
                db.sso_users.Add(new sso_users { ssu_id = 77, ssu_username = new Encryption().TextEncrypt("KEPT"), ssu_password = "p", ssu_user_type = 1 });
                db.SaveChanges();
            }

            await using (WebApplication central = await StartCentral(data.ToJsonString(), NewFolder()))
            {
                Worker(central, ApiHost.Url).RunCycle();
            }

            using (DBContext db = new DBContext())
            {
                Assert.True(db.sso_users.Any(x => x.ssu_id == 77));
            }
        }

        static SyncWorker Worker(WebApplication central, string offlineUrl)
        {
            Encryption encryption = new Encryption();
            return new SyncWorker(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["PAMAPIURL"] = central.Urls.First() + "/",
                ["OfflineAPIURL"] = offlineUrl,
                ["APIUName"] = encryption.TextEncrypt("offlinesync"),
                ["APIPass"] = encryption.TextEncrypt("Offline#Sync1")
            }).Build());
        }

        static async Task<WebApplication> StartCentral(string data, string store, Func<HttpContext, Func<Task>, Task> middleware = null)
        {
            string dataFile = Path.Combine(store, "..", Path.GetFileName(store) + ".json");
            File.WriteAllText(dataFile, data);
            WebApplication central = CentralServer.Program.Build(new[] { "--urls=" + FreeUrl().TrimEnd('/'), "--DataFile=" + dataFile, "--StoreFolder=" + store });
            if (middleware != null)
            {
                central.Use(middleware);
            }
            await central.StartAsync();
            return central;
        }

        static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "central-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        static string FreeUrl()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            return url;
        }
    }
}
