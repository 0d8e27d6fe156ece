using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace OfflineAPI.Tests
{
    public class TokenTests
    {
        [Fact]
        public async Task TokenOfASyncedApiUserOpensAnAuthorizedRoute()
        {
            Assert.False(string.IsNullOrEmpty(await ApiHost.Token()));
            Assert.True((bool)(await ApiHost.Post("api/MultiTabData/GetDomains"))["success"]);
        }

        [Theory]
        [InlineData("nobody", ApiHost.ApiPassword)]
        [InlineData(ApiHost.ApiUser, "wrong")]
        [InlineData(ApiHost.ApiUser, "")]
        public async Task TokenIsRefusedToAnUnknownUserOrWrongPassword(string user, string password)
        {
            await ApiHost.Token();
            HttpResponseMessage reply = await ApiHost.Send("sellerixToken", new StringContent(ApiHost.TokenForm(user, password), Encoding.UTF8, "application/json"), false);

            Assert.Equal(HttpStatusCode.BadRequest, reply.StatusCode);
            Assert.Contains("invalid_grant", await reply.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task AuthorizedRouteRefusesACallWithoutToken()
        {
            HttpResponseMessage reply = await ApiHost.Send("api/MultiTabData/GetDomains", new StringContent(""), false);

            Assert.Equal(HttpStatusCode.Unauthorized, reply.StatusCode);
        }
    }
}
