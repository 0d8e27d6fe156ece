using System;
using System.IO;

namespace OfflineMultiTabService.Common
{
    /// <summary>
    /// Writes the service's trace lines and caught exceptions to Log/OfflineSyncService_yyyyMMdd.txt
    /// beside the program.
    /// </summary>
    public static class ExceptionLogging
    {
        private static readonly object fileLock = new object();

        public static void ProcessLog(string message)
        {
            WriteLine(message);
        }

        public static void SendErrorToText(Exception ex)
        {
            WriteLine("Error: " + ex);
        }

        private static void WriteLine(string text)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (fileLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "OfflineSyncService_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
            }
        }
    }
}
