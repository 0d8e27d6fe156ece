// Stand-in for the Oracle data provider (ODP.NET managed, Oracle.ManagedDataAccess): it is served only
// for .NET 8+ and no Oracle server can be had here. Only the members PIMUD/Oracle.cs calls. It has no
// Oracle Net client, so Open() fails the way an unreachable server does (and says so when a port does
// answer); commands and adapters need an open connection and therefore fail too.
using System;
using System.Data;
using System.Data.Common;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OracleConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string UserID { get { return Text("User Id"); } set { this["User Id"] = value; } }
        public string Password { get { return Text("Password"); } set { this["Password"] = value; } }
        public string DBAPrivilege { get { return Text("DBA Privilege"); } set { this["DBA Privilege"] = value; } }
        public string DataSource { get { return Text("Data Source"); } set { this["Data Source"] = value; } }
        public bool Pooling { get { return Text("Pooling") != "False"; } set { this["Pooling"] = value; } }
        public int ConnectionTimeout
        {
            get { int seconds; return int.TryParse(Text("Connection Timeout"), out seconds) ? seconds : 15; }
            set { this["Connection Timeout"] = value; }
        }

        string Text(string key)
        {
            object value;
            return TryGetValue(key, out value) ? Convert.ToString(value) : "";
        }
    }

    public class OracleConnection : IDisposable
    {
        readonly OracleConnectionStringBuilder settings;

        public OracleConnection(string connectionString)
        {
            settings = new OracleConnectionStringBuilder(connectionString);
        }

        public ConnectionState State { get; private set; }

        public void Open()
        {
            string host = Regex.Match(settings.DataSource, @"HOST=([^)]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            string port = Regex.Match(settings.DataSource, @"PORT=([^)]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            using (TcpClient probe = new TcpClient())
            {
                bool answered;
                try
                {
                    answered = probe.ConnectAsync(host, int.Parse(port)).Wait(settings.ConnectionTimeout * 1000);
                }
                catch (Exception)
                {
                    answered = false;
                }
                if (!answered)
                    throw new InvalidOperationException("ORA-12541: Cannot connect. No listener at host " + host + " port " + port + ".");
            }
            throw new NotSupportedException("This build has no Oracle client (stand-in provider): cannot sign in at host " + host + " port " + port + ".");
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

    public class OracleCommand
    {
        public OracleCommand(string commandText)
        {
        }

        public OracleConnection Connection { get; set; }

        public int ExecuteNonQuery()
        {
            throw new InvalidOperationException("Connection must be open for this operation");
        }
    }

    public class OracleDataAdapter
    {
        public OracleDataAdapter()
        {
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
        }

        public int Fill(DataTable dataTable)
        {
            throw new InvalidOperationException("Connection must be open for this operation");
        }
    }
}
