using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace OfflineAPI.Tests
{
    public class OfflineApiHostTests
    {
        [Fact]
        public async Task HostBuilderServesMultiTabDataGet()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            using (IHost host = Program.CreateHostBuilder(new string[0]).ConfigureWebHost(web => web.UseUrls(url)).Build())
            {
                await host.StartAsync();
                using (HttpClient client = new HttpClient())
                {
                    Assert.Equal("Offline API is working.", await client.GetStringAsync(url + "api/MultiTabData"));
                }
                await host.StopAsync();
            }
        }
    }
}
