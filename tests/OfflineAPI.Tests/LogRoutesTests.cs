using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using APP_DAL.EFModels;
using APP_Entity.CustomeModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineAPI.Tests
{
    /// <summary>
    /// Command, CaptureLogImage, ActivityLogs and Logs routes, on sessions 401-409 of service 400.
    /// </summary>
    public class LogRoutesTests
    {
        internal static readonly string VideoLogs = new ARCOSLogManagerSettings().BackupFolderPathNFolder;
        internal static readonly string CommandSessionLog = Path.Combine(AppContext.BaseDirectory, "CommandSessionLog");

        /// <summary>A service session as GetServiceDetails leaves it (sso_service_log joined to sso_services).</summary>
        internal static void SeedSession(long sessionId)
        {
            using (DBContext db = new DBContext())
            {
                if (db.sso_services.Find(400L) == null)
                {
                    db.sso_services.Add(new sso_services { ss_service_id = 400, ss_username = "u", ss_password = "p", ss_server_ip = "127.0.0.1", ss_created_by = "test", ss_created_on = "2026-12-13" });
                }
                db.sso_service_log.Add(new sso_service_log { ssl_log_id = sessionId, ssl_id = 1, ssl_service_id = 400, ssl_service_logged_in = "2026-12-13 10:00:00", ssl_service_logged_out = "2026-12-13 10:00:00", ssl_timestamped_on = "2026-12-13 10:00:00" });
                db.SaveChanges();
            }
        }

        internal static byte[] Png(Color color)
        {
            using (Bitmap bitmap = new Bitmap(64, 48))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (MemoryStream png = new MemoryStream())
            {
                graphics.Clear(color);
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        internal static byte[] Gzip(byte[] raw)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>One frame as the client posts it: gzip'd, ids in plain text.</summary>
        internal static Task<JObject> WriteFrame(long sessionId, int logNo, long epoch, Color color)
        {
            return ApiHost.Post("api/CaptureLogImage/WriteLogImages", new { SessionID = sessionId.ToString(), LogNo = logNo.ToString(), ParameterEncryption = false, IsCommandLogData = false, ImageCompressionEnable = true, Epcho = epoch, ImageLog = Gzip(Png(color)) });
        }

        internal static Task<JObject> WriteCommand(long sessionId, long sequenceId, string typed, string response, bool isFile)
        {
            return ApiHost.Post("api/Command/WriteCommandDataToDatabase", new { SessionId = sessionId, SequenceId = sequenceId, CommandTyped = typed, CommandResponse = response, isFile = isFile });
        }

        internal static object SsmClick(long sessionId, long count, string fileName)
        {
            return new
            {
                SessionID = sessionId,
                logData = new[] { new { processImage = true, Image = Png(Color.White), BoundingBoxData = new { Left = 5, Top = 5, Width = 20, Height = 10 }, windowRect = new { Left = 2, Top = 2, Right = 50, Bottom = 40 }, ClickedObjectText = "OK", windowtitle = "Setup", MouseLeftOrRight = "Left", DateTimeInMillisecond = 1765600000.0, ImageCount = count, ImageFileName = fileName } }
            };
        }

        /// <summary>One SSH command as the terminal posts it (form, XML reply).</summary>
        internal static async Task<string> PostSshLog(long sessionId, string typed)
        {
            HttpResponseMessage reply = await ApiHost.Send("api/Logs/CommandSessionLog", new FormUrlEncodedContent(new Dictionary<string, string> {
                ["pAuthKey"] = "key", ["pCommandTyped"] = typed, ["pCommandResponse"] = "ok", ["pSessionID"] = sessionId.ToString(), ["pUserLastLoggedIn"] = "2026-12-13 10.00.00.00" }), false);
            return await reply.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task CommandLinesGoToTheDatabaseOrToAFileUnderCommandSessionLog()
        {
            SeedSession(401);

            Assert.True((bool)(await WriteCommand(401, 1, "ls -l", "total 0", false))["result"]);
            Assert.True((bool)(await WriteCommand(401, 2, "uptime", "up 3 days", false))["result"]);
            Assert.True((bool)(await WriteCommand(401, 3, "Response", "file text", true))["result"]);

            using (DBContext db = new DBContext())
            {
                Assert.Equal(new[] { "ls -l|total 0", "uptime|up 3 days" }, db.sso_dba_text_log.Where(x => x.ssl_log_id == 401).OrderBy(x => x.sso_seq_no).Select(x => x.dbl_command + "|" + x.dbl_command_response).ToArray());
            }
            Assert.Equal("file text", File.ReadAllText(Path.Combine(CommandSessionLog, "401", "401_3")));
        }

        [Fact]
        public async Task CommandOfAnUnknownSessionIsRefused()
        {
            JObject reply = await WriteCommand(409, 1, "ls", "x", false);

            Assert.False((bool)reply["success"]);
            Assert.False((bool)reply["result"]);
        }

        [Fact]
        public async Task TwoFramesAreStoredAsJpegUnderTheSessionFolder()
        {
            Assert.True((bool)(await WriteFrame(402, 1, 1765600001, Color.Red))["result"]);
            Assert.True((bool)(await WriteFrame(402, 2, 1765600002, Color.Blue))["result"]);

            foreach (string name in new[] { "17656000014020001.jpeg", "17656000024020002.jpeg" })
            {
                byte[] frame = File.ReadAllBytes(Path.Combine(VideoLogs, "402", name));
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, frame.Take(2).ToArray());
            }

            // The same frame sent again (a retry) replaces the file.
            long length = new FileInfo(Path.Combine(VideoLogs, "402", "17656000014020001.jpeg")).Length;
            Assert.True((bool)(await WriteFrame(402, 1, 1765600001, Color.Red))["result"]);
            Assert.Equal(length, new FileInfo(Path.Combine(VideoLogs, "402", "17656000014020001.jpeg")).Length);
        }

        [Fact]
        public async Task FrameThatIsNotGzipIsRefused()
        {
            JObject reply = await ApiHost.Post("api/CaptureLogImage/WriteLogImages", new { SessionID = "403", LogNo = "1", ParameterEncryption = false, ImageCompressionEnable = true, ImageLog = Png(Color.Red) });

            Assert.False((bool)reply["success"]);
            Assert.False(Directory.Exists(Path.Combine(VideoLogs, "403")));
        }

        [Fact]
        public async Task SsmClicksAreLoggedAndTheirCroppedFramesStored()
        {
            JObject first = await ApiHost.Post("api/ActivityLogs/InsertSSMLogs", SsmClick(404, 1, "17656000004040001"), false);
            JObject second = await ApiHost.Post("api/ActivityLogs/InsertSSMLogs", SsmClick(404, 2, "17656000004040002"), false);

            Assert.True((bool)second["success"]);
            Assert.NotEqual((string)first["result"]["id"], (string)second["result"]["id"]);
            using (DBContext db = new DBContext())
            {
                Assert.Equal(new long?[] { 1, 2 }, db.sso_user_activity_log.Where(x => x.sessionid == 404).OrderBy(x => x.imagecounter).Select(x => x.imagecounter).ToArray());
            }
            using (Bitmap frame = new Bitmap(Path.Combine(VideoLogs, "404", "17656000004040002.jpeg")))
            {
                Assert.Equal(new Size(48, 38), frame.Size);
            }
        }

        [Fact]
        public async Task SshCommandLogsAreStoredFromTheFormAndListed()
        {
            SeedSession(405);
            Assert.Equal("<string>true</string>", await PostSshLog(405, "SQL> select 1 from dual"));
            Assert.Equal("<string>true</string>", await PostSshLog(405, "uptime"));

            JArray logs = (JArray)(await ApiHost.Post("api/Logs/GetCommandSessionLog"))["result"];
            Assert.Equal(new[] { "select 1 from dual", "uptime" }, logs.Where(x => (long)x["pSessionID"] == 405).Select(x => ((string)x["pCommandTyped"]).Trim()).ToArray());
            Assert.Equal("400", (string)(await ApiHost.Post("api/Logs/GetServiceIDFromLog?sessionid=405"))["result"]);
            Assert.Equal(400, (long)(await ApiHost.Post("api/Logs/GetServiceLog?sessionid=405"))["result"][0]["ssl_service_id"]);
        }
    }
}
