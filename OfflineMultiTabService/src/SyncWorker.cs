using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using IxleVel;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using OfflineMultiTabService.Common;
using OfflineMultiTabService.Helper;
using OfflineMultiTabService.Models;
using OfflineMultiTabService.PAMAPISync;

namespace OfflineMultiTabService
{
    /// <summary>
    /// Runs the sync cycle every SyncIntervalSeconds. SyncAPIUsers goes before the offline token
    /// because it fills sso_ApiUsers, which the offline token check reads; uploads go before the
    /// other downloads because the table batches wipe local tables (sso_arcos_applicationlog).
    /// </summary>
    public class SyncWorker : BackgroundService
    {
        private readonly IConfiguration configuration;
        private TokenResponse pamToken;
        private TokenResponse offlineToken;

        public SyncWorker(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                RunCycle();
                await Task.Delay(TimeSpan.FromSeconds(configuration.GetValue("SyncIntervalSeconds", 300)), stoppingToken);
            }
        }

        public void RunCycle()
        {
            string apiurl = configuration["PAMAPIURL"];
            string offlineAPIURL = configuration["OfflineAPIURL"];
            pamToken = GetToken(apiurl, pamToken);
            if (pamToken == null)
            {
                return;
            }
            string PAMAPIToken = pamToken.accessToken;
            OfflineSync.SyncAPIUsers(apiurl, offlineAPIURL, PAMAPIToken, offlineToken?.accessToken);
            offlineToken = GetToken(offlineAPIURL, offlineToken);
            if (offlineToken == null)
            {
                return;
            }
            string offlineAPIToken = offlineToken.accessToken;

            OfflineSync.OfflineLogSync(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineVideoLogSync(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineTextLogSync(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.SessionActivityLogsSync(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineSSHLogSync(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.DeleteSessionIdMapping(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);

            OfflineSync.SyncUsers(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineAllTableRecordsBatch1(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineAllTableRecordsBatch2(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineAllTableRecordsBatch3(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineTablesBatch1(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
            OfflineSync.OfflineTablesBatch2(apiurl, offlineAPIURL, PAMAPIToken, offlineAPIToken);
        }

        /// <summary>
        /// Keeps a token until a minute before it expires; otherwise posts the credentials to
        /// {baseUrl}sellerixToken as the offline API's own token request does (decrypted, Base64,
        /// URL-encoded). Returns null when no token is issued.
        /// </summary>
        private TokenResponse GetToken(string baseUrl, TokenResponse current)
        {
            if (current != null && current.expiresIn > DateTime.Now.AddMinutes(1))
            {
                return current;
            }
            Decryption decryption = new Decryption();
            string request = "password=" + HttpUtility.UrlEncode(Base64Encode(decryption.TextDecrypt(configuration["APIPass"])))
                + "&grant_type=password"
                + "&username=" + HttpUtility.UrlEncode(Base64Encode(decryption.TextDecrypt(configuration["APIUName"])));
            object reply = APIHelper.PostRequest(baseUrl + "sellerixToken", request, "application/x-www-form-urlencoded", null);
            TokenOutput token = reply == null ? null : JsonConvert.DeserializeObject<TokenOutput>(reply.ToString());
            if (token == null || string.IsNullOrEmpty(token.access_token))
            {
                ExceptionLogging.ProcessLog("No token from " + baseUrl);
                return null;
            }
            return new TokenResponse
            {
                accessToken = token.access_token,
                tokenType = token.token_type,
                expiresIn = DateTime.Now.AddSeconds(Convert.ToDouble(token.expires_in ?? "0"))
            };
        }

        private static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }
    }
}
