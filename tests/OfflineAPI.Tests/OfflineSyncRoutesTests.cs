using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using APP_Common;
using APP_Common.Helpers;
using APP_DAL;
using APP_DAL.EFModels;
using IxleVel;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineAPI.Tests
{
    /// <summary>
    /// OfflineSync routes as the sync service drives them, on sessions 411-419.
    /// </summary>
    public class OfflineSyncRoutesTests
    {
        static object Payload(object data)
        {
            return new { Data = Compress.CompressString(JsonConvert.SerializeObject(data)) };
        }

        /// <summary>The local-to-central session pair that DeleteOfflineLog stores from the central reply.</summary>
        static void Map(long local, long central)
        {
            using (DBContext db = new DBContext())
            {
                db.SessionIdMapping.Add(new SessionIdMapping { Id = (db.SessionIdMapping.Select(x => (long?)x.Id).Max() ?? 0) + 1, LocalSessionId = local.ToString(), PAMSessionId = central.ToString() });
                db.SaveChanges();
            }
        }

        static string Mapped(long local)
        {
            using (DBContext db = new DBContext())
            {
                return db.SessionIdMapping.Where(x => x.LocalSessionId == local.ToString()).Select(x => x.PAMSessionId).FirstOrDefault();
            }
        }

        static async Task<string> Result(string route, object body = null)
        {
            return (string)(await ApiHost.Post("api/OfflineSync/" + route, body))["result"];
        }

        [Fact]
        public async Task DownloadedCentralTablesAreApplied()
        {
            Assert.Equal("users added", await Result("SyncUsers", Payload(new { Users = new[] { new { ssu_id = 1, ssu_username = "X", ssu_password = "p", ssu_user_type = 1 } }, UsersDtls = new[] { new { sud_user_id = 1, sud_created_by = "central", sud_created_on = "2026-12-13" } } })));
            Assert.Equal("OfflineAllTableRecordsBatch1 added", await Result("OfflineAllTableRecordsBatch1", Payload(new { sso_arcos_config = new[] { new { aps_id = 346, aps_defaultvalue = "1" } } })));
            Assert.Equal("OfflineAllTableRecordsBatch2 added", await Result("OfflineAllTableRecordsBatch2", Payload(new { sso_server_type = new[] { new { sst_id = 1, sst_color = "#2E7D32" } }, sso_execheck = new[] { new { id = 1, sessionid = "77", allow = 0 } } })));
            Assert.Equal("OfflineAllTableRecordsBatch3 added", await Result("OfflineAllTableRecordsBatch3", Payload(new { sso_rdps_file_settings = new[] { new { rfts_id = 1, rfts_user_id = 1 } } })));
            Assert.Equal("OfflineTablesBatch1 added", await Result("OfflineTablesBatch1", Payload(new { sso_services = new[] { new { ss_service_id = 400, ss_username = "u", ss_password = "p", ss_server_ip = "127.0.0.1", ss_created_by = "central", ss_created_on = "2026-12-13" } } })));
            Assert.Equal("OfflineTablesBatch2 added", await Result("OfflineTablesBatch2", Payload(new { sso_arcos_command_critical = new[] { new { acc_id = 1 } } })));

            using (DBContext db = new DBContext())
            {
                Assert.Equal("central", db.sso_user_details.Single().sud_created_by);
                Assert.Equal("1", db.sso_arcos_config.Single().aps_defaultvalue);
                Assert.Equal(1, db.sso_rdps_file_settings.Count());
                Assert.Equal(400, db.sso_services.Single().ss_service_id);
                Assert.Equal(1, db.sso_arcos_command_critical.Count());
            }
            Assert.Equal("\"#2E7D32\"", await Result("GetColor?sst_id=1"));
            Assert.Equal("Record Updated", await Result("UpdateSSOExeCheckBySessionId?sellerixSessionId=77"));
            using (DBContext db = new DBContext())
            {
                Assert.Equal(1, db.sso_execheck.Single().allow);
            }
        }

        [Fact]
        public async Task PayloadThatIsNotCompressedIsRefusedAndLeavesTheTables()
        {
            await Result("OfflineAllTableRecordsBatch1", Payload(new { sso_arcos_config = new[] { new { aps_id = 56, aps_defaultvalue = "Home" } } }));

            Assert.Equal("", await Result("OfflineAllTableRecordsBatch1", new { Data = "{\"sso_arcos_config\":[]}" }));
            using (DBContext db = new DBContext())
            {
                Assert.Equal("Home", db.sso_arcos_config.Single().aps_defaultvalue);
            }
        }

        [Fact]
        public async Task LogTablesUploadThenTheirDeleteLeavesNothing()
        {
            LogRoutesTests.SeedSession(411);
            await LogRoutesTests.WriteCommand(411, 1, "ls", "total 0", false);
            await ApiHost.Post("api/ActivityLogs/InsertSSMLogs", LogRoutesTests.SsmClick(411, 1, "17656000004110001"), false);

            string data = await Result("OfflineLogSync");
            OfflineLogSync logs = JsonConvert.DeserializeObject<OfflineLogSync>(Compress.DecompressString(data));
            Assert.Contains(logs.sso_service_log, x => x.ssl_log_id == 411);
            Assert.Contains(logs.sso_dba_text_log, x => x.ssl_log_id == 411);
            Assert.Contains(logs.sso_user_activity_log, x => x.sessionid == 411);

            Assert.Equal("Offline Log Deleted", await Result("DeleteOfflineLog", new { Data = data, SessionIdMapping = "[{\"LocalSessionId\":\"411\",\"PAMSessionId\":\"5411\"}]" }));
            using (DBContext db = new DBContext())
            {
                Assert.Empty(db.sso_service_log);
                Assert.Empty(db.sso_dba_text_log);
                Assert.Empty(db.sso_user_activity_log);
            }
            Assert.Equal("5411", Mapped(411));
        }

        [Fact]
        public async Task FrameUploadPayloadThenItsDeleteLeavesNothing()
        {
            await LogRoutesTests.WriteFrame(412, 7, 1765600007, Color.Red);
            Map(412, 5412);
            string frame = Path.Combine(await Result("GetVideoLogPath"), "412", "17656000074120007.jpeg");

            JObject payload = (JObject)(await ApiHost.Post("api/OfflineSync/OfflineVideoLogSync?filepath=" + Uri.EscapeDataString(frame)))["result"];
            Assert.Equal(1765600007, (long)payload["epcho"]);
            Assert.Equal("5412", new EncryptionDecryption("").DecryptText((string)payload["sessionID"]));
            Assert.Equal("7", new EncryptionDecryption("").DecryptText((string)payload["logNo"]));
            Assert.Equal(File.ReadAllBytes(frame), await new APP_BLL.LogImageBLL().DecompressBytes((byte[])payload["imageLog"]));
            Assert.True((bool)(await ApiHost.Post("api/OfflineSync/ApplySecurity?filepath=" + Uri.EscapeDataString(frame)))["result"]);

            Assert.True((bool)(await ApiHost.Post("api/OfflineSync/DeleteOfflineVideoLog", payload))["result"]);
            Assert.False(Directory.Exists(Path.GetDirectoryName(frame)));
            Assert.Null(Mapped(412));
        }

        [Fact]
        public async Task TextLogUploadPayloadThenItsDeleteLeavesNothing()
        {
            LogRoutesTests.SeedSession(413);
            await LogRoutesTests.WriteCommand(413, 5, "Response", "file text", true);
            Map(413, 5413);
            string file = Path.Combine(await Result("GetTextLogPath"), "413", "413_5");

            JObject payload = (JObject)(await ApiHost.Post("api/OfflineSync/OfflineTextLogSync?filepath=" + Uri.EscapeDataString(file)))["result"];
            Assert.Equal(5413, (int)payload["sessionId"]);
            Assert.Equal(5, (long)payload["sequenceId"]);
            Assert.Equal("file text", (string)payload["commandResponse"]);

            Assert.True((bool)(await ApiHost.Post("api/OfflineSync/DeleteOfflineTextLog?filepath=" + Uri.EscapeDataString(file)))["result"]);
            Assert.False(Directory.Exists(Path.GetDirectoryName(file)));
        }

        [Fact]
        public async Task ActivityOfASessionWithNoMappingStaysOutOfTheExport()
        {
            using (DBContext db = new DBContext())
            {
                db.session_activity_logs.Add(new session_activity_logs { session_id = 419, activity_json = "[]", session_ended = 1 });
                db.SaveChanges();
            }

            OfflineLogSync activity = JsonConvert.DeserializeObject<OfflineLogSync>(Compress.DecompressString(await Result("GetSessionActivityLogs")));
            Assert.Empty(activity.session_activity_logs);
            using (DBContext db = new DBContext())
            {
                db.session_activity_logs.Remove(db.session_activity_logs.Single(a => a.session_id == 419));
                db.SaveChanges();
            }
        }

        [Fact]
        public async Task SessionActivityAndSshLogUploadsThenTheirDeletesLeaveNothing()
        {
            using (DBContext db = new DBContext())
            {
                db.session_activity_logs.Add(new session_activity_logs { session_id = 414, activity_json = "[]", session_ended = 1 });
                db.SaveChanges();
            }
            Map(414, 5414);
            await LogRoutesTests.PostSshLog(414, "uptime");

            OfflineLogSync activity = JsonConvert.DeserializeObject<OfflineLogSync>(Compress.DecompressString(await Result("GetSessionActivityLogs")));
            Assert.Equal(5414, activity.session_activity_logs.Single().session_id);
            await Result("DeleteSessionActivityLogs?sessionId=5414");

            string ssh = await Result("offlineSSHLogSync");
            Assert.Contains("uptime", ssh);
            Assert.Contains("\"dba_last_logged_in\":\"2026-12-13 10.00.00.00\"", ssh);   // the form CommandSessionLog reads, as the sync re-posts it
            Assert.Equal("Offline Log Deleted", await Result("DeleteOfflineSSHLog", new { Data = ssh }));
            using (DBContext db = new DBContext())
            {
                Assert.Empty(db.session_activity_logs);
                Assert.Empty(db.offline_ssh_logs);
            }
        }

        [Fact]
        public async Task OfflineLogSyncManualPushesLogsFramesTextAndSshLogsToTheCentralServer()
        {
            foreach (string folder in new[] { LogRoutesTests.VideoLogs, LogRoutesTests.CommandSessionLog })
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            LogRoutesTests.SeedSession(417);
            LogRoutesTests.SeedSession(418);
            using (DBContext db = new DBContext())
            {
                db.sso_user_log.Add(new sso_user_log { sul_id = (db.sso_user_log.Select(x => (long?)x.sul_id).Max() ?? 0) + 1, sul_user_id = 1, sul_active_from = "2026-12-13 09:00:00", sul_active_till = "2026-12-13 11:00:00", sul_timestamped_on = "2026-12-13 09:00:00" });
                db.SaveChanges();
            }
            await LogRoutesTests.WriteFrame(417, 1, 1765600001, Color.Red);
            await LogRoutesTests.WriteFrame(417, 2, 1765600002, Color.Blue);
            await LogRoutesTests.WriteCommand(418, 1, "Response", "text of 418", true);
            await LogRoutesTests.PostSshLog(418, "refused id");
            await LogRoutesTests.PostSshLog(418, "uname -a");

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string central = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string store = Path.Combine(Path.GetTempPath(), "central-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(store + ".json", "{\"SyncAPIUsers\":{\"sso_ApiUsers\":[{\"Username\":\"offlinesync\",\"Password\":\"Offline#Sync1\",\"Active\":1}]}}");
            await using (WebApplication app = CentralServer.Program.Build(new[] { "--urls=" + central, "--DataFile=" + store + ".json", "--StoreFolder=" + store }))
            {
                app.Use(SyncServiceTests.RefuseSshLog("refused id"));
                await app.StartAsync();
                Constants.PAMAPIURL = central + "/";
                Constants.APIUserName = new Encryption().TextEncrypt("offlinesync");
                Constants.APIPassword = new Encryption().TextEncrypt("Offline#Sync1");
                Assert.Equal("Offline Log Sync Completted", (string)await Result("OfflineLogSyncManual", new { }));
            }

            Assert.Contains("\"ssl_log_id\":417,", File.ReadAllText(Path.Combine(store, "OfflineLogSync.jsonl")));
            Assert.Equal(new[] { "1765600001", "1765600002" }, Directory.GetFiles(Path.Combine(store, "frames")).Select(x => Path.GetFileName(x).Split('_')[0]).OrderBy(x => x).ToArray());
            Assert.Contains("text of 418", File.ReadAllText(Path.Combine(store, "WriteCommandDataToDatabase.jsonl")));
            Assert.Contains("uname -a", File.ReadAllText(Path.Combine(store, "CommandSessionLog.jsonl")));
            Assert.Empty(Directory.GetFileSystemEntries(LogRoutesTests.VideoLogs));
            Assert.Empty(Directory.GetFileSystemEntries(LogRoutesTests.CommandSessionLog));
            using (DBContext db = new DBContext())
            {
                Assert.Empty(db.sso_service_log);
                Assert.Equal(new[] { "refused id" }, db.offline_ssh_logs.Select(x => x.pCommandTyped).ToArray());
                db.offline_ssh_logs.RemoveRange(db.offline_ssh_logs);
                db.SaveChanges();
            }
        }

        [Fact]
        public async Task DeleteSessionIdMappingKeepsOnlySessionsWithFramesLeft()
        {
            await LogRoutesTests.WriteFrame(415, 1, 1765600001, Color.Green);
            Map(415, 5415);
            Map(416, 5416);

            Assert.True((bool)(await ApiHost.Post("api/OfflineSync/DeleteSessionIdMapping"))["result"]);
            Assert.Equal("5415", Mapped(415));
            Assert.Null(Mapped(416));
        }
    }
}
