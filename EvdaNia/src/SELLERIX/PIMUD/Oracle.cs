/*
 * Connects to an Oracle database with the supplied credentials, either to list its database
 * accounts or only to check that the login works. The Oracle class drives both operations. It
 * builds an OracleDBConnection from the connection properties, opens it, and reports progress
 * messages, errors and one record per account through the ProcessLogReceived event.
 * OracleDBConnection holds the credentials and a single live OracleConnection. IsConnectionOpen
 * must run before ReturnDataTable or ExecuteNonQuery, because both use that connection, and
 * CloseConnection runs in each caller's finally block.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Net;
using Newtonsoft.Json;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using SELLERIX.PIMUD;


namespace SELLERIX.PIMUD
{
    public class Oracle
    {
        /// <summary>
        /// Returns true only when the query yields at least one row, and each row is raised as its
        /// own event with IsUserFound set. An empty table, a null table or any exception is logged
        /// and returns false, and the exception text itself is passed to listeners.
        /// </summary>
        public bool StartUserDiscovery(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            bool Flag = false;                    
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            // Declared outside the try so the finally block can close it; if the constructor
            // throws, db stays null and the null check skips the close.
            OracleDBConnection db = null;
            try
            {
                // The sixth argument, Description4, becomes the DBA privilege used for the login.
                db = new OracleDBConnection(ConProperties.InstanceName,ConProperties.HostIP, ConProperties.UserName, ConProperties.UserPassword, ConProperties.ConnectionPort, ConProperties.Description4);

                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));

                // IsConnectionOpen either returns true or throws, so a failed login is reported by
                // the catch block below.
                if (db.IsConnectionOpen())
                {
                    // Produces one row per DBA_USERS account. The left joins keep accounts that
                    // have no system privileges or no sys.user$ row, and xmlagg folds each
                    // account's privileges into one comma-separated text value. IsLoginAllowed is
                    // 'Yes' only when ACCOUNT_STATUS is exactly OPEN, so a LOCKED or EXPIRED
                    // account gives 'No'. LastUpdatedOn, IsHasAccess and LastLogon are constant
                    // literals in the query.
                    System.Data.DataTable dt = db.ReturnDataTable("select dba_u.USERNAME as UserName, dba_u.CREATED as CreatedOn, dba_u.PROFILE, case when dba_u.ACCOUNT_STATUS = 'OPEN' then 'Yes' else 'No' end as IsLoginAllowed, rtrim(xmlagg(xmlelement(e, privilege || ', ')).extract('//text()').getClobVal(), ',') as PrivilegeLevel, 'Unknown' as LastUpdatedOn, 'Unknown' as IsHasAccess, 'NA' as LastLogon, sys_s_p.PTIME as LastPasswordChange from DBA_USERS dba_u left join dba_sys_privs dba_s_p on dba_s_p.grantee = dba_u.USERNAME left join sys.user$ sys_s_p on sys_s_p.name = dba_u.USERNAME GROUP BY dba_u.USERNAME,dba_s_p.grantee,dba_u.CREATED, dba_u.PROFILE, dba_u.ACCOUNT_STATUS, sys_s_p.PTIME");

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i <= dt.Rows.Count - 1; i++)
                            {
                                // Raised once per account, before that account's record, with
                                // empty arguments.
                                OnParentRefresh(new PIMUDEventArgs());
                                PIMUDEventArgs MyArgs = new PIMUDEventArgs();
                                // Address, host, domain, instance, port and protocol come from the
                                // connection properties and are the same for every row; only the
                                // account columns vary.
                                MyArgs.IPAddress = ConProperties.HostIP_Original;
                                MyArgs.HostName = ConProperties.HostName;
                                MyArgs.UserName = dt.Rows[i]["UserName"].ToString();
                                MyArgs.UserDisplayName = dt.Rows[i]["UserName"].ToString();
                                MyArgs.DomainName = ConProperties.DomainName;
                                MyArgs.DBInstanceName = ConProperties.InstanceName;
                                MyArgs.Port = ConProperties.ConnectionPort;
                                MyArgs.ProtocolType = pProtocolType;
                                MyArgs.CreatedOn = dt.Rows[i]["CreatedOn"].ToString();
                                MyArgs.LastUpdatedOn = dt.Rows[i]["LastUpdatedOn"].ToString();
                                MyArgs.PrivilegeLevel = dt.Rows[i]["PrivilegeLevel"].ToString();
                                MyArgs.IsActive = dt.Rows[i]["IsLoginAllowed"].ToString();
                                MyArgs.IsHasAccess = dt.Rows[i]["IsHasAccess"].ToString();
                                // The query supplies no value for this status, so it is fixed for
                                // every account.
                                MyArgs.ARCOSStatus = "Unknown";
                                MyArgs.LastPasswordChange = dt.Rows[i]["LastPasswordChange"].ToString();
                                MyArgs.LastLogon = dt.Rows[i]["LastLogon"].ToString();
                                // Uses the local machine clock, formatted with the current
                                // culture.
                                MyArgs.LastDiscovered = DateTime.Now.ToString();
                                MyArgs.IsUserFound = true;
                                OnProcessLog(MyArgs);
                            }
                            Flag = true;
                        }
                        else
                        {
                            OnProcessLog(new PIMUDEventArgs("Error In Retrieving Users...."));
                            OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                        }
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Error In Retrieving(NULL) Users...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    }
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                }
            }
            catch (Exception ex) 
            {
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                Flag = false;
            }
            finally
            {
                if (db != null) db.CloseConnection();
            }
            return Flag;
        }

        /// <summary>
        /// Returns a status string rather than a bool, and it runs no query: opening the session is
        /// the whole check. The result starts as ConnectionFailed and becomes
        /// AuthenticationSuccessful when the login opens. If opening throws, the result is the
        /// exception message.
        /// </summary>
        public string StartPasswordReconciliation(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            PIMPRStatus enumPIMPRStatus = new PIMPRStatus();
            string Flag = enumPIMPRStatus.ConnectionFailed;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));

            OracleDBConnection db = null;
            try
            {
                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                db = new OracleDBConnection(ConProperties.InstanceName,ConProperties.HostIP, ConProperties.UserName, ConProperties.UserPassword, ConProperties.ConnectionPort, ConProperties.Description4);
                if (db.IsConnectionOpen())
                {
                    OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                    Flag = enumPIMPRStatus.AuthenticationSuccessful;
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    Flag = enumPIMPRStatus.AuthenticationFailed;
                }
            }
            catch (Exception ex) 
            {
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                // Callers that compare the result with the PIMPRStatus values will receive the
                // driver's message text here instead.
                Flag = ex.Message;
            }
            finally
            {
                if (db != null) db.CloseConnection();
            }
            return Flag;
        }

        public event EventHandler<PIMUDEventArgs> ProcessLogReceived;
        /// <summary>
        /// Raises the event only when it has subscribers; with none, the message is dropped.
        /// </summary>
        protected virtual void OnProcessLog(PIMUDEventArgs e)
        {
            if (this.ProcessLogReceived != null) this.ProcessLogReceived(this, e);
        }

        public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;
        protected virtual void OnParentRefresh(PIMUDEventArgs e)
        {
            if (this.ParentRefreshReceived != null) this.ParentRefreshReceived(this, e);
        }
    }

    /// <summary>
    /// Keeps the connection settings in fields, so every reopen uses the same credentials and
    /// target.
    /// </summary>
    public class OracleDBConnection
    {
        string strSID;
        string strUser;
        string strPassword;
        string strDBAPrivilege;
        string strHostName;
        string strPortNo;
        /// <summary>
        /// Connection timeout in seconds; it stays at 30 unless the seven-argument constructor is
        /// used.
        /// </summary>
        int intConnectionTimeout = 30;
        OracleConnection Conn ;

        public OracleDBConnection(string strSID,string strHostName,string strUser, string strPassword,string strPortNo,string strDBAPrivilege) 
        {
            this.strSID = strSID;
            this.strHostName = strHostName;
            this.strUser = strUser;
            this.strPassword = strPassword;
            this.strPortNo = strPortNo;
            this.strDBAPrivilege = strDBAPrivilege;            
        }

        public OracleDBConnection(string strSID, string strHostName, string strUser, string strPassword, string strPortNo, string strDBAPrivilege, int intConnectionTimeout)
        {
            this.strSID = strSID;
            this.strHostName = strHostName;
            this.strUser = strUser;
            this.strPassword = strPassword;
            this.strPortNo = strPortNo;
            this.strDBAPrivilege = strDBAPrivilege;
            this.intConnectionTimeout = intConnectionTimeout;
        }
             
        /// <summary>
        /// Opens a new session each time it is called, despite the name. A previous connection that
        /// is still open is closed and disposed first. It returns true on success, and any driver
        /// failure propagates to the caller, so it never returns false.
        /// </summary>
        public bool IsConnectionOpen()
        {
            try
            {
                if (Conn != null)
                {
                    if (Conn.State == System.Data.ConnectionState.Open)
                    {
                        Conn.Close();
                        Conn.Dispose();
                    }
                }
                Conn = new OracleConnection(GenerateConnectionString());
                Conn.Open();

                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes the full connect descriptor inline, so no naming file entry is needed, and strSID
        /// is sent as SERVICE_NAME. For example, host dbhost, port 1521 and service ORCL give
        /// (DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521))(CONNECT_DATA=(SERVICE_NAME=ORCL))).
        /// </summary>
        String GenerateConnectionString()
        {
            OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder("");

            builder.UserID = strUser;
            builder.Password = strPassword;
            builder.DBAPrivilege = strDBAPrivilege;
            // With pooling off, Close ends the server session and each IsConnectionOpen performs a
            // real login, which the reconciliation check depends on.
            builder.Pooling = false;
            builder.ConnectionTimeout = intConnectionTimeout;
            builder.DataSource = "(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=" + strHostName + ")(PORT=" + strPortNo + "))(CONNECT_DATA=(SERVICE_NAME=" + strSID + ")))";

            return builder.ConnectionString;
        }

        /// <summary>
        /// When Conn is null or not open it does nothing and still returns true.
        /// </summary>
        public bool CloseConnection()
        {
            try
            {
                if (Conn != null)
                {
                    if (Conn.State == System.Data.ConnectionState.Open)
                    {
                        Conn.Close();
                        Conn.Dispose();
                    }
                }
                return true;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Runs on the current Conn, so IsConnectionOpen must have succeeded first; before that,
        /// Conn is null and execution fails.
        /// </summary>
        public bool ExecuteNonQuery(string strQuery)
        {
            OracleCommand cmd = new OracleCommand(strQuery);
            try
            {
                cmd.Connection = Conn;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Fill runs the query on the already open Conn and loads every row into memory. A query
        /// that matches nothing returns a table with zero rows, and failures propagate to the
        /// caller.
        /// </summary>
        public System.Data.DataTable ReturnDataTable(string strQuery)
        {
            var da = new OracleDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                da = new OracleDataAdapter(strQuery, Conn);
                dt = new System.Data.DataTable();
                da.Fill(dt);

                return dt;
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
