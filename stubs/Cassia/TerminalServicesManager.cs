// Stand-in for the Cassia terminal-services library (not served on NuGet): only the members the
// API calls. The local server's sessions are the user sessions of this machine's login record
// (/var/run/utmp, as `who` lists them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Cassia
{
    public interface ITerminalServicesSession
    {
        string UserName { get; }
    }

    public interface ITerminalServer : IDisposable
    {
        void Open();
        IList<ITerminalServicesSession> GetSessions();
    }

    public interface ITerminalServicesManager
    {
        ITerminalServer GetLocalServer();
    }

    public class TerminalServicesManager : ITerminalServicesManager
    {
        public ITerminalServer GetLocalServer()
        {
            return new LocalServer();
        }
    }

    internal class TerminalServicesSession : ITerminalServicesSession
    {
        public string UserName { get; set; }
    }

    internal class LocalServer : ITerminalServer
    {
        // glibc's struct utmp on Linux: 384 bytes, ut_type at 0, ut_user (32 bytes) at 44.
        const int RecordSize = 384, UserOffset = 44, UserLength = 32, UserProcess = 7;
        const string UtmpPath = "/var/run/utmp";
        byte[] records;

        public void Open()
        {
            records = File.Exists(UtmpPath) ? File.ReadAllBytes(UtmpPath) : new byte[0];
        }

        public IList<ITerminalServicesSession> GetSessions()
        {
            List<ITerminalServicesSession> sessions = new List<ITerminalServicesSession>();
            for (int i = 0; i + RecordSize <= records.Length; i += RecordSize)
            {
                if (BitConverter.ToInt16(records, i) != UserProcess)
                    continue;
                int end = Array.IndexOf(records, (byte)0, i + UserOffset, UserLength);
                string user = Encoding.UTF8.GetString(records, i + UserOffset, (end < 0 ? i + UserOffset + UserLength : end) - i - UserOffset);
                sessions.Add(new TerminalServicesSession { UserName = user });
            }
            return sessions;
        }

        public void Dispose()
        {
        }
    }
}
