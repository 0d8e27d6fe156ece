/*
 * Discovers SQL Server logins and checks credentials for one target server, reporting progress and
 * results through two events rather than through return values. Both public methods first run
 * sp_help over a connection string built from the supplied connection properties, and a successful
 * run counts as a connected, authenticated session. StartUserDiscovery then queries the server's
 * login catalog and raises ProcessLogReceived once per login row, each with a filled
 * PIMUDEventArgs, while ParentRefreshReceived is raised between steps. StartPasswordReconciliation
 * stops after the check and returns a status string. Errors from the private data helpers
 * propagate upward, and each public method's catch block turns them into log messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace SELLERIX.PIMUD
{
    /// <summary>
    /// Holds no state besides its two events; every call receives its connection details as a
    /// parameter, so one instance can be used for several servers in turn.
    /// </summary>
    public class MSSQL
    {
            /// <summary>
            /// Returns true only when the login query yields at least one row; every other path,
            /// including a caught exception, leaves the result false. Callers need to subscribe to
            /// ProcessLogReceived before calling, because each discovered login is delivered only
            /// as an event argument with IsUserFound set to true.
            /// </summary>
            public bool StartUserDiscovery(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
            {
                bool IsUsersFound = false;
                OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
                OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
                try
                {
                    // HostIP_Original is used here and in the results for display, while
                    // GenerateConnectionString connects through HostIP.
                    OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                    // sp_help serves as the connectivity and credential probe; ExecuteNonQuery
                    // either returns true or throws, so a bad host or login ends up in the catch
                    // block below.
                    if (ExecuteNonQuery(ConProperties, "sp_help"))
                    {
                        OnProcessLog(new PIMUDEventArgs("Connected To Server.......", false));
                        // ParentRefreshReceived carries an empty argument object and only tells
                        // subscribers to refresh between progress steps.
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Validating User.......", false));
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                        OnParentRefresh(new PIMUDEventArgs());
                        OnProcessLog(new PIMUDEventArgs("Gathering User List.....", false));
                        // Lists SQL logins (type S) and Windows logins (type U), grouped to one
                        // row per login. PrivilegeLevel joins a label for each server-role flag
                        // that is set, so sysadmin = 1 with dbcreator = 1 gives 'SysAdmin,
                        // DBCreator, ' with the trailing separator kept. LastLoginTime is the
                        // latest login_time among that login's rows in sys.dm_exec_sessions, so it
                        // is NULL when the login has no session.
                        System.Data.DataTable ResultSet = ReturnDataTable(ConProperties, @"SELECT loginname as UserName, dbname AS DefaultDB, convert(varchar,createdate) as CreatedOn, convert(varchar,updatedate) as LastUpdatedOn, CASE WHEN sysadmin = 1 THEN 'SysAdmin, ' ELSE '' END + CASE WHEN securityadmin = 1 THEN 'SecurityAdmin, ' ELSE '' END + CASE WHEN serveradmin = 1 THEN 'ServerAdmin, ' ELSE '' END  + CASE WHEN setupadmin = 1 THEN 'SetupAdmin, ' ELSE '' END  + CASE WHEN processadmin = 1 THEN 'ProcessAdmin, ' ELSE '' END  + CASE WHEN diskadmin = 1 THEN 'DiskAdmin, ' ELSE '' END  + CASE WHEN dbcreator = 1 THEN 'DBCreator, ' ELSE '' END  + CASE WHEN bulkadmin = 1 THEN 'Bulkadmin' ELSE '' END as PrivilegeLevel, CASE WHEN hasaccess = 1 THEN 'Yes' ELSE 'No' END as IsHasAccess, CASE WHEN sys_s_p.is_disabled = 1 THEN 'No' ELSE 'Yes' END as IsLoginAllowed, MAX(sys_e_s.login_time) as LastLoginTime,LOGINPROPERTY(loginname,'PasswordLastSetTime') as LastPasswordChange FROM sys.syslogins sys_l left join sys.server_principals sys_s_p on sys_s_p.name=sys_l.name left join sys.dm_exec_sessions sys_e_s on sys_e_s.login_name=sys_l.name where sys_s_p.type in ('S','U') GROUP BY sys_l .loginname,sys_l.dbname,sys_l.createdate,sys_l.updatedate,sys_l.sysadmin,sys_l.securityadmin,sys_l.serveradmin,sys_l.setupadmin,sys_l.processadmin, sys_l.diskadmin, sys_l.dbcreator, sys_l.bulkadmin, sys_l.hasaccess, sys_s_p.is_disabled");

                        if (ResultSet != null)
                        {
                            // An empty result is reported as a retrieval error, not as a server
                            // that has no logins.
                            if (ResultSet.Rows.Count > 0)
                            {
                                for (int i = 0; i <= ResultSet.Rows.Count - 1; i++)
                                {
                                    string strLogOn = ResultSet.Rows[i]["UserName"].ToString();
                                    string strLogonUserName = strLogOn;
                                    string strDomainName = ConProperties.DomainName;
                                    if ((strLogonUserName.ToLower().IndexOf("\\") >= 0))
                                    {
                                        // Keeps the text after the first backslash, so
                                        // 'CORP\alice' becomes 'alice'.
                                        strLogonUserName = strLogonUserName.Substring(strLogonUserName.IndexOf("\\") + 1);
                                        // A login that contains the host's own name, or an NT
                                        // AUTHORITY account, is given the host name as its domain;
                                        // for example, host 'SRV1' with login 'SRV1\svc' gives
                                        // domain 'SRV1'.
                                        if (((strLogOn.ToLower().IndexOf(ConProperties.HostName.ToLower())) >= 0) || ((strLogOn.ToLower().IndexOf("nt authority")) >= 0))
                                        {
                                            strDomainName = ConProperties.HostName;
                                        }
                                        else
                                        {
                                            // Otherwise the domain is what remains after the user
                                            // part and the backslash are removed: 'CORP\alice'
                                            // minus 'alice' is 'CORP\', which then becomes 'CORP'.
                                            strDomainName = ResultSet.Rows[i]["UserName"].ToString().Replace(strLogonUserName, "");
                                            strDomainName = strDomainName.Replace("\\", "");
                                        }

                                    }
                                    OnParentRefresh(new PIMUDEventArgs());
                                    PIMUDEventArgs objArgs = new PIMUDEventArgs();
                                    // Each login gets a fresh argument object that mixes
                                    // server-level details from ConProperties with per-row
                                    // columns; DBNull cells, such as a missing LastLoginTime,
                                    // become empty strings through ToString.
                                    objArgs.IPAddress = ConProperties.HostIP_Original;
                                    objArgs.HostName = ConProperties.HostName;
                                    objArgs.UserName = strLogonUserName;
                                    objArgs.UserDisplayName = strLogOn;
                                    objArgs.DomainName = strDomainName;
                                    objArgs.DBInstanceName = ConProperties.InstanceName;
                                    objArgs.Port = ConProperties.ConnectionPort;
                                    objArgs.ProtocolType = pProtocolType;
                                    objArgs.CreatedOn = ResultSet.Rows[i]["CreatedOn"].ToString();
                                    objArgs.LastUpdatedOn = ResultSet.Rows[i]["LastUpdatedOn"].ToString();
                                    objArgs.PrivilegeLevel = ResultSet.Rows[i]["PrivilegeLevel"].ToString();
                                    // IsActive is taken from IsLoginAllowed, which the query sets
                                    // to 'No' only when is_disabled is 1.
                                    objArgs.IsActive = ResultSet.Rows[i]["IsLoginAllowed"].ToString();
                                    objArgs.IsHasAccess = ResultSet.Rows[i]["IsHasAccess"].ToString();
                                    // This status is set to 'Unknown' for every row, and
                                    // LastDiscovered uses the local clock in the default string
                                    // format.
                                    objArgs.ARCOSStatus = "Unknown";
                                    objArgs.LastDiscovered = System.DateTime.Now.ToString();
                                    objArgs.LastLogon = ResultSet.Rows[i]["LastLoginTime"].ToString();
                                    objArgs.LastPasswordChange = ResultSet.Rows[i]["LastPasswordChange"].ToString();
                                    objArgs.IsUserFound = true;
                                    // Found users travel on the same ProcessLogReceived event as
                                    // the progress text, and subscribers tell them apart by
                                    // IsUserFound.
                                    OnProcessLog(objArgs);
                                }
                                // Set only after the loop completes, so an exception partway
                                // through returns false even though earlier logins were already
                                // raised.
                                IsUsersFound = true;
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
                catch (Exception exp)
                {
                    // The exception message is logged first, followed by the usual failure lines;
                    // the method then returns normally with false.
                    OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                }
                return IsUsersFound;
            }

            /// <summary>
            /// Only checks that the credentials in ConProperties can run sp_help. The result is a
            /// PIMPRStatus string, or the raw exception message when an exception is caught.
            /// </summary>
            public string StartPasswordReconciliation(EllaVex.ServerConnectionProperties ConProperties, string pProtocolType)
            {
                PIMPRStatus objPIMStatus = new PIMPRStatus();
                // Starts as ConnectionFailed, so any path that does not overwrite it still reports
                // a failure status.
                string strReturn = objPIMStatus.ConnectionFailed;
                OnProcessLog(new PIMUDEventArgs("Initializing Process......", false));
                OnProcessLog(new PIMUDEventArgs("Process Initialized.............", false));
                try
                {
                    OnProcessLog(new PIMUDEventArgs("Connecting To Server " + ConProperties.HostIP_Original.ToString() + ".............", false));
                    if (ExecuteNonQuery(ConProperties, "sp_help"))
                    {
                        OnProcessLog(new PIMUDEventArgs("User Validated.......", false));
                        strReturn = objPIMStatus.AuthenticationSuccessful;
                    }
                    else
                    {
                        OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                        OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                        strReturn = objPIMStatus.AuthenticationFailed;
                    }
                }
                catch (Exception exp)
                {
                    OnProcessLog(new PIMUDEventArgs(exp.Message.ToString()));
                    OnProcessLog(new PIMUDEventArgs("Connection Failed To Server...."));
                    OnProcessLog(new PIMUDEventArgs("Privileged User Discovery Aborted By SELLERIX PAM..."));
                    // Because exp.Message is returned here, callers can receive text other than
                    // the PIMPRStatus values.
                    strReturn = exp.Message;
                }
                return strReturn;
            }
        
        #region MSSQL Methods
            /// <summary>
            /// Returns Datatable.
            /// </summary>
            /// <param name="QueryToExecute"></param>
            /// <returns></returns>
            private DataTable ReturnDataTable(EllaVex.ServerConnectionProperties ConProperties, string QueryToExecute)
            {

                try
                {
                    // Runs the query through SqlHelper.ExecuteDataset and takes the first table of
                    // the result; the catch rethrows, so callers see a connection or query failure
                    // as an exception.
                    DataTable dtb = ARCOSDataAccess.SqlHelper.ExecuteDataset(GenerateConnectionString(ConProperties), CommandType.Text, QueryToExecute).Tables[0];
                    return dtb;
                }
                catch (Exception EXP)
                {
                    throw EXP;
                }
            }
            /// <summary>
            /// Returns boolean value. True if execution is successful else returns false.
            /// </summary>
            /// <param name="QueryToExecute"></param>
            /// <returns></returns>
            private bool ExecuteNonQuery(EllaVex.ServerConnectionProperties ConProperties, string QueryToExecute)
            {
                try
                {
                    // Runs the statement and discards its result; reaching the return means it
                    // completed without throwing.
                    ARCOSDataAccess.SqlHelper.ExecuteNonQuery(GenerateConnectionString(ConProperties), CommandType.Text, QueryToExecute);
                }
                catch (Exception EXP)
                {
                    throw EXP;
                }
                return true;
            }

            /// <summary>
            /// Returns the connection string for the target server.
            /// </summary>
            /// <returns></returns>
            private string GenerateConnectionString(EllaVex.ServerConnectionProperties ConProperties)
            {
                try
                {

                    // SqlConnectionStringBuilder formats each keyword and value. No initial
                    // catalog is set, so the session opens in the login's default database.
                    System.Data.SqlClient.SqlConnectionStringBuilder cnStr = new System.Data.SqlClient.SqlConnectionStringBuilder();
                    string strConnString = "";
                    cnStr.ApplicationName = "ARCOSSServerManager";
                    // DataSource uses SQL Server's 'host,port' form; for example, HostIP 'dbhost'
                    // and port 1433 give 'dbhost,1433'.
                    strConnString = ConProperties.HostIP + "," + ConProperties.ConnectionPort + "";
                    cnStr.DataSource = strConnString;
                    // Setting UserID and Password selects SQL Server authentication with the
                    // stored credentials.
                    cnStr.UserID = ConProperties.UserName;
                    cnStr.Password = ConProperties.UserPassword;

                    return cnStr.ConnectionString;
                }
                catch (Exception EXP)
                {
                    throw EXP;
                }
            }

        #endregion

        #region MSSQL Events

            /// <summary>
            /// Processing Log.
            /// </summary>
            public event EventHandler<PIMUDEventArgs> ProcessLogReceived;
            /// <summary>
            /// Processing Log.
            /// </summary>
            protected virtual void OnProcessLog(PIMUDEventArgs e)
            {
                // Raises the event only when at least one handler is attached; with none, progress
                // text and discovered users are dropped without notice.
                if (ProcessLogReceived != null)
                    ProcessLogReceived(this, e);
            }

            /// <summary>
            /// Parent Refresh Request.
            /// </summary>
            public event EventHandler<PIMUDEventArgs> ParentRefreshReceived;
            /// <summary>
            /// Parent Refresh Request.
            /// </summary>
            protected virtual void OnParentRefresh(PIMUDEventArgs e)
            {
                // Same guard as OnProcessLog; with no handler attached, refresh requests are
                // ignored.
                if (ParentRefreshReceived != null)
                    ParentRefreshReceived(this, e);
            }

        #endregion
    }
}
