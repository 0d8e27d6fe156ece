/*
 * Discovers database users on a DB2 server and checks whether stored credentials still log in,
 * reporting results through events rather than return values. StartUserDiscovery opens a
 * connection through the nested DB2DBConnection helper and reads one row per grantee from the
 * catalog authority view. For each user it raises an empty ParentRefreshReceived, then a filled
 * PIMUDEventArgs record on ProcessLogReceived. StartPasswordReconciliation only attempts the login
 * and maps the outcome to a status string. Both methods send progress and error messages on the
 * same ProcessLogReceived event and close the helper's connection in a finally block.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.DirectoryServices;
using SELLERIX.NetworkSecure;
using IxleVel;
using IBM.Data.DB2;

namespace SELLERIX.PIMUD
{
    /// <summary>
    /// Keeps no state between calls; each public method builds and closes its own DB2DBConnection,
    /// so one instance can run several jobs one after another.
    /// </summary>
    public class DB2
    {
        public DB2()
        {
        }

        /// <summary>
        /// Returns true only when the query yields at least one row; an empty result, a connection
        /// failure or any exception is logged and gives false. Subscribers tell user records
        /// (IsUserFound true, empty ProcessLog) apart from progress messages that arrive on the
        /// same event.
        /// </summary>
        public bool StartUserDiscovery(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            bool isUserDiscoverySucceeded = false;
            DB2DBConnection objDBConnection = null;
            // The two-argument constructor with false marks these as ordinary progress lines; the
            // one-argument form used for failures below sets IsErrorInProcessLog to true.
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            try
            {
                // InstanceName becomes the DB2 database name and HostIP the server address; the
                // log line below shows HostIP_Original instead.
                objDBConnection = new DB2DBConnection(ConProperties.InstanceName, ConProperties.HostIP, ConProperties.UserName, ConProperties.UserPassword, ConProperties.ConnectionPort, ConProperties.Description4);
                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                // IsConnectionOpen either returns true or rethrows, so connection and login
                // failures reach the catch block rather than the else branch below.
                if (objDBConnection.IsConnectionOpen())
                {
                    // Lists grantees from SYSCAT.DBAUTH joined to SYSIBM.SYSSCHEMATA by schema
                    // name. A NULL grantee fails the <>'' test, so rows with no DBAUTH side are
                    // dropped. A grantee without a matching schema gets CreatedOn 'Unknown',
                    // because the NULL length fails <>0. PrivilegeLevel joins the name of each
                    // authority set to 'Y'; for example, BINDADDAUTH and CONNECTAUTH give
                    // 'BINDADDAUTH, CONNECTAUTH, ' with a trailing comma, while ACCESSCTRLAUTH is
                    // appended without one. LastUpdatedOn, IsHasAccess and IsLoginAllowed are
                    // fixed 'Unknown' columns.
                    DataTable objDataTable = objDBConnection.ReturnDataTable("select auth.GRANTEE as UserName, CASE WHEN LENGTH(VARCHAR_FORMAT(CREATE_TIME)) <>0 THEN VARCHAR_FORMAT(schemata.CREATE_TIME) ELSE 'Unknown' END as CreatedOn,  'Unknown' as LastUpdatedOn, CASE WHEN auth.BINDADDAUTH = 'Y' THEN 'BINDADDAUTH, ' ELSE '' END ||  CASE WHEN auth.CONNECTAUTH = 'Y' THEN 'CONNECTAUTH, ' ELSE '' END ||  CASE WHEN auth.CREATETABAUTH = 'Y' THEN 'CREATETABAUTH, ' ELSE '' END  || CASE WHEN auth.DBADMAUTH = 'Y' THEN 'DBADMAUTH, ' ELSE '' END  || CASE WHEN auth.EXTERNALROUTINEAUTH = 'Y' THEN 'EXTERNALROUTINEAUTH, ' ELSE '' END  || CASE WHEN auth.IMPLSCHEMAAUTH = 'Y' THEN 'IMPLSCHEMAAUTH, ' ELSE '' END || CASE WHEN auth.LOADAUTH = 'Y' THEN 'LOADAUTH, ' ELSE '' END  ||  CASE WHEN auth.NOFENCEAUTH = 'Y' THEN 'NOFENCEAUTH, ' ELSE '' END || CASE WHEN auth.QUIESCECONNECTAUTH = 'Y' THEN 'QUIESCECONNECTAUTH, ' ELSE '' END || CASE WHEN auth.LIBRARYADMAUTH = 'Y' THEN 'LIBRARYADMAUTH, ' ELSE '' END || CASE WHEN auth.SECURITYADMAUTH = 'Y' THEN 'SECURITYADMAUTH, ' ELSE '' END || CASE WHEN auth.SQLADMAUTH = 'Y' THEN 'SQLADMAUTH, ' ELSE '' END || CASE WHEN auth.WLMADMAUTH = 'Y' THEN 'WLMADMAUTH, ' ELSE '' END || CASE WHEN auth.EXPLAINAUTH = 'Y' THEN 'EXPLAINAUTH, ' ELSE '' END || CASE WHEN auth.DATAACCESSAUTH = 'Y' THEN 'DATAACCESSAUTH, ' ELSE '' END || CASE WHEN auth.ACCESSCTRLAUTH = 'Y' THEN 'ACCESSCTRLAUTH ' ELSE '' END as PrivilegeLevel, 'Unknown' as IsHasAccess, 'Unknown' as IsLoginAllowed from SYSIBM.SYSSCHEMATA schemata full outer join SYSCAT.DBAUTH auth on auth.GRANTEE=schemata.NAME where auth.GRANTEE<>''");
                    // ReturnDataTable returns a filled table or throws, so a query error also ends
                    // in the catch block.
                    if (objDataTable != null)
                    {
                        if (objDataTable.Rows.Count > 0)
                        {
                            // Each row becomes one record event, with ParentRefreshReceived raised
                            // just before it.
                            for (int i = 0; i <= (objDataTable.Rows.Count - 1); i++)
                            {
                                OnParentRefresh(new PIMUDEventArgs());
                                PIMUDEventArgs objPIMUDEventArgs = new PIMUDEventArgs();
                                objPIMUDEventArgs.IPAddress = ConProperties.HostIP_Original;
                                objPIMUDEventArgs.HostName = ConProperties.HostName;
                                // The query returns no separate display name, so the grantee fills
                                // both UserName and UserDisplayName.
                                objPIMUDEventArgs.UserName = objDataTable.Rows[i]["UserName"].ToString();
                                objPIMUDEventArgs.UserDisplayName = objDataTable.Rows[i]["UserName"].ToString();
                                objPIMUDEventArgs.DomainName = ConProperties.DomainName;
                                objPIMUDEventArgs.DBInstanceName = ConProperties.InstanceName;
                                objPIMUDEventArgs.Port = ConProperties.ConnectionPort;
                                objPIMUDEventArgs.ProtocolType = pProtocolType;
                                objPIMUDEventArgs.CreatedOn = objDataTable.Rows[i]["CreatedOn"].ToString();
                                objPIMUDEventArgs.LastUpdatedOn = objDataTable.Rows[i]["LastUpdatedOn"].ToString();
                                objPIMUDEventArgs.PrivilegeLevel = objDataTable.Rows[i]["PrivilegeLevel"].ToString();
                                // IsActive takes the IsLoginAllowed column, which the query always
                                // sets to 'Unknown'.
                                objPIMUDEventArgs.IsActive = objDataTable.Rows[i]["IsLoginAllowed"].ToString();
                                objPIMUDEventArgs.IsHasAccess = objDataTable.Rows[i]["IsHasAccess"].ToString();
                                objPIMUDEventArgs.ARCOSStatus = "Unknown";
                                objPIMUDEventArgs.LastDiscovered = DateTime.Now.ToString();
                                objPIMUDEventArgs.IsUserFound = true;
                                OnProcessLog(objPIMUDEventArgs);
                            }
                            // Set only after every row has been raised. An exception thrown by a
                            // subscriber partway through the loop lands in the catch and returns
                            // false, even though earlier records were already delivered.
                            isUserDiscoverySucceeded = true;
                        }
                        else
                        {
                            // An empty grantee list is treated as a failure, not as a server with
                            // no users.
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
                isUserDiscoverySucceeded = false;
            }
            finally
            {
                // Runs on every path, including after an exception. CloseConnection itself
                // rethrows, so an error here leaves the method as an exception instead of a
                // boolean result.
                if (objDBConnection != null)
                    objDBConnection.CloseConnection();
            }
            return isUserDiscoverySucceeded;
        }

        /// <summary>
        /// Checks that the stored credentials still log in by opening and closing a connection,
        /// without running any SQL. Any connect or login error arrives as an exception, so the
        /// caller then receives the provider's message rather than one of the PIMPRStatus strings.
        /// </summary>
        public string StartPasswordReconciliation(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
        {
            PIMPRStatus objPIMPRStatus = new PIMPRStatus();
            string strPasswordReconciliationStatus = objPIMPRStatus.ConnectionFailed;
            DB2DBConnection objDBConnection = null;
            OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
            OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
            try
            {
                objDBConnection = new DB2DBConnection(ConProperties.InstanceName, ConProperties.HostIP, ConProperties.UserName, ConProperties.UserPassword, ConProperties.ConnectionPort, ConProperties.Description4);
                OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                if (objDBConnection.IsConnectionOpen())
                {
                    OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                    strPasswordReconciliationStatus = objPIMPRStatus.AuthenticationSuccessful;
                }
                else
                {
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    strPasswordReconciliationStatus = objPIMPRStatus.AuthenticationFailed;
                }
            }
            catch (Exception ex)
            {
                OnProcessLog(new PIMUDEventArgs(ex.Message.ToString()));
                OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                // The raw exception text becomes the result, so a caller comparing against the
                // PIMPRStatus values matches none of them in this case.
                strPasswordReconciliationStatus = ex.Message;
            }
            finally
            {
                if (objDBConnection != null)
                    objDBConnection.CloseConnection();
            }
            return strPasswordReconciliationStatus;
        }

        /// <summary>
        /// Carries both progress text and user records; handlers run synchronously on the calling
        /// thread, so a slow handler delays the discovery loop.
        /// </summary>
        public event EventHandler<PIMUDEventArgs> ProcessLogReceived;
        protected virtual void OnProcessLog(PIMUDEventArgs e)
        {
            if (ProcessLogReceived != null)
                ProcessLogReceived(this, e);
        }

        /// <summary>
        /// Raised with an empty PIMUDEventArgs before each user record; the argument carries no
        /// data.
        /// </summary>
        public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;
        protected virtual void OnParentRefresh(PIMUDEventArgs e)
        {
            if (ParentRefreshReceived != null)
                ParentRefreshReceived(this, e);
        }

        /// <summary>
        /// A thin wrapper around one DB2Connection. Both public methods shown close it through
        /// CloseConnection when they finish.
        /// </summary>
        private class DB2DBConnection
        {
            /// <summary>
            /// Connection settings captured at construction; Conn stays null until IsConnectionOpen
            /// creates it.
            /// </summary>
            private string strDatabase; private string strUser; private string strPassword; private string strHostName; private DB2Connection Conn; private string strPortNo;

            public DB2DBConnection(string strDatabase, string strHostName, string strUser, string strPassword, string strPortNo, string strDBAPrivilege)
            {
                this.strDatabase = strDatabase;
                this.strHostName = strHostName;
                this.strUser = strUser;
                this.strPassword = strPassword;
                this.strPortNo = strPortNo;
            }

            /// <summary>
            /// Opens a fresh connection on every call, first closing and disposing any previous one
            /// that is still open. Returns true on success; a failure to open is rethrown, so
            /// callers never see false.
            /// </summary>
            public bool IsConnectionOpen()
            {
                try
                {
                    if (this.Conn != null)
                    {
                        if (this.Conn.State == ConnectionState.Open)
                        {
                            this.Conn.Close();
                            this.Conn.Dispose();
                        }
                    }
                    // Must run before ReturnDataTable or ExecuteNonQuery, which use Conn as it
                    // stands.
                    this.Conn = new DB2Connection(this.GenerateConnectionString());
                    this.Conn.Open();
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            private string GenerateConnectionString()
            {
                DB2ConnectionStringBuilder ConSB = new DB2ConnectionStringBuilder();
                ConSB.Server = this.strHostName + ":" + this.strPortNo;
                ConSB.Database = this.strDatabase;
                ConSB.UserID = this.strUser;
                ConSB.Connect_Timeout = 60;
                ConSB.Password = this.strPassword;
                return ConSB.ConnectionString;
            }

            /// <summary>
            /// Closes and disposes Conn only when its state is Open; a null or already closed
            /// connection is left alone and true is still returned.
            /// </summary>
            public bool CloseConnection()
            {
                try
                {
                    if (this.Conn != null)
                    {
                        if (this.Conn.State == ConnectionState.Open)
                        {
                            this.Conn.Close();
                            this.Conn.Dispose();
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Runs a statement on the connection opened by IsConnectionOpen and returns true,
            /// rethrowing any provider error.
            /// </summary>
            public bool ExecuteNonQuery(string strQuery)
            {
                DB2Command cmd = new DB2Command(strQuery);
                try
                {
                    cmd.Connection = this.Conn;
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Fills a new DataTable from the query over the current Conn; the result is never
            /// null, because errors are rethrown.
            /// </summary>
            public DataTable ReturnDataTable(string strQuery)
            {
                DB2DataAdapter da = new DB2DataAdapter();
                DataTable dt = new DataTable();
                try
                {
                    da = new DB2DataAdapter(strQuery, this.Conn);
                    dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }
    }
}
