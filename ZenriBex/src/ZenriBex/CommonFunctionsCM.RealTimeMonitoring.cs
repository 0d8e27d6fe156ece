/*
 * Reads per-user preferences, feature flags and version numbers from database tables, fills combo
 * boxes, builds LDAP search paths, and checks directory credentials through a shared web API
 * client. Most flags go through GetARCOSConfig, which keeps the whole configuration table in the
 * process-wide memory cache for an hour and copies the requested row into one shared table.
 * Real-time session monitoring starts in CreateServiceLogRealTime: it writes a log record, starts
 * a StreamAgent on a random port on a background thread, and arms a timer whose tick calls the
 * method again to post an update. Agent events open or close a modal freeze dialog on the UI
 * thread, owned by the window whose handle CreateServiceLogRealTime stored. All of this shares
 * static state (the agent, the log record, the timer, the freeze form and the stored handle), so
 * CreateServiceLogRealTime must run before any freeze or close event can be handled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using System.Net.NetworkInformation;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft;
using Newtonsoft.Json;
using FenvoNor;
using System.Timers;
using TalveRel;
using System.Threading;

namespace ZenriBex
{
    public static partial class CommonFunctionsCM
    {
        /// <summary>
        /// Resolves one preference value as a string. On an ATS setup it tries, in order, the
        /// service's own path, the ATS mapping row and the global default. Otherwise it tries the
        /// user's stored value and then the global default. When nothing is found it shows an error
        /// and terminates if pTerminateIfNotFound is true, and returns "" otherwise.
        /// </summary>
        public static string GetUserPreference(int pPreferenceID, string pUserID, bool pTerminateIfNotFound)
        {
            try
            {
                string lpreferencevalue;
                // The ATS branch looks up by service, line of business, service type and ATS id;
                // pUserID is not used here, and pPreferenceID only picks the fallback default.
                if (IsATS)
                {
                    #region "Get Preference From ATS Server"
                    writeLog("Is ATS found user preference");
                    // A non-empty service-level path wins outright and is returned as stored,
                    // without splitting on the marker handled below.
                    DataTable lDtPref = ReturnDataTable(System.Data.CommandType.Text, "Select ss_ats_preference_path from sso_services where ss_service_id=@ServiceID", new SqlParameter[] { new SqlParameter("@ServiceID", (object)objServer.ServiceId ?? DBNull.Value) });
                    if (lDtPref != null && lDtPref.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(lDtPref.Rows[0]["ss_ats_preference_path"])))
                        {
                            lpreferencevalue = Convert.ToString(lDtPref.Rows[0]["ss_ats_preference_path"]);
                            return lpreferencevalue;
                        }
                    }
                    // Only the first matching mapping row is read; its preference column is named
                    // sapm_preferece_path.
                    lDtPref = ReturnDataTable(System.Data.CommandType.Text, "Select TOP 1 * from sso_ats_preference_master where sapm_lob_id=" + objServer.LOBID + " and sapm_service_type_id = " + Convert.ToString((int)objServer.ServerServiceType) + " and sapm_ats_id = " + Convert.ToString(objServer.atsID));
                    if (lDtPref == null || lDtPref.Rows.Count == 0)
                    {
                        // When no ATS mapping exists, the global default for this preference id is
                        // used. If there is no default either, the application terminates when
                        // pTerminateIfNotFound is true.
                        DataTable lDtUserPref = ReturnDataTable(System.Data.CommandType.Text, "select spm_default from sso_users_preference_master where spm_id=" + pPreferenceID.ToString());
                        if (lDtUserPref != null && lDtUserPref.Rows.Count > 0)
                        {
                            lpreferencevalue = lDtUserPref.Rows[0]["spm_default"].ToString();
                            return lpreferencevalue;
                        }
                        if (pTerminateIfNotFound)
                        {
                            MessageBox.Show("User Preference Not Found on Mapped ATS Server. Application Will Terminate Now.", "Error!.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            TerminateApplication();
                        }
                        return "";
                    }
                    else if (lDtPref.Rows.Count > 0)
                    {
                        string preference = lDtPref.Rows[0]["sapm_preferece_path"].ToString();
                        // A stored value can hold several alternatives joined by the <APS> marker,
                        // e.g. "pathA<APS>pathB" splits into two entries and the user picks one; a
                        // single non-empty entry is returned directly.
                        if (preference.ToLower().IndexOf("<aps>") > 0)
                        {
                            string[] lPrefArr = preference.Split(new string[] { "<APS>" }, StringSplitOptions.RemoveEmptyEntries);
                            if (lPrefArr.Length == 1)
                            {
                                return lPrefArr[0];
                            }
                            else
                            {
                                // If the selection form does not report OK, no value is returned
                                // here, and control falls through to the not-found handling at the
                                // end of the method.
                                frmPreferenceSelection f = new frmPreferenceSelection(lPrefArr);
                                if (f.SelectPreference == DialogResult.OK)
                                {
                                    return f.SelectedPreference;
                                }
                            }
                        }
                        else
                        {
                            return preference;
                        }
                    }
                    #endregion
                }
                else
                {
                    #region "Get Preference From Local Database"
                    // Outside ATS, the user's own stored description for this preference id is
                    // used first.
                    DataTable lDt = ReturnDataTable(System.Data.CommandType.Text, "select sup_description from sso_users_preference where sup_ssu_id=@UserID and sup_spm_id=" + pPreferenceID.ToString(), new SqlParameter[] { new SqlParameter("@UserID", (object)pUserID ?? DBNull.Value) });
                    if (lDt != null && lDt.Rows.Count > 0)
                    {
                        string preference = lDt.Rows[0]["sup_description"].ToString();
                        // Same marker handling as the ATS branch: several alternatives open the
                        // selection form, and a cancelled choice falls through to not-found.
                        if (preference.ToLower().IndexOf("<aps>") > 0)
                        {
                            string[] lPrefArr = preference.Split(new string[] { "<APS>" }, StringSplitOptions.RemoveEmptyEntries);
                            if (lPrefArr.Length == 1)
                            {
                                return lPrefArr[0];
                            }
                            else
                            {
                                frmPreferenceSelection f = new frmPreferenceSelection(lPrefArr);
                                if (f.SelectPreference == DialogResult.OK)
                                {
                                    return f.SelectedPreference;
                                }
                            }
                        }
                        else
                        {
                            return preference;
                        }
                    }
                    else
                    {
                        // With no user row, the global default from the preference master is
                        // returned; with no default either, control reaches the not-found
                        // handling.
                        lDt = ReturnDataTable(System.Data.CommandType.Text, "select spm_default from sso_users_preference_master where spm_id=" + pPreferenceID.ToString());
                        if (lDt != null && lDt.Rows.Count > 0)
                        {
                            return lDt.Rows[0]["spm_default"].ToString();
                        }
                    }
                    #endregion
                }
                // Reached when a selection was cancelled or when no user value or default exists.
                if (pTerminateIfNotFound)
                {
                    MessageBox.Show("User Preference Not Found. Application Will Terminate Now.", "Error!.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TerminateApplication();
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the early returns above.
                GC.Collect();
            }
        }

        /// <summary>
        /// Convenience overload that always terminates the application when the preference cannot
        /// be found.
        /// </summary>
        public static string GetUserPreference(int pPreferenceID, string pUserID)
        {
            return GetUserPreference(pPreferenceID, pUserID, true);
        }

        /// <summary>
        /// Returns the restricted command strings for one server connection and user, one entry per
        /// row from the stored procedure.
        /// </summary>
        public static string[] GetServerRestrictedCommands_SFTP(string pUserID, EvdaNia.Servers pConProperties)
        {
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@ServerConnectionID", SqlDbType.VarChar, 50),
					new SqlParameter("@UserID", SqlDbType.VarChar, 50),
					new SqlParameter("@ServerTypeID", SqlDbType.VarChar, 50)
				};

                // All three parameters are declared as VarChar(50); the service type enum is
                // passed as its integer value.
                parameters[0].Value = pConProperties.CommonDetails.ID;
                parameters[1].Value = pUserID;
                parameters[2].Value = (int)pConProperties.ServerServiceType;
                try
                {
                    DataTable lDt = ReturnDataTable(CommandType.StoredProcedure, "usp_GetServerRestrictedCommands_ARCOSSFTP", parameters);
                    // The array is sized to the row count, so a procedure that returns no rows
                    // gives an empty array.
                    string[] lRestrictedCommands = new string[lDt.Rows.Count];
                    for (int i = 0; i <= lDt.Rows.Count - 1; i++)
                    {
                        lRestrictedCommands[i] = lDt.Rows[i]["ssh_command"].ToString();
                    }
                    return lRestrictedCommands;
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and the same empty array as "no restrictions"
                    // is returned.
                    ShowDatabaseError(ex);
                    return new string[0];
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return new string[0];
            }
        }

        /// <summary>
        /// Binds a combo box to a table's default view, with the named columns as display and value
        /// members.
        /// </summary>
        public static void FillComboBox(ComboBox pComboBox, DataTable pDataTable, string pDisplayMember, string pValueMember)
        {
            
            try
            {
                 // Members and source are cleared before rebinding so member names from a previous
                 // binding are not applied to the new table.
                 pComboBox.ValueMember = null;
                pComboBox.DisplayMember = null;
                pComboBox.DataSource = null;
                pComboBox.DataSource = pDataTable.DefaultView;
                // A column name missing from the table makes Columns[...] return null, and
                // ToString then throws; that error lands in the catch and is shown in a message
                // box.
                pComboBox.DisplayMember = pDataTable.Columns[pDisplayMember].ToString();
                pComboBox.ValueMember = pDataTable.Columns[pValueMember].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error! FCB", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Builds one LDAP path per domain controller for the domain row whose id or name matches
        /// pValue.
        /// </summary>
        public static string[] GetUserValidatingDomainSetting(string pValue)
        {
            string[] lServer = null;
            try
            {
                DataTable lDt = new DataTable();                                     
                // The same input is tried both as a numeric id and as a domain name, so either
                // form finds the row.
                lDt = CGExecuteDataset(GetSqlConnection(), CommandType.Text, "select sad_domain_server, sad_domain_name, sad_domain_extension from sso_arcos_domains where sad_id=" + GetInt32Value(pValue).ToString() + " or sad_domain_name=@DomainName", new SqlParameter[] { new SqlParameter("@DomainName", (object)pValue ?? DBNull.Value) }).Tables[0];
                if (lDt != null)
                {
                    // The server column holds several hosts separated by '~', and each becomes its
                    // own path. Only the first matching row is used; an empty result fails at
                    // Rows[0], and the catch then shows the error and returns null.
                    string[] lDomainServerNames = lDt.Rows[0]["sad_domain_server"].ToString().Split('~');
                    lServer = new string[lDomainServerNames.Length];
                    for (Int32 i = 0; i <= lDomainServerNames.Length - 1; i++)
                    {
                        lServer[i] = "LDAP://" + lDomainServerNames[i] + "/DC=" + lDt.Rows[0]["sad_domain_name"] + ",DC=" + lDt.Rows[0]["sad_domain_extension"];
                    }
                }
                else
                {
                    lServer = null;
                }
                return lServer;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error! GUVDS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return lServer;
            }

        }
        /// <summary>
        /// Checks domain credentials through the web API; any exception, including a failure to
        /// build the client, yields false.
        /// </summary>
        public static Boolean IsADAuthenticated(string domain, string username, string pwd)
        {
            try
            {

                // The client is created on first use and kept in a shared field, so this method
                // and IsADAuthenticatedLogin reuse the same instance.
                if (objIARCOSWebAPI == null)
                {
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                }
                return objIARCOSWebAPI.IsADAuthenticatedWithARCOS(-1,domain,username,pwd,"");
            }
            catch 
            {
                return false;
            }
        
        }
        /// <summary>
        /// Login variant of the domain check that returns the API's string result, or "0" when any
        /// exception occurs.
        /// </summary>
        public static string IsADAuthenticatedLogin(string domain, string username, string pwd)
        {
            try
            {

                if (objIARCOSWebAPI == null)
                {
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                }
                return objIARCOSWebAPI.IsADAuthenticatedWithARCOSLogin(-1, domain, username, pwd,"");
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// Reads the clipboard flag (config id 24) as a 1/0 value; a missing row or a database
        /// error both yield true.
        /// </summary>
        public static Boolean AllowClipboardToAll()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "24", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Reads config id 84 as a 1/0 flag; a missing row yields true, while an error shows a
        /// message box and yields false.
        /// </summary>
        public static Boolean IsVPNARCONDeskInsightRDPEnabled()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "84", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Reads config id 85 as a 1/0 flag; a missing row yields true, while an error shows a
        /// message box and yields false.
        /// </summary>
        public static Boolean IsSSHDomainValidationEnabled()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "85","1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Reads config id 114 as a 1/0 flag; a missing row yields true, while an error shows a
        /// message box and yields false.
        /// </summary>
        public static Boolean IsVMConsoleLogonEnabled()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "114", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Decides whether real-time monitoring is started at all (config id 41); a missing row or
        /// a database error both yield true.
        /// </summary>
        public static Boolean EnableRealTimeSessionMonitoring()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "41","5");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Reads config id 123 as a 1/0 flag; a missing row or an error yields true, with the error
        /// shown through TalveRel's database error display.
        /// </summary>
        public static Boolean LOBWiseRealTimeSessionMonitoring_IsEnabled()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "123", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetBooleanFrom1OR0(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                TalveRel.CommonFunctions.ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Overload used by the monitoring timer; it never resets an existing agent.
        /// </summary>
        public static void CreateServiceLogRealTime(string pServiceSessionID, EvdaNia.Servers pServers, EvdaNia.LoginUserDetail pLoginUserDetail, IntPtr pHandle)
        {
            CreateServiceLogRealTime(pServiceSessionID, pServers, pLoginUserDetail, pHandle, false);
        }

        /// <summary>
        /// Registers or refreshes the real-time log record for a session. With no agent running it
        /// writes a new record and, if monitoring is enabled, starts the agent and the refresh
        /// timer. With an agent running it only posts an update. Passing true for
        /// pResetServiceLogRealTime tears down a running agent first, so a fresh one is built.
        /// </summary>
        public static void CreateServiceLogRealTime(string pServiceSessionID, EvdaNia.Servers pServers, EvdaNia.LoginUserDetail pLoginUserDetail, IntPtr pHandle, Boolean pResetServiceLogRealTime)
        {
            try
            {
                // Reset only acts when an agent exists; with no agent there is nothing to stop and
                // the setup path below runs as usual.
                if (pResetServiceLogRealTime)
                {
                    if (lObjStreamAgent != null)
                    {
                        try
                        {
                            // The timer is stopped before the agent is cleared, because a tick
                            // that saw a null agent would take the setup path and build a new one
                            // in the middle of teardown.
                            tmrServiceLogRealTime.Enabled = false;
                            tmrServiceLogRealTime.Stop();
                            lObjStreamAgent.StopMonitoring();
                            lObjStreamAgent = null;
                            if (lServiceLogRealTime != null)
                            {
                                ServerSessionLogger objServerSessionLogger = new ServerSessionLogger();
                                // The old session's log record is removed before a new one is
                                // written below.
                                objServerSessionLogger.DeleteSessionToRealTimeLog(lServiceLogRealTime);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteARCOSLogInFile("CreateServiceLogRealTime--pResetServiceLogRealTime", ex);
                        }
                    }
                }
                StopSplashScreen();
                // This handle becomes the owner of any freeze dialog opened later by agent events.
                RealTimeSessionMonitoringHandle = pHandle;
                // An existing agent means monitoring is already running, which is the case on
                // timer ticks, so only an update marker for the current record is sent.
                if (lObjStreamAgent != null)
                {
                    ServerSessionLogger serversession = new ServerSessionLogger();
                    serversession.AddSessionToRealTimeLog("update_started", lServiceLogRealTime);
                }
                else
                {
                    #region
                    // The result is kept in the shared flag and decides whether an agent and timer
                    // are created.
                    IsRealTimeSessionMonitoringActive = EnableRealTimeSessionMonitoring();

                    // Time-based access is timed separately and starts whether or not real-time
                    // monitoring is enabled.
                    if (IsTimeBasedSession)
                    {
                        StratTimeBasedAccessTimer();
                    }

                    if (IsRealTimeSessionMonitoringActive == true)
                    {
                        // Random.Next's upper bound is exclusive, so the port is between 12000 and
                        // 12999 inclusive.
                        Random generator = new Random();
                        int port1 = generator.Next(12000, 13000);

                        // User session id, both IP addresses and the second port are written as
                        // blanks or zero; the record mainly ties the session, service and user to
                        // the chosen port.
                        lServiceLogRealTime = new EvdaNia.ServiceLogRealTime();
                        lServiceLogRealTime.ServiceSessionID = GetInt32Value(pServiceSessionID);
                        lServiceLogRealTime.UserSessionID = 0;
                        lServiceLogRealTime.ServiceID = GetInt32Value(pServers.CommonDetails.ID);
                        lServiceLogRealTime.UserID = GetInt32Value(pLoginUserDetail.UserID);
                        lServiceLogRealTime.IPAddressLan = "";
                        lServiceLogRealTime.IPAddressNAT = "";
                        lServiceLogRealTime.Port1 = port1;
                        lServiceLogRealTime.Port2 = 0;
                        lServiceLogRealTime.IsRealTimeSessionMonitoringActive = 1;
                        ServerSessionLogger serversession = new ServerSessionLogger();
                        serversession.AddSessionToRealTimeLog(lServiceLogRealTime);

                        // The agent listens on the port just written to the log record, so the
                        // record and the agent must agree on Port1.
                        lObjStreamAgent = new StreamAgent(lServiceLogRealTime.Port1, pHandle, 2);
                        // These handlers open the freeze dialog, close it, or show the
                        // close-request dialog when the agent reports the matching message.
                        lObjStreamAgent.FreezeWindowReceived += new EventHandler<FenvoNor.MessageReceivedArgs>(lObjStreamAgent_FreezeWindowReceived);
                        lObjStreamAgent.UnfreezeWindowReceived += new EventHandler<FenvoNor.MessageReceivedArgs>(lObjStreamAgent_UnfreezeWindowReceived);
                        lObjStreamAgent.CloseSessionReceived += new EventHandler<FenvoNor.MessageReceivedArgs>(lObjStreamAgent_SessionClose);
                        // StartMonitoring runs on its own background thread so this call returns
                        // to the caller, and the thread does not keep the process alive on exit.
                        Thread monitoringThread = new Thread(delegate()
                        {
                            lObjStreamAgent.StartMonitoring();
                        });
                        monitoringThread.IsBackground = true;
                        monitoringThread.Start();

                        // Stored for the timer tick, which rebuilds its call from these shared
                        // fields.
                        gLoginUserDetail = pLoginUserDetail;
                        gLoginUserName = pLoginUserDetail.UserName;

                        // System.Timers.Timer raises Elapsed on a thread-pool thread every 220000
                        // ms (3 minutes 40 seconds), each time calling back into this method.
                        tmrServiceLogRealTime = new System.Timers.Timer();
                        tmrServiceLogRealTime.Elapsed += new ElapsedEventHandler(tmrServiceLogRealTime_Tick);
                        tmrServiceLogRealTime.Interval = 220000;
                        tmrServiceLogRealTime.Enabled = true;
                        tmrServiceLogRealTime.Start();
                    }
                    #endregion
                    else
                    {
                        // With monitoring disabled, a record marked inactive is still written, but
                        // no agent or timer is started.
                        Random generator = new Random();
                        int port1 = generator.Next(12000, 13000);

                        lServiceLogRealTime = new EvdaNia.ServiceLogRealTime();
                        lServiceLogRealTime.ServiceSessionID = GetInt32Value(pServiceSessionID);
                        lServiceLogRealTime.UserSessionID = 0;
                        lServiceLogRealTime.ServiceID = GetInt32Value(pServers.CommonDetails.ID);
                        lServiceLogRealTime.UserID = GetInt32Value(pLoginUserDetail.UserID);
                        lServiceLogRealTime.IPAddressLan = "";
                        lServiceLogRealTime.IPAddressNAT = "";
                        lServiceLogRealTime.Port1 = port1;
                        lServiceLogRealTime.Port2 = 0;
                        lServiceLogRealTime.IsRealTimeSessionMonitoringActive = 0;
                        ServerSessionLogger serversession = new ServerSessionLogger();
                        serversession.AddSessionToRealTimeLog(lServiceLogRealTime);

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the log file and then rethrown to the caller.
                WriteARCOSLogInFile("CreateServiceLogRealTime", ex);
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

		 /// <summary>
		 /// Same flow as the five-argument overload, except that the desktop handle is passed on to
		 /// the StreamAgent constructor.
		 /// </summary>
		 public static void CreateServiceLogRealTime(string pServiceSessionID, EvdaNia.Servers pServers, EvdaNia.LoginUserDetail pLoginUserDetail, IntPtr pHandle, Boolean pResetServiceLogRealTime,IntPtr Desktophandle)
        {
            try
            {
                if (pResetServiceLogRealTime)
                {
                    if (lObjStreamAgent != null)
                    {
                        try
                        {
                            tmrServiceLogRealTime.Enabled = false;
                            tmrServiceLogRealTime.Stop();
                            lObjStreamAgent.StopMonitoring();
                            lObjStreamAgent = null;
                            if (lServiceLogRealTime != null)
                            {
                                ServerSessionLogger objServerSessionLogger = new ServerSessionLogger();
                                objServerSessionLogger.DeleteSessionToRealTimeLog(lServiceLogRealTime);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteARCOSLogInFile("CreateServiceLogRealTime--pResetServiceLogRealTime", ex);
                        }
                    }
                }
                StopSplashScreen();
                RealTimeSessionMonitoringHandle = pHandle;
                if (lObjStreamAgent != null)
                {
                    ServerSessionLogger serversession = new ServerSessionLogger();
                    serversession.AddSessionToRealTimeLog("update_started", lServiceLogRealTime);
                }
                else
                {
                    #region
                    IsRealTimeSessionMonitoringActive = EnableRealTimeSessionMonitoring();

                    if (IsTimeBasedSession)
                    {
                        StratTimeBasedAccessTimer();
                    }

                    if (IsRealTimeSessionMonitoringActive == true)
                    {
                        Random generator = new Random();
                        int port1 = generator.Next(12000, 13000);

                        lServiceLogRealTime = new EvdaNia.ServiceLogRealTime();
                        lServiceLogRealTime.ServiceSessionID = GetInt32Value(pServiceSessionID);
                        lServiceLogRealTime.UserSessionID = 0;
                        lServiceLogRealTime.ServiceID = GetInt32Value(pServers.CommonDetails.ID);
                        lServiceLogRealTime.UserID = GetInt32Value(pLoginUserDetail.UserID);
                        lServiceLogRealTime.IPAddressLan = "";
                        lServiceLogRealTime.IPAddressNAT = "";
                        lServiceLogRealTime.Port1 = port1;
                        lServiceLogRealTime.Port2 = 0;
                        lServiceLogRealTime.IsRealTimeSessionMonitoringActive = 1;
                        ServerSessionLogger serversession = new ServerSessionLogger();
                        serversession.AddSessionToRealTimeLog(lServiceLogRealTime);

                        // This is the only line that differs from the other overload; later timer
                        // ticks go through the four-argument overload, which at that point only
                        // posts updates.
                        lObjStreamAgent = new StreamAgent(lServiceLogRealTime.Port1, pHandle, 2, Desktophandle);
                        lObjStreamAgent.FreezeWindowReceived += new EventHandler<FenvoNor.MessageReceivedArgs>(lObjStreamAgent_FreezeWindowReceived);
                        lObjStreamAgent.UnfreezeWindowReceived += new EventHandler<FenvoNor.MessageReceivedArgs>(lObjStreamAgent_UnfreezeWindowReceived);
                        lObjStreamAgent.CloseSessionReceived += new EventHandler<FenvoNor.MessageReceivedArgs>(lObjStreamAgent_SessionClose);
                        Thread monitoringThread = new Thread(delegate()
                        {
                            lObjStreamAgent.StartMonitoring();
                        });
                        monitoringThread.IsBackground = true;
                        monitoringThread.Start();

                        gLoginUserDetail = pLoginUserDetail;
                        gLoginUserName = pLoginUserDetail.UserName;

                        tmrServiceLogRealTime = new System.Timers.Timer();
                        tmrServiceLogRealTime.Elapsed += new ElapsedEventHandler(tmrServiceLogRealTime_Tick);
                        tmrServiceLogRealTime.Interval = 220000;
                        tmrServiceLogRealTime.Enabled = true;
                        tmrServiceLogRealTime.Start();
                    }
                    #endregion
                    else
                    {
                        Random generator = new Random();
                        int port1 = generator.Next(12000, 13000);

                        lServiceLogRealTime = new EvdaNia.ServiceLogRealTime();
                        lServiceLogRealTime.ServiceSessionID = GetInt32Value(pServiceSessionID);
                        lServiceLogRealTime.UserSessionID = 0;
                        lServiceLogRealTime.ServiceID = GetInt32Value(pServers.CommonDetails.ID);
                        lServiceLogRealTime.UserID = GetInt32Value(pLoginUserDetail.UserID);
                        lServiceLogRealTime.IPAddressLan = "";
                        lServiceLogRealTime.IPAddressNAT = "";
                        lServiceLogRealTime.Port1 = port1;
                        lServiceLogRealTime.Port2 = 0;
                        lServiceLogRealTime.IsRealTimeSessionMonitoringActive = 0;
                        ServerSessionLogger serversession = new ServerSessionLogger();
                        serversession.AddSessionToRealTimeLog(lServiceLogRealTime);

                    }
                }
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("CreateServiceLogRealTime", ex);
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        


        /// <summary>
        /// Timer callback: re-enters CreateServiceLogRealTime with the stored session id, server,
        /// user and handle. With the agent still set this only posts the update marker. Errors are
        /// logged and not rethrown, so one failed tick does not stop later ticks.
        /// </summary>
        private static void tmrServiceLogRealTime_Tick(object sender, EventArgs e)
        {
            try
            {
                CreateServiceLogRealTime(SessionID, objServer, gLoginUserDetail, RealTimeSessionMonitoringHandle);

            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("tmrServiceLogRealTime_Tick", ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Shows or hides the modal session-freeze dialog on the UI thread, keeping the agent's
        /// frozen state in step with the dialog.
        /// </summary>
        private static void SessionFreezeSessionWindow(string pMessage, Boolean pIsShow, Boolean pMergeSessionDetailsInTitle, Boolean pShowTerminateButton, string pTerminateButtonText)
        {
            if (pIsShow)
            {
                // A visible freeze dialog is left as it is, so repeated freeze or close messages
                // do not stack dialogs.
                if (frmSF != null && !frmSF.IsDisposed && frmSF.Visible)
                {
                    return;
                }

                // Wraps the stored session window handle so the dialog can be shown owned by that
                // window.
                ARCOSWindowsProcess.IWin32WindowWrapper win = new ARCOSWindowsProcess.IWin32WindowWrapper(RealTimeSessionMonitoringHandle);
                frmSF = new frmSessionFreeze(pMessage, objServer.Description, pMergeSessionDetailsInTitle, pShowTerminateButton, pTerminateButtonText, TimeBasedAccessID, SessionID);
                // Called from a worker thread, the method re-enters itself on the UI thread
                // through Invoke, which blocks the worker until the modal dialog closes.
                if (ParentFormToShowError.InvokeRequired)
                {
                    ParentFormToShowError.Invoke(new SessionFreezeSessionWindowDelegate(SessionFreezeSessionWindow), new object[] { pMessage, pIsShow, pMergeSessionDetailsInTitle, pShowTerminateButton, pTerminateButtonText });
                }
                else
                {
                    // An empty terminate-button text marks a plain freeze. Only then is the
                    // agent's frozen state set, when an agent runs (a time-based expiry freezes
                    // without real-time monitoring too). A close request shows the dialog without
                    // marking the session as frozen.
                    if (pTerminateButtonText.Length == 0 && lObjStreamAgent != null)
                    {
                        lObjStreamAgent.IsSessionFreezed = true;
                        lObjStreamAgent.SessionFreezedMessage = pMessage;
                    }
                    // ShowDialog blocks until the dialog closes, either through the hide path
                    // below or through the dialog's own buttons.
                    frmSF.ShowDialog(win);
                }
            }
            else
            {
                // Hiding also runs on the UI thread, so the form is touched only from the thread
                // that showed it.
                if (ParentFormToShowError.InvokeRequired)
                {
                    ParentFormToShowError.Invoke(new SessionFreezeSessionWindowDelegate(SessionFreezeSessionWindow), new object[] { pMessage, pIsShow, pMergeSessionDetailsInTitle, pShowTerminateButton, pTerminateButtonText });
                }
                else
                {
                    // Only a live, visible dialog is closed; the agent's frozen flag and message
                    // are cleared before the form is closed and disposed.
                    if (frmSF != null && !frmSF.IsDisposed && frmSF.Visible)
                    {
                        lObjStreamAgent.IsSessionFreezed = false;
                        lObjStreamAgent.SessionFreezedMessage = "";
                        frmSF.CloseForm();
                        frmSF.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Plain freeze or unfreeze with no session details in the title and no terminate button.
        /// </summary>
        private static void SessionFreezeSessionWindow(string pMessage, Boolean pIsShow)
        {
            SessionFreezeSessionWindow(pMessage, pIsShow, false, false, "");
        }

        /// <summary>
        /// A new background thread calls the freeze, so the agent's event returns at once instead
        /// of waiting on the modal dialog held open through Invoke. Errors are ignored.
        /// </summary>
        private static void lObjStreamAgent_FreezeWindowReceived(object sender, FenvoNor.MessageReceivedArgs e)
        {
            try
            {
                Thread t = new Thread(delegate()
                {
                    SessionFreezeSessionWindow(e.Body, true);
                });
                t.IsBackground = true;
                t.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unfreeze runs directly, because hiding does not wait on a modal dialog; errors are
        /// ignored.
        /// </summary>
        private static void lObjStreamAgent_UnfreezeWindowReceived(object sender, FenvoNor.MessageReceivedArgs e)
        {
            try
            {
                SessionFreezeSessionWindow("", false);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows the message in the dialog with a terminate button labelled "Close", on its own
        /// thread for the same reason as the freeze handler. Errors from starting the thread are
        /// logged and rethrown.
        /// </summary>
        private static void lObjStreamAgent_SessionClose(object sender, FenvoNor.MessageReceivedArgs e)
        {
            try
            {
                Thread t = new Thread(delegate()
                {
                    SessionFreezeSessionWindow(e.Body, true, false, true, "Close");
                });
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("lObjStreamAgent_SessionClose", ex);
                throw ex;
            }
        }
        #region "CACHING MECHANISM"
        /// <summary>
        /// Thin wrappers over the process-wide MemoryCache.Default, so every caller in the process
        /// shares the same entries.
        /// </summary>
        public static bool CheckKey(String key)
        {
            return System.Runtime.Caching.MemoryCache.Default.Contains(key);
        }
        public static Object GetValue(String key)
        {
            return System.Runtime.Caching.MemoryCache.Default.Get(key);
        }
        /// <summary>
        /// MemoryCache.Add leaves an existing entry unchanged and returns false; the new value is
        /// stored only when the key is absent.
        /// </summary>
        public static bool Add(String key, Object value, DateTimeOffset absExpiration)
        {
            return System.Runtime.Caching.MemoryCache.Default.Add(key, value, absExpiration);
        }
        /// <summary>
        /// Removes the entry if present; a missing key is not an error.
        /// </summary>
        public static void Delete(String key)
        {
            System.Runtime.Caching.MemoryCache memoryCache = System.Runtime.Caching.MemoryCache.Default;
            if (memoryCache.Contains(key))
                memoryCache.Remove(key);
        }
        #endregion
        /// <summary>
        /// Returns a one-row table with the config entry whose aps_id matches, or an empty table
        /// when none matches. Callers check Rows.Count and fall back to their own default.
        /// </summary>
        public static DataTable GetARCOSConfig(string ActionType, string aps_id, string aps_id_subid)
        {
            try
            {
                DataTable lDt=null;
                try
                {
                    // The full configuration table is cached under one key, so most calls do not
                    // query the database.
                    if (CheckKey("ARCOSConfig"))
                    {
                        lDt = (DataTable)GetValue("ARCOSConfig");
                    }
                    if (lDt == null)
                    {
                        // On a miss the whole table is reloaded and cached with an absolute
                        // 60-minute expiry; the first call after expiry reloads it.
                        lDt = ReturnDataTable(System.Data.CommandType.Text, "Select * from sso_arcos_config");
                        Add("ARCOSConfig", lDt, DateTimeOffset.UtcNow.AddMinutes(60));
                        // The result table's schema is rebuilt only when the cache is reloaded,
                        // and is reused on cache hits.
                        ARCOSConfigDT = new DataTable();
                        DataColumn dc = new DataColumn("aps_id", typeof(Int64));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_id_subid", typeof(Int64));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_description", typeof(string));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_defaultvalue", typeof(string));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_minvalue", typeof(string));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_maxvalue", typeof(string));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_grouping", typeof(string));
                        ARCOSConfigDT.Columns.Add(dc);
                        dc = new DataColumn("aps_input_type", typeof(int));
                        ARCOSConfigDT.Columns.Add(dc);
                    }
                }
                catch (Exception)
                {
                    // Any failure while reading the cache reloads from the database and rebuilds
                    // the result schema, the same way as a miss.
                    lDt = ReturnDataTable(System.Data.CommandType.Text, "Select * from sso_arcos_config");
                    Add("ARCOSConfig", lDt, DateTimeOffset.UtcNow.AddMinutes(60));
                    ARCOSConfigDT = new DataTable();
                    DataColumn dc = new DataColumn("aps_id", typeof(Int64));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_id_subid", typeof(Int64));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_description", typeof(string));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_defaultvalue", typeof(string));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_minvalue", typeof(string));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_maxvalue", typeof(string));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_grouping", typeof(string));
                    ARCOSConfigDT.Columns.Add(dc);
                    dc = new DataColumn("aps_input_type", typeof(int));
                    ARCOSConfigDT.Columns.Add(dc);
                }
                DataRow[] lDr;
                // aps_id is concatenated into a DataTable filter, so "24" becomes the expression
                // aps_id=24 and is matched as a number.
                lDr = lDt.Select("aps_id=" + aps_id);
                // The same shared table is cleared and refilled on every call, so a result must be
                // read before the next call to this method.
                ARCOSConfigDT.Rows.Clear();
                if (lDr.Length > 0)
                {
                    // Only the first matching row is copied, into the columns with matching names.
                    ARCOSConfigDT.ImportRow(lDr[0]);
                }
                return ARCOSConfigDT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SSH terminal choice from config id 42; a missing row or an error yields 1.
        /// </summary>
        public static int ARCOSDefaultSSHTerminal()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "42", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetInt32Value(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                return 1;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return 1;
            }
        }
        /// <summary>
        /// Returns 1 without reading any configuration.
        /// </summary>
        public static int ARCOSSSHTerminalCLEL()
        {
            try
            {
                return 1;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return 1;
            }
        }

        /// <summary>
        /// Client version for SFTP from config id 91; a missing row or an error yields 1.
        /// </summary>
        public static int ARCONVPNClientVersionForSFTP()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "91", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetInt32Value(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                return 1;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return 1;
            }
        }


        /// <summary>
        /// MSSQL clients read config id 90 and default to 2 when no row exists; errors on that path
        /// are not caught here. Other service types use config id 62.
        /// </summary>
        public static int ARCONVPNClientVersion(EvdaNia.ServiceType pServiceType)
        {
            if (pServiceType == EvdaNia.ServiceType.MSSQLClient)
            {
                DataTable lDt = GetARCOSConfig("", "90", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetInt32Value(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                return 2;
            }
            else
            {
                return ARCONVPNClientVersion();
            }
        }

        /// <summary>
        /// Reads config id 62 and yields 1 when no row exists or a database error occurs.
        /// </summary>
        private static int ARCONVPNClientVersion()
        {
            try
            {
                DataTable lDt = GetARCOSConfig("", "62", "1");
                if (lDt != null && lDt.Rows.Count > 0)
                {
                    return GetInt32Value(lDt.Rows[0]["aps_defaultvalue"].ToString());
                }
                return 1;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return 1;
            }
        }
    }
}
