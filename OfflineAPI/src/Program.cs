using System;
using System.IO;
using System.Management;
using APP_Common;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;


namespace OfflineAPI
{
    public class Program
    {
        static string apiurl = "";
        public static void Main(string[] args)
        {
            string serviceName = "OfflineAPI";
            string syncServiceName = "OfflineSyncService";
            try
            {
                using (ManagementObject service = new ManagementObject("Win32_Service.Name='" + serviceName + "'"))
                {
                    service.Get();
                    string path = GetExecutablePath(service["PathName"].ToString());

                    string dir = Directory.GetParent(path).FullName;
                    using (StreamReader r = new StreamReader(dir + "\\appsettings.json"))
                    {
                        string json = r.ReadToEnd();
                        AppSettings item = JsonConvert.DeserializeObject<AppSettings>(json);
                        apiurl = item.OfflineAPIURL;
                        Constants.OfflineAPIURL = item.OfflineAPIURL;
                    }
                }

                using (ManagementObject service = new ManagementObject("Win32_Service.Name='" + syncServiceName + "'"))
                {
                    service.Get();
                    string path = GetExecutablePath(service["PathName"].ToString());

                    string dir = Directory.GetParent(path).FullName;
                    using (StreamReader r = new StreamReader(dir + "\\appsettings.json"))
                    {
                        string json = r.ReadToEnd();
                        AppSettings2 item = JsonConvert.DeserializeObject<AppSettings2>(json);
                        Constants.APIUserName = item.APIUName;
                        Constants.APIPassword = item.APIPass;
                        Constants.PAMAPIURL = item.PAMAPIURL;

                    }
                }
            }
            catch(Exception ex)
            {
                // No WMI (not Windows, or the services are not installed): the same settings from
                // the appsettings.json beside the program.
                string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json"));
                AppSettings2 item = JsonConvert.DeserializeObject<AppSettings2>(json);
                apiurl = Constants.OfflineAPIURL = JsonConvert.DeserializeObject<AppSettings>(json).OfflineAPIURL;
                Constants.APIUserName = item.APIUName;
                Constants.APIPassword = item.APIPass;
                Constants.PAMAPIURL = item.PAMAPIURL;
            }

            CreateHostBuilder(args).Build().Run();
        }
        public static IHostBuilder CreateHostBuilder(string[] args) =>
         Host.CreateDefaultBuilder(args)
             .ConfigureWebHostDefaults(webBuilder =>
             {
                 webBuilder.UseStartup<Startup>()
                   .UseUrls(apiurl);

             })
             .UseWindowsService();

        private static string GetExecutablePath(string pathName)
        {
            pathName = pathName.Trim();
            if (pathName.StartsWith("\""))
            {
                int end = pathName.IndexOf('"', 1);
                return end > 0 ? pathName.Substring(1, end - 1) : pathName.Substring(1);
            }
            int exe = pathName.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return exe >= 0 ? pathName.Substring(0, exe + 4) : pathName;
        }

    }
    public class AppSettings
    {

        public string OfflineAPIURL { get; set; }

    }
    public class AppSettings2
    {

        public string APIUName { get; set; }
        public string APIPass { get; set; }
        public string PAMAPIURL { get; set; }

    }
}
