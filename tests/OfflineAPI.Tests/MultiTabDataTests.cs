using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineAPI.Tests
{
    /// <summary>Offline handshake, and the client's cached replies (SaveAPIOutput) read back through MultiTabData.</summary>
    public class MultiTabDataTests
    {
        static JToken Parse(JObject reply)
        {
            return JToken.Parse((string)reply["result"]);
        }

        [Fact]
        public async Task CheckOfflineAvailabilityOpensAUserSessionForAKnownUserOnly()
        {
            await ApiHostData.Seed();

            JToken known = Parse(await ApiHost.Post("api/MultiTabData/CheckOfflineAvailability", ApiHostData.Login(ApiHostData.UserName, null)));
            JToken unknown = Parse(await ApiHost.Post("api/MultiTabData/CheckOfflineAvailability", ApiHostData.Login("nobody", null)));
            HttpResponseMessage empty = await ApiHost.Send("api/MultiTabData/CheckOfflineAvailability", new StringContent("", System.Text.Encoding.UTF8, "application/json"));

            Assert.Equal("7", (string)known["UserId"]);
            Assert.Equal("Test User", (string)known["UserDisplayName"]);
            Assert.Equal("Home", (string)known["TmpParentFolder"]);
            Assert.False(string.IsNullOrEmpty((string)known["UserSessionId"]));
            Assert.Equal(-100, (int)unknown["PasswordChangeLevel"]);
            Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        }

        [Fact]
        public async Task SavedRepliesAreReadBack()
        {
            await ApiHostData.Seed();
            long user = ApiHostData.UserId;
            string config = "{\"ServiceType\":[{\"ServiceId\":\"5\",\"ServiceType\":\"SSH\"},{\"ServiceId\":\"1\",\"ServiceType\":\"RDP\"}]}";
            string child = "{\"ChildServices\":[{\"ss_service_id\":70,\"ss_child_service_type_id\":111,\"ss_freefield1\":\"notepad.exe\",\"ss_is_Active\":1}]}";
            string services = new JArray(
                new JObject { ["OfflineServiceId"] = "70", ["ServiceId"] = "70", ["ServiceDisplayName"] = "srv10", ["AccessType"] = 1 },
                new JObject { ["OfflineServiceId"] = "71", ["ServiceId"] = "71", ["ServiceDisplayName"] = "srv1", ["AccessType"] = 1 },
                new JObject { ["OfflineServiceId"] = "72", ["ServiceId"] = "72", ["ServiceDisplayName"] = "expired", ["AccessType"] = 1 }).ToString();

            await ApiHost.Post("api/SaveAPIOutput/SaveConfigDetails", new { UserId = user, Data = config });
            await ApiHost.Post("api/SaveAPIOutput/SaveDomains", new { Data = "[{\"DomainId\":\"2\",\"DomainName\":\"CORP\"}]" });
            await ApiHost.Post("api/SaveAPIOutput/SaveAssignedServiceList", new { UserId = user, Data = services });
            await ApiHost.Post("api/SaveAPIOutput/SaveChildProcesses", new { UserId = user, ServiceId = 70, Data = child });

            Assert.Equal(config, (string)(await ApiHost.Post("api/MultiTabData/GetConfigDetails", new { UserId = user }))["result"]);
            Assert.Equal("CORP", (string)Parse(await ApiHost.Post("api/MultiTabData/GetDomains"))[0]["DomainName"]);
            Assert.Equal(new[] { "srv10", "srv1" }, Parse(await ApiHost.Post("api/MultiTabData/GetAssignedServiceList", new { UserId = user })).Select(s => (string)s["ServiceDisplayName"]));
            Assert.Equal(child, (string)(await ApiHost.Post("api/MultiTabData/GetMasterChildServiceData", new { UserId = user, ServiceId = 70 }))["result"]);
            JToken types = (await ApiHost.Post("api/MultiTabData/GetUsersAndServiceTypeId"))["result"];
            Assert.Equal("5,1", (string)types["serviceTypeIds"][((JArray)types["userIds"]).Select(x => (long)x).ToList().IndexOf(user)]);
            Assert.Equal(new long[] { 70, 71, 72 }, (await ApiHost.Post("api/MultiTabData/GetOfflineUsersAndServicesIds"))["result"]["serviceIds"].Select(x => (long)x));
            Assert.Contains(user, (await ApiHost.Post("api/MultiTabData/GetOfflineUsersServicesIds", new { Data = "GetUsers" }))["result"]["userIds"].Select(x => (long)x));
            Assert.Equal(3, ((JArray)(await ApiHost.Post("api/MultiTabData/GetOfflineUsersServicesIds", new { UserId = user, Data = "GetServices" }))["result"]["requestAssignedServiceList"]).Count);
        }
    }
}
