using System.IO;
using System.Linq;
using System.Threading.Tasks;
using APP_DAL.EFModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineAPI.Tests
{
    /// <summary>Offline login, session start with its quota, the session's lookups, and session end.</summary>
    public class ServiceDetailsTests
    {
        const string SD = "api/ServiceDetails/";

        static async Task<JToken> Login(string password)
        {
            return JToken.Parse((string)(await ApiHost.Post(SD + "AuthenticateUser", ApiHostData.Login(ApiHostData.UserName, password)))["result"]);
        }

        /// <summary>Logs in and starts service 70 with child option 111, as the client does after caching its details.</summary>
        static async Task<JToken> StartSession()
        {
            await ApiHostData.Seed();
            await ApiHost.Post("api/SaveAPIOutput/SaveGetServiceDetails", new
            {
                UserId = ApiHostData.UserId, ServiceId = 70,
                Data = "{\"ServiceId\":\"70\",\"ServiceTypeId\":\"5\",\"ServiceType\":\"SSH\",\"LaunchParameters\":\"-p 2222 ARCOSOFFLINEAPIURL\",\"ChildServices\":[{\"ss_service_id\":70,\"ss_service_type_id\":5,\"ss_child_service_type_id\":111,\"ss_freefield1\":\"notepad.exe\",\"ss_is_Active\":1}]}"
            });
            long userSession = (long)(await Login(ApiHostData.Password))["UserSessionId"];
            return JToken.Parse((string)(await ApiHost.Post(SD + "GetServiceDetails", new { UserId = ApiHostData.UserId, ServiceId = 70, UserSessionId = userSession, SessionIdMapping = "111" }))["result"]);
        }

        [Fact]
        public async Task AuthenticateUserLogsInOnTheRightPasswordOnly()
        {
            await ApiHostData.Seed();

            JToken good = await Login(ApiHostData.Password);
            JToken bad = await Login("wrong");

            Assert.Equal("7", (string)good["UserId"]);
            Assert.False(string.IsNullOrEmpty((string)good["UserSessionId"]));
            Assert.Null((string)bad["UserId"]);
            Assert.Equal(-100, (int)bad["PasswordChangeLevel"]);
        }

        [Fact]
        public async Task GetServiceDetailsStartsASessionWhoseDetailsAreServed()
        {
            JToken started = await StartSession();
            string session = (string)started["ServiceSessionId"];
            JToken details = (await ApiHost.Post(SD + "GetServiceDetailsBySessionId?sessionId=" + session))["result"];

            Assert.True((bool)started["ValidateUserSession"]);
            Assert.Equal("ARCOSAppExeTerminal.exe", (string)started["APPEXE"]);
            Assert.Equal("127.0.0.1", (string)details["ipAddress"]);
            Assert.Equal("Sshtest#123", (string)details["servicePassword"]);
            Assert.Equal("127.0.0.1@sshtest:localhost(ORCL)-TelnetROUTER", (string)details["serviceWindowTitle"]);
            Assert.True((bool)details["isUserLockToConsole"] && (bool)details["isKeyEnabled"]);
            Assert.Equal("10.0.0.1", (string)details["gatewayServerIp"]);
            Assert.Equal(new[] { "shutdown" }, details["restrictedCommands"].Select(c => (string)c));
            Assert.Equal("1800000", (string)details["serviceSessiontimeout"]);   // the service's 30 minutes, not the global 15
            Assert.Equal("notepad.exe", (string)(await ApiHost.Post(SD + "GetChildServiceFieldData?SessionID=" + session))["result"][0]["ss_freefield1"]);
        }

        [Fact]
        public async Task GetServiceDetailsRefusesTheSessionWhenTheVideoLogsExceedTheQuota()
        {
            await ApiHostData.Seed();
            string big = Path.Combine(APP_Common.Constants.VideoLogPath, "quota.bin");
            File.WriteAllBytes(big, new byte[11 * 1024 * 1024]);
            try
            {
                Assert.False((bool)(await StartSession())["ValidateUserSession"]);
            }
            finally
            {
                File.Delete(big);
            }
        }

        [Fact]
        public async Task UnreadableQuotaSettingsFallBackToTenMegabytesAndTenDays()
        {
            await ApiHostData.Seed();
            string size = APP_Common.Constants.AllowedStorageMB, days = APP_Common.Constants.AllowedDays;
            string small = Path.Combine(APP_Common.Constants.VideoLogPath, "quota.bin");
            File.WriteAllBytes(small, new byte[1024 * 1024]);
            APP_Common.Constants.AllowedStorageMB = APP_Common.Constants.AllowedDays = "";
            try
            {
                Assert.True((bool)(await StartSession())["ValidateUserSession"]);
                Assert.True((bool)(await StartSession())["ValidateUserSession"]);
            }
            finally
            {
                APP_Common.Constants.AllowedStorageMB = size;
                APP_Common.Constants.AllowedDays = days;
                File.Delete(small);
            }
        }

        [Fact]
        public async Task SessionLookupsAnswerFromTheSyncedTables()
        {
            await ApiHostData.Seed();

            Assert.Equal(new[] { "shutdown" }, (await ApiHost.Post(SD + "GetCriticalRestrictedCommands?userId=7&serviceId=70&serviceTypeId=5&timeBasedAccessId=0&commandType=Restricted"))["result"].Select(c => (string)c));
            Assert.Equal(new[] { "reboot" }, (await ApiHost.Post(SD + "GetCriticalCommands?serviceTypeId=5"))["result"].Select(c => (string)c));
            Assert.Equal(new[] { "15" }, (await ApiHost.Post(SD + "GetFromTableValues?CodeDescription=ses_tim&CodeValue=1"))["result"].Select(c => (string)c));
            Assert.Equal("PUTTYKEY", (string)(await ApiHost.Post(SD + "GetKeyGenerateStatus?Serviceide=5"))["result"][0]["ssv_sshkey_putty_encrypted"]);
            Assert.Equal(70, (long)(await ApiHost.Post(SD + "GetSSOServiceOpenCon?serviceid=70&userid=7"))["result"][0]["ss_service_id"]);
        }

        [Fact]
        public async Task SessionEndUpdatesTheServiceLogAndItsOwnUserLog()
        {
            await ApiHost.Token();
            using (DBContext db = new DBContext())
            {
                // User log ids run ahead of service log ids, so a lookup of the one by the other misses.
                long next = 100 + db.sso_user_log.Select(u => u.sul_id).Concat(db.sso_service_log.Select(l => l.ssl_log_id)).DefaultIfEmpty().Max();
                db.sso_user_log.Add(new sso_user_log { sul_id = next, sul_user_id = ApiHostData.UserId, sul_active_from = "2026-12-13 10:00:00", sul_active_till = "2026-12-13 10:00:00", sul_timestamped_on = "2026-12-13 10:00:00" });
                db.SaveChanges();
            }
            long session = (long)(await StartSession())["ServiceSessionId"];

            await ApiHost.Post(SD + "UpdateRemoteSessionID?RemoteSessionID=RS-42&SessionID=" + session);
            Assert.Equal(1, (int)(await ApiHost.Post(SD + "updateSessionActivityLogs?sessionId=" + session + "&activityJson=%7B%7D&session_ended=1&imagecaptured=3"))["result"]);
            await ApiHost.Post(SD + "EndUserServiceSession?ServerConnectionLogID=" + session + "&UpdateLogoutTimeFlag=TimerUpdate&IPAddress=127.0.0.2&TimerUpdateUTC=2026-12-13%2010:00:00");
            AssertFlags(session, "TimerUpdate");
            await ApiHost.Post("api/RASyn/UserServiceSessionUpdate?ServerConnectionLogID=" + session + "&LogoutTimeFlag=Logout");
            AssertFlags(session, "Logout");
            using (DBContext db = new DBContext())
            {
                // An activity row left here would stay in the table that the sync route tests expect empty.
                db.session_activity_logs.RemoveRange(db.session_activity_logs.Where(a => a.session_id == session));
                db.SaveChanges();
            }
        }

        static void AssertFlags(long session, string flag)
        {
            using (DBContext db = new DBContext())
            {
                sso_service_log log = db.sso_service_log.Find(session);
                Assert.Equal("RS-42", log.ssl_ServiceSessionIDRemote);
                Assert.Equal("127.0.0.2", log.ssl_connector_ipaddress);
                Assert.Equal(flag, log.ssl_logout_flag);
                Assert.Equal(flag, db.sso_user_log.Find(log.ssl_id).sul_logout_flag);
                Assert.Equal(3, db.session_activity_logs.Single(a => a.session_id == session).image_captured_count);
            }
        }
    }
}
