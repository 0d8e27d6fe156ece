using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineAPI.Tests
{
    /// <summary>Configuration and SLS lists (JSON, token), and the terminal's form posts answered in XML.</summary>
    public class ConfigurationTests
    {
        const string C = "api/Configuration/";

        static async Task<XElement> Form(string route, params string[] parameter)
        {
            HttpResponseMessage reply = await ApiHost.Send(C + route, new FormUrlEncodedContent(parameter.Select(p => new KeyValuePair<string, string>("parameter", p))), false);
            return XElement.Parse(await reply.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ConfigurationAndSlsListsComeFromTheSyncedTables()
        {
            await ApiHostData.Seed();

            Assert.Equal(new[] { "SLS1" }, (await ApiHost.Post(C + "GetArcosSLS"))["result"].Select(s => (string)s["sls_description"]));
            JObject known = await ApiHost.Post(C + "GetArcosConfiguration", new { ArcosConfigId = 56 });
            JObject unknown = await ApiHost.Post(C + "GetArcosConfiguration", new { ArcosConfigId = 999 });
            JObject none = await ApiHost.Post(C + "GetArcosConfiguration", new { ArcosConfigId = 0 });
            Assert.Equal("Home", (string)known["result"]["arcosConfigDefaultValue"]);
            Assert.Equal("204", (string)unknown["message"]);
            Assert.Equal("103-APICon-GAC", (string)none["errorCode"]);
            Assert.Equal(5, ((JArray)(await ApiHost.Post(C + "GetArcosConfigurations"))["result"]).Count);
        }

        [Fact]
        public async Task TerminalFormPostsAnswerForTheAuthKeyOnly()
        {
            await ApiHostData.Seed();

            Assert.Equal(new[] { "rm -rf", "shutdown" }, (await Form("IsCommandRestricted", "AUTH-KEY-PLACEHOLDER", "broker", "5", "customer")).Elements().Select(e => e.Value));
            Assert.Equal(new[] { "reboot" }, (await Form("GetServerCriticalCommands", "AUTH-KEY-PLACEHOLDER", "broker", "5", "customer")).Elements().Select(e => e.Value));
            Assert.Empty((await Form("GetServerCriticalCommands", "OTHER-KEY", "broker", "5", "customer")).Elements());
            XElement key = await Form("GetSSHKey", "AUTH-KEY-PLACEHOLDER", "5");
            Assert.Equal("PUTTYKEY", key.Element("ssv_sshkey_putty_encrypted").Value);
            Assert.Equal("true", (await Form("IsCommandRestrictedInTime", "AUTH-KEY-PLACEHOLDER")).Value);
            Assert.Equal("true", (await Form("CheckRequisitionStatus", "AUTH-KEY-PLACEHOLDER")).Value);
            Assert.Empty((await Form("GetCriticalCommandsWithApproval", "AUTH-KEY-PLACEHOLDER")).Elements());
        }
    }

    public class HomeTests
    {
        [Fact]
        public async Task HomeIndexServesItsPage()
        {
            HttpResponseMessage reply = await ApiHost.Client.GetAsync(ApiHost.Url);

            Assert.True(reply.IsSuccessStatusCode);
            Assert.Contains("<h1>Offline API</h1>", await reply.Content.ReadAsStringAsync());
        }
    }
}
