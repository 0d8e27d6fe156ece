using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace OfflineMultiTabService
{
    /// <summary>
    /// Service "OfflineSyncService": reads appsettings.json beside the program and runs SyncWorker.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            Host.CreateDefaultBuilder(args)
                .UseContentRoot(AppContext.BaseDirectory)
                .UseWindowsService(options => options.ServiceName = "OfflineSyncService")
                .ConfigureServices(services => services.AddHostedService<SyncWorker>())
                .Build()
                .Run();
        }
    }
}
