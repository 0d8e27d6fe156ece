// Stand-in for the IBM Data Server provider (IBM.Data.DB2): it is served only for .NET 8+ with a native
// CLI driver, and no DB2 server can be had here. Only the members PIMUD/DB2.cs calls. It has no DRDA
// client, so Open() fails the way an unreachable server does (and says so when a port does answer);
// commands and adapters need an open connection and therefore fail too.
using System;
using System.Data;
using System.Data.Common;
using System.Net.Sockets;

namespace IBM.Data.DB2
{
    public class DB2ConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Server { get { return Text("Server"); } set { this["Server"] = value; } }
        public string Database { get { return Text("Database"); } set { this["Database"] = value; } }
        public string UserID { get { return Text("UID"); } set { this["UID"] = value; } }
        public string Password { get { return Text("PWD"); } set { this["PWD"] = value; } }
        public int Connect_Timeout
        {
            get { int seconds; return int.TryParse(Text("Connect Timeout"), out seconds) ? seconds : 0; }
            set { this["Connect Timeout"] = value; }
        }

        string Text(string key)
        {
            object value;
            return TryGetValue(key, out value) ? Convert.ToString(value) : "";
        }
    }

    public class DB2Connection : IDisposable
    {
        readonly DB2ConnectionStringBuilder settings = new DB2ConnectionStringBuilder();

        public DB2Connection(string connectionString)
        {
            settings.ConnectionString = connectionString;
        }

        public ConnectionState State { get; private set; }

        public void Open()
        {
            string server = settings.Server;
            int colon = server.LastIndexOf(':');
            string host = colon < 0 ? server : server.Substring(0, colon);
            using (TcpClient probe = new TcpClient())
            {
                bool answered;
                try
                {
                    int timeout = settings.Connect_Timeout > 0 ? settings.Connect_Timeout * 1000 : -1;
                    answered = probe.ConnectAsync(host, int.Parse(server.Substring(colon + 1))).Wait(timeout);
                }
                catch (Exception)
                {
                    answered = false;
                }
                if (!answered)
                    throw new InvalidOperationException("ERROR [08001] SQL30081N  A communication error has been detected. Communication protocol being used: \"TCP/IP\". "
                        + "Location where the error was detected: \"" + host + "\". Communication function detecting the error: \"connect\".  SQLSTATE=08001");
            }
            throw new NotSupportedException("This build has no DB2 client (stand-in provider): cannot sign in at " + server + ".");
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class DB2Command
    {
        public DB2Command(string commandText)
        {
        }

        public DB2Connection Connection { get; set; }

        public int ExecuteNonQuery()
        {
            throw new InvalidOperationException("Connection must be open for this operation");
        }
    }

    public class DB2DataAdapter
    {
        public DB2DataAdapter()
        {
        }

        public DB2DataAdapter(string selectCommandText, DB2Connection selectConnection)
        {
        }

        public int Fill(DataTable dataTable)
        {
            throw new InvalidOperationException("Connection must be open for this operation");
        }
    }
}
