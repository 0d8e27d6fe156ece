/*
 * Routes database calls to either a web API client or direct SqlHelper calls, based on static
 * flags, and sends captured session images to one of four sinks. It also runs a timed-access
 * countdown that warns the user and then freezes the session, reads configuration values with
 * fixed fallbacks, and matches the local IPv4 address to staging log server ranges. Other methods
 * resolve host names, read router and RDP credentials, and start packet monitoring. The web API
 * and staging log server clients are kept in static fields and created on first use. ARCOSModeConn
 * is a shared static that the image logger sets per call and then clears. ExtendSessionDuration
 * must run before IsExtendSessionApproved, because it stores the request ID that the approval
 * check sends.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using EvdaNia;
using System.Security.Cryptography;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using TalveRel;
using IxleVel;
using ARCOSDataAccess;
using SyneTro;
using TalveRel.LogImages;


namespace ZenriBex
{
    public static partial class CommonFunctionsCM
    {
        #region Variables
        /// <summary>
        /// When IsUseSyneTroDTForDatabase is set, the connection argument is ignored and the query
        /// goes through the web API client. Otherwise the query runs on the given connection
        /// through ARCOSDataAccess.SqlHelper.
        /// </summary>
        public static DataSet CGExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            try
            {
                if (IsUseSyneTroDTForDatabase)
                {
                    // The client is created only when the static field is still null. After that,
                    // every method here that performs this same check reuses it.
                    if (objIARCOSWebAPI == null)
                    {
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                    }

                    // The current static ARCOSModeConn value goes with the request. A mode left
                    // set by another method therefore changes this call.
                    return objIARCOSWebAPI.ReturnOptimizedDataSet(commandType, commandText, commandParameters, ARCOSModeConn);
                }
                else
                {
                    return ARCOSDataAccess.SqlHelper.ExecuteDataset(connection, commandType, commandText, commandParameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// On the web API path the return value is not a row count. It is 1 when the API reports
        /// success and 0 otherwise. On the direct path, SqlHelper's own result is returned
        /// unchanged.
        /// </summary>
        public static int CGExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            try
            {
                if (IsUseSyneTroDTForDatabase)
                {
                    if (objIARCOSWebAPI == null)
                    {
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                    }

                    bool rslt = false;
                    // A null parameter array picks the API overload that takes no parameters. The
                    // three-argument overload below relies on this.
                    if (commandParameters != null)
                    {
                        rslt = objIARCOSWebAPI.ExecuteNonQuery(commandType, commandText, commandParameters, ARCOSModeConn);
                    }
                    else
                    {
                        rslt = objIARCOSWebAPI.ExecuteNonQuery(commandType, commandText, ARCOSModeConn);
                    }

                    if (rslt)
                        return 1;
                    else
                        return 0;
                }
                else
                {
                    return ARCOSDataAccess.SqlHelper.ExecuteNonQuery(connection, commandType, commandText, commandParameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The explicit array cast makes commandParameters itself null, not an array holding one
        /// null element. That lets the API branch take its parameterless call.
        /// </summary>
        public static int CGExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText)
        {
            return CGExecuteNonQuery(connection, commandType, commandText, (SqlParameter[])null);
        }

        /// <summary>
        /// The flags are checked in a fixed order: the staging log server first, then the web API,
        /// then a direct SqlHelper call on the connection string.
        /// </summary>
        public static int CGExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            try
            {
                if (IsUseARCOSStagingLogServer)
                {
                    if (objIARCOSSLS == null)
                    {
                        objIARCOSSLS = new SyneTro.IARCOSSLS(new Uri(ARCOSStagingLogServerURL), ARCOSStagingLogServerWHO);
                    }

                    // On the staging log server path, commandText is not executed. The result only
                    // reflects whether IsConnected reports true (1) or false (0).
                    if (objIARCOSSLS.IsConnected(""))
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if( IsUseSyneTroDTForDatabase )
                {
                    if(objIARCOSWebAPI == null)
                    {
                        objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                    }

                    // This path sends no parameters and maps the API's bool to 1 or 0, in the same
                    // way as the parameterised overload.
                    if (objIARCOSWebAPI.ExecuteNonQuery(commandType, commandText, ARCOSModeConn) )
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return ARCOSDataAccess.SqlHelper.ExecuteNonQuery(connectionString, commandType, commandText);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CapturedLogNo is incremented on every call, even when a counter is supplied. Passing 0
        /// uses the new counter value instead. For example, with CapturedLogNo at 7, a call with 0
        /// logs image 8, while a call with 42 logs image 42 and still moves CapturedLogNo to 8.
        /// </summary>
        public static int RDPImageSessionLog(byte[] pImage, string pSessionID, int imagecounter = 0)
        {
            int vRetValue;
            try
            {
                CapturedLogNo++;
                imagecounter = imagecounter == 0 ? CapturedLogNo : imagecounter;

                // These two TalveRel statics are overwritten on each call, before LogImage_CL is
                // created, whichever sink is chosen afterwards.
                TalveRel.CommonFunctions.SyneTroDTURL = SyneTroDTURL;
                TalveRel.CommonFunctions.ARCOSModeConn = ARCOSModeConn;
                TalveRel.LogImages.LogImage_CL objLogImage_CL = new TalveRel.LogImages.LogImage_CL();


                // The local capture path is taken only when all three remote flags are false. The
                // image is compressed, the session ID and counter are encrypted, and
                // CaptureImageLog's result becomes this method's return value.
                if (UseRDPDB == false && IsUseARCOSStagingLogServer == false && UseWebDtImageWebapI == false)
                {
                    EncryptionDecryption objED = new EncryptionDecryption("");

                    EvdaNia.ImageSessionLog objISL = new EvdaNia.ImageSessionLog();

                    objISL.ImageLog = objLogImage_CL.CompressBytes(pImage); ;
                    objISL.SessionID = objED.EncryptText(pSessionID);
                    objISL.LogNo = objED.EncryptText(Convert.ToString(imagecounter));

                    objISL.IsCommandLogData = false;
                    objISL.ImageCompressionEnable = true;
                    // Epcho is the UTC time in whole milliseconds since the Unix epoch; the
                    // fraction is dropped by the cast. For example, 1.5 seconds after the epoch
                    // gives 1500.
                    objISL.Epcho = (long)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;

                    var rslt = objLogImage_CL.CaptureImageLog(objISL);
                    return rslt;
                }
                else
                {
                    // UseRDPDB and UseWebDtImageWebapI only decide entry into this branch. Inside
                    // it, the sink is chosen by IsUseARCOSStagingLogServer, then
                    // IsUseSyneTroDTForDatabase, and otherwise the stored procedure. So UseRDPDB
                    // alone leads to the SQL insert.
                    if (IsUseARCOSStagingLogServer)
                    {
                        if (objIARCOSSLS == null)
                        {
                            objIARCOSSLS = new SyneTro.IARCOSSLS(new Uri(ARCOSStagingLogServerURL), ARCOSStagingLogServerWHO);
                        }

                        // A failed staging server upload returns -1. On success, control falls
                        // through to the shared return of 1.
                        if (!objIARCOSSLS.SessionLogData(pImage, pSessionID, imagecounter.ToString()))
                        {
                            return -1;
                        }
                    }
                    else if (IsUseSyneTroDTForDatabase)
                    {

                        /*Need to set this to TLS 1.2*/
                        if (getTLSProtocol() == "1")
                        {

                            // This assignment replaces the process-wide protocol setting rather
                            // than adding to it. It stays in effect for every later
                            // ServicePointManager-based connection in the process.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        }


                        if (objIARCOSWebAPI == null)
                        {
                            objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                        }
                        // The mode is derived from ARCOSMode on each call. It is cleared again on
                        // failure, on success and in the finally block, so the CGExecute methods
                        // do not carry it over.
                        if (ARCOSMode == "RESTRICTED")
                        {
                            ARCOSModeConn = "RESTRICTED";
                        }
                        else
                        {
                            ARCOSModeConn = "";
                        }

                        // Converting the millisecond count back into a DateTime sends the current
                        // UTC time trimmed to whole milliseconds.
                        long epcho = (long)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))).TotalMilliseconds;
                        if (!objIARCOSWebAPI.SessionLogData(pImage, pSessionID, imagecounter.ToString(), new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(epcho), ARCOSModeConn))
                        {
                            ARCOSModeConn = "";
                            return -1;
                        }
                        ARCOSModeConn = "";
                    }
                    else
                    {
                        // pSessionID is bound to a BigInt parameter, so it must be numeric text.
                        // Otherwise execution throws and the exception propagates to the caller.
                        SqlParameter[] objParams = new SqlParameter[4];
                        objParams[0] = new SqlParameter("@ssl_log_id", System.Data.SqlDbType.BigInt);
                        objParams[0].Value = pSessionID;

                        objParams[1] = new SqlParameter("@capturedimage1", System.Data.SqlDbType.VarBinary, Int32.MaxValue);//MaxValue is VARBINARY(MAX) on the DB side
                        objParams[1].Value = pImage;

                        objParams[2] = new SqlParameter("@ImgCounter", System.Data.SqlDbType.BigInt);
                        objParams[2].Value = imagecounter;

                        objParams[3] = new SqlParameter("@Action", System.Data.SqlDbType.VarChar, 30);
                        objParams[3].Value = "Image";

                        // The insert runs through SqlHelper on GetSqlConnectionALT directly, not
                        // through CGExecuteNonQuery, so the web API flag is not consulted. The
                        // affected-row result is discarded.
                        SqlHelper.ExecuteNonQuery(GetSqlConnectionALT(), CommandType.StoredProcedure, "SP_InsRDPCapturedImage", objParams);
                    }

                    // This is reached after any of the three remote sinks finishes without an
                    // early -1 return.
                    return 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the local path and exceptions, so ARCOSModeConn is
                // always empty when this method returns.
                ARCOSModeConn = "";
            }
        }
        #endregion

        #region Config Functions
        /// <summary>
        /// Builds the path from pPath, a backslash, "ARCOS_", pValue, an underscore, a 14-digit
        /// local timestamp and ".log". For example, "Logs" and "123" give "Logs\ARCOS_123_"
        /// followed by the timestamp. Two calls within the same second produce the same name.
        /// </summary>
        public static string GetSessionLoggingFullFileName(string pPath, string pValue)
        {
            try
            {
                string strCurrentDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                return pPath + "\\" + "ARCOS_" + pValue + "_" + strCurrentDateTime + ".log";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the user's stored logging folder from the first preference row. A null user ID is
        /// sent as DBNull. The method returns the folder when it exists on disk and "" when there
        /// is no row or the value is blank. It throws when the value is set but the folder is
        /// missing.
        /// </summary>
        public static string GetUserSSHTelnetSessionLoggingPath(string  pUserID)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@UserID", (object)pUserID ?? DBNull.Value) };
                DataTable dtbl = ReturnDataTable(System.Data.CommandType.Text, "select sup_description from sso_users_preference where sup_ssu_id=@UserID and sup_spm_id=49", param);
                if (dtbl != null && dtbl.Rows.Count > 0 && dtbl.Rows[0]["sup_description"].ToString().Length > 0)
                {
                    if (Directory.Exists(dtbl.Rows[0]["sup_description"].ToString()))
                    {
                        return dtbl.Rows[0]["sup_description"].ToString();
                    }
                    else
                    {
                        throw (new Exception("Logging Configuration Path Does Not Exist. Session Logging Cannot Start.\n\nCurrent Logging Path : " + dtbl.Rows[0]["sup_description"].ToString()));
                    }
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Returns the first IPv4 address from a DNS lookup of the machine name, in the order DNS
        /// returns them. Returns "" if none is IPv4. Lookup errors are logged and rethrown.
        /// </summary>
        public static string GetLocalIPAddressV2()
        {
            string ipAddress = "";
            try
            {
                foreach (IPAddress ipV4Address in Dns.GetHostAddresses(Environment.MachineName))
                {
                    if (ipV4Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipAddress = ipV4Address.ToString();
                        break;
                    }
                }
                return ipAddress;
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("GetLocalIPAddressV2", ex);
                throw ex;
            }

        }

        /// <summary>
        /// Loads the active staging log server rows. When pDetectIP is true, pIPAddress is replaced
        /// with the local IPv4 address before matching. The URL of the first row whose range
        /// contains the address is returned. No match, no rows, or any error (logged, not thrown)
        /// yields "".
        /// </summary>
        public static string GetARCOSSStagingLogServerURL(string pIPAddress, bool pDetectIP)
        {
            try
            {
                SqlParameter[] param = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetARCOSSLS();
                param[0].Value = "select_all_active";
                DataTable pDtbl = ReturnDataTable(System.Data.CommandType.StoredProcedure, "usp_GetOrSetARCOSSLS", param);
                if (pDtbl != null && pDtbl.Rows.Count > 0)
                {
                    if (pDetectIP == true)
                    {
                        pIPAddress = GetLocalIPAddressV2();
                    }
                    for (int i = 0; i <= pDtbl.Rows.Count - 1; i++)
                    {
                        // IsIPAddressInRange returns true when parsing fails. A row with an
                        // unparsable bound, or an empty local address, therefore matches and its
                        // URL is returned.
                        if (IsIPAddressInRange(pIPAddress, pDtbl.Rows[i]["sls_fromip"].ToString(), pDtbl.Rows[i]["sls_toip"].ToString()) == true)
                        {
                            return pDtbl.Rows[i]["sls_url"].ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("GetARCOSSStagingLogServerURL", ex);
            }
            return "";
        }

        public static bool IsIPAddressInRange(string psource, string pstart, string pend)
        {
            try
            {
                var source = IPAddress.Parse(psource);
                var start = IPAddress.Parse(pstart);
                var end = IPAddress.Parse(pend);
                // Splitting on '.' works only for IPv4 text. An IPv6 address gives fewer than four
                // parts, so IpInUint throws and the catch below returns true.
                return !IPAddress.IsLoopback(source) && IpInUint(source.ToString().Split('.')) >= IpInUint(start.ToString().Split('.')) && IpInUint(source.ToString().Split('.')) <= IpInUint(end.ToString().Split('.'));
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("IsIPAddressInRange--" + psource + "@" + pstart + "<=>" + pend, ex);
                // Any parse or conversion failure is logged with the three inputs, and the address
                // is then treated as in range.
                return true;
            }
        }

        public static uint IpInUint(string[] s)
        {
            try
            {
                return (Convert.ToUInt32(s[0]) << 24) |
                       (Convert.ToUInt32(s[1]) << 16) |
                       (Convert.ToUInt32(s[2]) << 8) |
                       Convert.ToUInt32(s[3]);
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("IpInUint", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Uses slots 0 and 2 of the generated parameter set for the action and the session log ID.
        /// Through CGExecuteDataset the web API flag is honoured. Returns FileName when
        /// IsValidForVideoLog reads as true and "" when it does not. A result with no rows throws.
        /// </summary>
        public static string GetServiceSessionVideoFileName(string pSessionLogID)
        {
            try
            {
                var sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServiceLogRealTime();
                sqlParam[0].Value = "select_video_filename_only";
                sqlParam[2].Value = pSessionLogID;
                var pDataSet = CommonFunctionsCM.CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetServiceLogRealTime", sqlParam);
                // Tables[0] assumes the call returned at least one table; an empty DataSet throws
                // here.
                var pDtbl = pDataSet.Tables[0];
                if (pDtbl != null && pDtbl.Rows.Count > 0)
                {

                    if (GetBooleanFrom1OR0(pDtbl.Rows[0]["IsValidForVideoLog"].ToString()))
                    {
                        return pDtbl.Rows[0]["FileName"].ToString();
                    }

                    return "";

                }
                else
                {
                    throw (new Exception("Unable To Log File Name"));
                }



            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Puts the action type and the session log ID into slots 0 and 2, and returns
        /// ReturnDataTable's result as is. Errors are rethrown.
        /// </summary>
        public static DataTable GetServiceSessionLog(string pActionType, string pServiceSessionLogID)
        {
            try
            {
                var sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_GetSessionLogCommands();
                sqlParam[0].Value = pActionType;
                sqlParam[2].Value = pServiceSessionLogID;
                var pDtbl = ReturnDataTable(CommandType.StoredProcedure, "usp_GetSessionLogCommands", sqlParam);
                return pDtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Time Based Access

        /// <summary>
        /// Loads the details for TimeBasedAccessID first, then replaces any previous timer: it is
        /// stopped, unhooked and disposed, so only one tick handler runs. A new timer is started at
        /// a 5000 ms interval. Failures are logged and not thrown.
        /// </summary>
        private static void StratTimeBasedAccessTimer()
        {
            try
            {
                FillSessionDetails_TimeBased(TimeBasedAccessID);
                if (tmrTimeBasedAccess != null)
                {
                    tmrTimeBasedAccess.Stop();
                    // Removing with a new delegate instance works because delegates compare equal
                    // when their target and method match.
                    tmrTimeBasedAccess.Elapsed -= new System.Timers.ElapsedEventHandler(tmrTimeBasedAccess_Tick);
                    tmrTimeBasedAccess.Dispose();
                }
                tmrTimeBasedAccess = new System.Timers.Timer();

                //Add Timer Method
                tmrTimeBasedAccess.Elapsed += new System.Timers.ElapsedEventHandler(tmrTimeBasedAccess_Tick);
                tmrTimeBasedAccess.Interval = 5000;
                //Default value = 5 Secs

                tmrTimeBasedAccess.Enabled = true;
                tmrTimeBasedAccess.Start();

                // Elapsed time is measured from this moment, so each restart, including one after
                // an approved extension, counts from zero again. Both warning flags are cleared so
                // they can fire again.
                TimeBasedAccessMM_StartTime = DateTime.Now;   //From which time
                IsTimeBasedSessionExpiryNotifiedAt15 = false;
                IsTimeBasedSessionExpiryNotifiedAt05 = false;
            }

            catch (Exception ex)
            {
                WriteARCOSLogInFile("StratTimeBasedAccessTimer", ex);
            }
            finally
            {
                GC.Collect();
            }

        }

        /// <summary>
        /// Runs on a thread-pool thread every five seconds. Elapsed whole minutes are compared with
        /// TimeBasedAccessMM_Total. At or past the total, the session is frozen and the timer
        /// stops. Otherwise at most one warning fires per band. With a total of 60, the first
        /// warning comes around minute 45, the second around minute 55, and the freeze at minute
        /// 60.
        /// </summary>
        private static void tmrTimeBasedAccess_Tick(Object sender, EventArgs e)
        {
            try
            {
                DateTime tmpCurrentTime = DateTime.Now;   //From which time
                TimeSpan TS = tmpCurrentTime.Subtract(TimeBasedAccessMM_StartTime);
                // This equals TotalMinutes truncated, with seconds dropped. For example, 1 day 2
                // hours 14 minutes 50 seconds gives 1440 + 120 + 14 = 1574.
                int TimeElapsedMM = TS.Days * 24 * 60 + TS.Hours * 60 + TS.Minutes;
                if (TimeElapsedMM >= TimeBasedAccessMM_Total)
                {
                    //Stop The Session
                    Thread objthreadExpiredSession = new Thread(delegate ()
                    {
                        string freezeMessage = "Session Duration Expired";
                        // tmpCurrentTime is captured from the tick, so "Expired Time" shows the
                        // moment the expiry was detected, not the moment this thread ran.
                        freezeMessage = freezeMessage + Environment.NewLine + "Start Time : " + TimeBasedAccessMM_StartTime.ToString("dd MMM yyyy HH:mm:ss");
                        freezeMessage = freezeMessage + Environment.NewLine + "Expired Time : " + tmpCurrentTime.ToString("dd MMM yyyy HH:mm:ss");

                        //Added For Service User Real Time Monitoring
                        if (IsRealTimeSessionMonitoringActive)
                        {
                            // When real-time monitoring is active, the system-time freeze state is
                            // reported with zero user IDs before the window is frozen.
                            ServiceLogRealTime objServiceLogRealTime = new ServiceLogRealTime();
                            objServiceLogRealTime.ServiceSessionID = GetInt32Value(SessionID);
                            objServiceLogRealTime.State = (int)ServiceLogRealTime.StateEnum.Freezed_By_System_Time;
                            objServiceLogRealTime.FreezedByUserSessionID = 0;   //SELLERIX Client Can Not Freeze Expiry Status
                            objServiceLogRealTime.FreezedByUserID = 0;   //SELLERIX Client Can Not Freeze Expiry Status
                            objServiceLogRealTime.FreezedMessage = freezeMessage;

                            ServerSessionLogger objServerSessionLogger = new ServerSessionLogger();
                            objServerSessionLogger.UpdateServiceLogRealTimeSessionsStaus(objServiceLogRealTime);
                        }

                        SessionFreezeSessionWindow(freezeMessage, true, false, true, "");
                    })
                    {
                        IsBackground = true
                    };
                    objthreadExpiredSession.Start();

                    // Once stopped, this timer stays idle. Only a new call to
                    // StratTimeBasedAccessTimer creates and starts another one.
                    tmrTimeBasedAccess.Stop();
                }
                else if ((TimeBasedAccessMM_Total - TimeElapsedMM) <= 15 && (TimeBasedAccessMM_Total - TimeElapsedMM) > 10 && !IsTimeBasedSessionExpiryNotifiedAt15)
                {
                    // The flag is set before the call because the dialog blocks until it is
                    // closed, and further ticks keep arriving on other threads in the meantime.
                    IsTimeBasedSessionExpiryNotifiedAt15 = true;
                    ShowTimeBasedSessionExpiryWarning(TimeElapsedMM);
                }
                else if ((TimeBasedAccessMM_Total - TimeElapsedMM) <= 5 && !IsTimeBasedSessionExpiryNotifiedAt05)
                {
                    IsTimeBasedSessionExpiryNotifiedAt05 = true;
                    ShowTimeBasedSessionExpiryWarning(TimeElapsedMM);
                }
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("tmrTimeBasedAccess_Tick", ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// The delegate type lets the warning be re-invoked on the UI thread that owns
        /// ParentFormToShowError.
        /// </summary>
        delegate void ShowTimeBasedSessionExpiryWarningDelegate(int ptmpTimeElapsedMM);
        private static void ShowTimeBasedSessionExpiryWarning(int ptmpTimeElapsedMM)
        {
            try
            {
                // When called from the timer thread, the call re-enters this method synchronously
                // on the form's thread and blocks the caller until the dialog closes.
                if (ParentFormToShowError.InvokeRequired)
                {
                    ParentFormToShowError.Invoke(new ShowTimeBasedSessionExpiryWarningDelegate(ShowTimeBasedSessionExpiryWarning), new object[] { ptmpTimeElapsedMM });
                }
                else
                {
                    ARCOSWindowsProcess.IWin32WindowWrapper objIWin32WindowWrapper = new ARCOSWindowsProcess.IWin32WindowWrapper(RealTimeSessionMonitoringHandle);
                    // The remaining minutes are the total minus elapsed, for example 60 - 45 gives
                    // "15 Minute(s)". The deadline is the start time plus the total minutes, in
                    // the local default format.
                    frmSessionFreeze objFrmSessionFreeze = new frmSessionFreeze("Session Will Expire In " + (TimeBasedAccessMM_Total - ptmpTimeElapsedMM).ToString() + " Minute(s). Please Close The Session Before " + TimeBasedAccessMM_StartTime.AddMinutes(TimeBasedAccessMM_Total).ToString() + ".", objServer.Description, false, true, "Ok");
                    // The dialog is shown modally, with the window behind
                    // RealTimeSessionMonitoringHandle as its owner.
                    objFrmSessionFreeze.ShowDialog(objIWin32WindowWrapper);
                }
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("ShowTimeBasedSessionExpiryWarning", ex);
            }
            finally
            {
                GC.Collect();
            }

        }

        /// <summary>
        /// Reads the configuration on every access, so each read is a database call. Falls back to
        /// 23 when no row comes back or the lookup fails; a failure is also reported through
        /// ShowDatabaseError.
        /// </summary>
        public static int MaxHoursForServiceSessionDuration
        {
            get
            {
                int pDefaultVal = 23;
                try
                {
                    DataTable pDtbl = CommonFunctionsCM.GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.MaxHoursForServiceSessionDuration.GetHashCode().ToString(), "1");
                    if (pDtbl != null && pDtbl.Rows.Count > 0)
                    {
                        return (GetInt32Value(pDtbl.Rows[0]["aps_defaultvalue"].ToString()));
                    }
                    else
                    {
                        return (pDefaultVal);
                    }
                }
                catch (Exception ex)
                {
                    ShowDatabaseError(ex);
                    return (pDefaultVal);
                }
            }
        }

        /// <summary>
        /// Same lookup pattern as above, with a fallback of 15 when there is no row or the lookup
        /// fails.
        /// </summary>
        public static int AutoTerminateSessionDuration
        {
            get
            {
                int pDefaultVal = 15;
                try
                {
                    DataTable pDtbl = CommonFunctionsCM.GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.AutoTerminateSessionDuration.GetHashCode().ToString(), "1");
                    if (pDtbl != null && pDtbl.Rows.Count > 0)
                    {
                        return GetInt32Value(pDtbl.Rows[0]["aps_defaultvalue"].ToString());
                    }
                    else
                    {
                        return pDefaultVal;
                    }
                }
                catch (Exception ex)
                {
                    ShowDatabaseError(ex);
                    return pDefaultVal;
                }
            }
        }

        /// <summary>
        /// Always goes through the web API client, whatever IsUseSyneTroDTForDatabase says. A
        /// result that converts to a positive number is stored as TimeBasedAccessID_Extended for
        /// the later approval check. Any other result throws, so the method never returns false.
        /// </summary>
        public static bool ExtendSessionDuration(string Action, string TimeBasedAccessID, string ServiceSessionID, string AccessTypeID, string Description, string SessionDurationDD, string SessionDurationHH, string SessionDurationMM)
        {
            try
            {
                if (objIARCOSWebAPI == null)
                {
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                }
                var apiResult = objIARCOSWebAPI.ExtendSessionDuration(Action, TimeBasedAccessID, ServiceSessionID, AccessTypeID, Description, SessionDurationDD, SessionDurationHH, SessionDurationMM);
                if (GetInt32Value(apiResult) > 0)
                {
                    TimeBasedAccessID_Extended = apiResult;
                    return true;
                }
                else
                {
                    throw (new Exception("Unable To Create Session Duration Extension Request."));
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Sends the stored extension request ID and returns the raw API string. Only a result of 1
        /// changes state: the extension becomes the current TimeBasedAccessID and the timer
        /// restarts, which reloads the details and resets the start time and both warning flags.
        /// </summary>
        public static string IsExtendSessionApproved()
        {
            try
            {
                if (objIARCOSWebAPI == null)
                {
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                }
                var apiResult = objIARCOSWebAPI.ExtendSessionDuration("IsExtendSessionApproved", TimeBasedAccessID_Extended, "", "", "", "", "", "");
                if (GetInt32Value(apiResult) == 1)
                {
                    TimeBasedAccessID = TimeBasedAccessID_Extended;
                    StratTimeBasedAccessTimer();
                }
                return apiResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        #endregion

        #region Resolve IP Address Before Connecting
        /// <summary>
        /// Changes the server only when the setting is on and the host name resolves to at least
        /// one IPv4 or IPv6 address. In that case HostName is copied into IPAddress on the same
        /// object that is returned. Errors are logged and the object is returned as it stands.
        /// </summary>
        public static Servers ReplaceIPAddressWithHostName(Servers pValue)
        {
            try
            {
                //Check Host Name (Resolved to IP Address Before Connecting)
                if (IsResolveIPAddressBeforeConnecting == true)
                {
                    if (IsIPAddressResolved(pValue.HostName) == true)
                    {
                        //Set HostName As IP Address
                        pValue.IPAddress = pValue.HostName;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("ResolveIPAddress", ex);
            }
            return pValue;
        }



        /// <summary>
        /// Read from configuration on each call. It is false when no row comes back or the lookup
        /// fails, and failures are only logged.
        /// </summary>
        private static bool IsResolveIPAddressBeforeConnecting
        {
            get
            {
                bool pDefaultVal = false;
                try
                {
                    DataTable pDtbl = CommonFunctionsCM.GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.ResolveIPAddressBeforeConnecting.GetHashCode().ToString(), "1");
                    if (pDtbl != null && pDtbl.Rows.Count > 0)
                    {
                        return (GetBooleanFrom1OR0(pDtbl.Rows[0]["aps_defaultvalue"].ToString()));
                    }
                    else
                    {
                        return (pDefaultVal);
                    }
                }
                catch (Exception ex)
                {
                    WriteARCOSLogInFile("IsResolveIPAddressBeforeConnecting", ex);
                    return (pDefaultVal);
                }
            }
        }

        /// <summary>
        /// Returns true once any IPv4 or IPv6 address is found. A blank name throws inside the try,
        /// and a null name fails on Trim. Both cases, like DNS lookup errors, are logged and give
        /// false.
        /// </summary>
        private static bool IsIPAddressResolved(string pHostName)
        {
            bool pIsResolved = false;
            try
            {
                if (pHostName.Trim().Length <= 0)
                {
                    throw (new Exception("Host Name Can Not Be Blank"));
                }
                //Resolve IP Address
                IPHostEntry hostEntry = Dns.GetHostEntry(pHostName);

                if ((hostEntry.AddressList.Length > 0))
                {
                    foreach (var iPAddress in hostEntry.AddressList)
                    {
                        if (iPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork || iPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                        {
                            pIsResolved = true;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("IsIPAddressResolved", ex);
            }
            finally
            {
                GC.Collect();
            }
            return pIsResolved;
        }

        #endregion

        #region SELLERIX RunAs
        /// <summary>
        /// Joins the seven values with '~' in a fixed order and encrypts the whole string. A reader
        /// must split in the same order. A '~' inside any value shifts every field after it.
        /// </summary>
        public static string SELLERIXRunAsParams(string pType, string pProcessName, string pProcessDir, string pProcessParam, string pUser, string pDomain, string pPassword)
        {
            try
            {
                ARCONRStreamClient.EncryptionDecryption objED = new ARCONRStreamClient.EncryptionDecryption();
                string pData = pType + "~";
                pData = pData + pProcessName + "~";
                pData = pData + pProcessDir + "~";
                pData = pData + pProcessParam + "~";
                pData = pData + pUser + "~";
                pData = pData + pDomain + "~";
                pData = pData + pPassword;
                return objED.EncryptText(pData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SSH Authentication Type

        /// <summary>
        /// Reads the configured value on each access. Falls back to 15 when no row comes back or
        /// the lookup fails, and failures are reported through ShowDatabaseError.
        /// </summary>
        public static int SSHAuthenticationMethodsType
        {
            get
            {
                int pDefaultVal = 15;
                try
                {
                    DataTable pDtbl = GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.SSHAuthenticationMethodsType.GetHashCode().ToString(), "1");
                    if (pDtbl != null && pDtbl.Rows.Count > 0)
                    {
                        return GetInt32Value(pDtbl.Rows[0]["aps_defaultvalue"].ToString());
                    }
                    else
                    {
                        return pDefaultVal;
                    }
                }
                catch (Exception ex)
                {
                    ShowDatabaseError(ex);
                    return pDefaultVal;
                }
            }
        }

        #endregion

        /*If enabled,AES Application will be remove from Application Menu*/
        public static bool IsRemoveSignOnMenuAppPLSQLDeveloperOracle
        {
            // Reads as 1 or 0 from configuration. False when no row comes back, and also false
            // after a failure reported through ShowDatabaseError.
            get
            {
                bool pDefaultVal = false;
                try
                {
                    DataTable pDtbl = GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.RemoveSignOnMenu_AES_PLSOLDeveloperPack.GetHashCode().ToString(), "1");
                    if (pDtbl != null && pDtbl.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(pDtbl.Rows[0]["aps_defaultvalue"].ToString());
                    }
                    else
                    {
                        return pDefaultVal;
                    }
                }
                catch (Exception ex)
                {
                    ShowDatabaseError(ex);
                    return pDefaultVal;
                }

            }

        }

        #region Service Param Config
        /// <summary>
        /// Function written for Grid Clk, to optimize data load.
        /// </summary>
        /// <param name="ServiceId"></param>
        /// <param name="ParamConfigId"></param>
        /// <param name="DefaultValue"></param>
        /// <returns></returns>
        public static string GetServiceParamConfig(int ServiceId, int ParamConfigId, string DefaultValue)
        {
            // DefaultValue is kept when no row comes back or the query fails. Slots 0, 1 and 8 of
            // the generated parameter set carry the action, the service ID and the config ID.
            string pretVal = DefaultValue;
            try
            {
                SqlParameter[] sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                sqlParam[0].Value = "services_param_config_select";
                sqlParam[1].Value = ServiceId;
                sqlParam[8].Value = ParamConfigId;

                DataTable pDtbl = ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", sqlParam);

                if (pDtbl != null && pDtbl.Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull cell into "", so a stored null gives an
                    // empty string rather than DefaultValue.
                    pretVal = Convert.ToString(pDtbl.Rows[0]["spc_value"]);
                }
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
            }
            return pretVal;
        }
        #endregion

        /// <summary>
        /// Fills slots 0, 2 and 4 with the action, the LOB ID and the service type ID, and returns
        /// the table. After a failure reported through ShowDatabaseError, it returns null.
        /// </summary>
        public static DataTable GetSLADetailsForServiceType(int LOBId, int ServiceTypeId, string DefaultValue)
        {
            try
            {
                var sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSLAConfig();
                sqlParam[0].Value = "select_for_service_type";
                sqlParam[2].Value = LOBId;

                sqlParam[4].Value = ServiceTypeId;

                DataTable pDtbl = ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetSLAConfig", sqlParam);


                return pDtbl;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
            }
            return null;
        }



        /// <summary>
        /// Returns the first table from the search procedure. Any error is swallowed and gives
        /// null.
        /// </summary>
        public static DataTable GetAllActiveServers_QuickSearch_Columns()
        {
            DataTable dtbl = null;
            try
            {
                SqlParameter[] sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchServices();
                sqlParam[0].Value = "GetAllActiveServers_QuickSearch_Columns";
                dtbl = CGExecuteDataset(CommonFunctionsCM.GetSqlConnection(), CommandType.StoredProcedure, "usp_SearchServices", sqlParam).Tables[0];
            }
            catch
            {

            }
            return dtbl;
        }
        /// <summary>
        /// Sends the search text twice, once as typed and once encrypted, along with the current
        /// user and service IDs. Any error is swallowed and gives null.
        /// </summary>
        public static DataTable GetAllActiveServers_QuickSearch(String SearchData, String pCurrentServiceID)
        {
            DataTable dtbl = null;
            try
            {
                SqlParameter[] sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_SearchServices();
                sqlParam[0].Value = "GetAllActiveServers_QuickSearch_ACM_LinuxServices";
                sqlParam[1].Value = UserID;
                sqlParam[2].Value = SearchData;
                sqlParam[3].Value = CommonFunctionsCM.EncryptText(SearchData);
                sqlParam[4].Value = pCurrentServiceID;
                dtbl = CGExecuteDataset(CommonFunctionsCM.GetSqlConnection(), CommandType.StoredProcedure, "usp_SearchServices", sqlParam).Tables[0];
            }
            catch
            {

            }
            return dtbl;
        }
        /// <summary>
        /// Returns the raw configured string. "0" is returned when there is no row and also after a
        /// reported failure.
        /// </summary>
        public static String GetExecuteNetworkCommands()
        {
            try
            {
                DataTable pDtbl = GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.ExecuteNetworkCommands.GetHashCode().ToString(), "0");
                if (pDtbl != null && pDtbl.Rows.Count > 0)
                {
                    return pDtbl.Rows[0]["aps_defaultvalue"].ToString();
                }
                return "0";
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return "0";
            }
        }
        /// <summary>
        /// No configuration row gives false, but a failed lookup gives true after the error is
        /// reported.
        /// </summary>
        public static Boolean Enforcelogintoenaccount()
        {
            try
            {
                DataTable pDtbl = GetARCOSConfig("", EnumGeneric.EnumSELLERIXConfig.Enforcelogintoenaccount.GetHashCode().ToString(), "1");
                if (pDtbl != null && pDtbl.Rows.Count > 0)
                {
                    return (GetBooleanFrom1OR0(pDtbl.Rows[0]["aps_defaultvalue"].ToString()));
                }
                return false;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);
                return true;
            }
        }

        /// <summary>
        /// Clears the shared ARCOSModeConn before the query. Each row's trimmed, decrypted user
        /// name is compared case-sensitively with "en" and "enable", and the last matching row
        /// wins. Any error returns whatever was found so far, which is usually "".
        /// </summary>
        public static String GetTelnetRouterENUserName(int ServerID)
        {
            String RouteENUserName = "";
            try
            {
                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                objParams[0].Value = ServerID;
                ARCOSModeConn = "";
                DataTable pDt = CommonFunctionsCM.CGExecuteDataset(CommonFunctionsCM.GetSqlConnection(), CommandType.StoredProcedure, "usp_GetTelnetRouterENPassword", objParams).Tables[0];
                if (pDt != null)
                {
                    for (int l = 0; l <= pDt.Rows.Count - 1; l++)
                    {
                        if (CommonFunctionsCM.DecryptText(pDt.Rows[l]["ss_username"].ToString().Trim()) == "en" || ((CommonFunctionsCM.DecryptText(pDt.Rows[l]["ss_username"].ToString().Trim())) == "enable"))
                        {
                            // The returned value is decrypted from the untrimmed column value,
                            // while the comparison above used the trimmed one.
                            RouteENUserName = CommonFunctionsCM.DecryptText(pDt.Rows[l]["ss_username"].ToString());
                        }
                    }
                }
                return RouteENUserName;
            }
            catch (Exception ex)
            {
                return RouteENUserName;
            }
        }

        /// <summary>
        /// Matches the user name case-insensitively, and the last matching row wins. The password
        /// is decrypted with DecryptText_XWD. An empty DataSet leaves an empty table, so "" is
        /// returned. Any error, including a null pUserName, also gives "".
        /// </summary>
        public static String GetTelnetRouterENPassword(int ServerID, string pUserName)
        {
            String RouteENPassword = "";
            try
            {
                SqlParameter[] objParams = new SqlParameter[1];
                objParams[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                objParams[0].Value = ServerID;

                var e = CommonFunctionsCM.CGExecuteDataset(CommonFunctionsCM.GetSqlConnection(), CommandType.StoredProcedure, "usp_GetTelnetRouterENPassword", objParams);

                DataTable pDt = new DataTable();

                if(e.Tables.Count > 0)
                {
                    pDt = e.Tables[0];
                }

                if (pDt.Rows.Count > 0)
                {                    
                    for (int l = 0; l <= pDt.Rows.Count - 1; l++)
                    {
                        if (CommonFunctionsCM.DecryptText(pDt.Rows[l]["ss_username"].ToString()).ToLower() == pUserName.ToLower())
                        {
                            RouteENPassword = CommonFunctionsCM.DecryptText_XWD(pDt.Rows[l]["ss_password"].ToString(), null, null); ;
                        }
                    }
                }
                return RouteENPassword;
            }
            catch
            {
                return RouteENPassword;
            }
        }
        /// <summary>
        /// Uses the same procedure as above with an extra service type parameter. Non-numeric
        /// Servicetypeid text throws on conversion and, like any error here, gives "". The last
        /// matching row wins.
        /// </summary>
        public static String GetWindowsRDPPasswordReconnect(int ServerID, string pUserName, string Servicetypeid)
        {
            String RDPPassword = "";
            try
            {
                SqlParameter[] objParams = new SqlParameter[2];
                objParams[0] = new SqlParameter("@ServiceID", SqlDbType.BigInt);
                objParams[1] = new SqlParameter("@ServicetypeId", SqlDbType.Int);
                objParams[0].Value = ServerID;
                objParams[1].Value = Convert.ToInt32(Servicetypeid);
                DataTable pDt = CommonFunctionsCM.CGExecuteDataset(CommonFunctionsCM.GetSqlConnection(), CommandType.StoredProcedure, "usp_GetTelnetRouterENPassword", objParams).Tables[0];
                if (pDt != null)
                {
                    for (int l = 0; l <= pDt.Rows.Count - 1; l++)
                    {
                        if (CommonFunctionsCM.DecryptText(pDt.Rows[l]["ss_username"].ToString()).ToLower() == pUserName.ToLower())
                        {
                            RDPPassword = CommonFunctionsCM.DecryptText_XWD(pDt.Rows[l]["ss_password"].ToString(), null, null); ;
                        }
                    }
                }
                return RDPPassword;
            }
            catch
            {
                return RDPPassword;
            }
        }

        #region Monitor Packet
        /// <summary>
        /// Null until StartMonitorPacket creates a monitor; afterwards it is the shared instance.
        /// </summary>
        public static MonitorPacket MonitorPacketObject
        {
            get
            {
                return objMonitorPacket;
            }
        }

        /// <summary>
        /// Keeps an existing monitor and asks for data-captured events to be raised.
        /// </summary>
        public static bool StartMonitorPacket(string pIPAddressToBeMonitor, string pPortToBeMonitor)
        {

            return StartMonitorPacket(pIPAddressToBeMonitor, pPortToBeMonitor, false, true);
        }

        public static bool StartMonitorPacket(string pIPAddressToBeMonitor, string pPortToBeMonitor, bool pRaiseDataCaptured)
        {

            return StartMonitorPacket(pIPAddressToBeMonitor, pPortToBeMonitor, false, pRaiseDataCaptured);
        }

        /// <summary>
        /// An existing monitor is kept unless a reset is requested. In that case true is returned
        /// at once, and the address, port and event arguments are ignored. For example, a second
        /// call for a different port without a reset still monitors the first port. Errors are
        /// logged and give false.
        /// </summary>
        public static bool StartMonitorPacket(string pIPAddressToBeMonitor, string pPortToBeMonitor, bool pIsResetMonitorPacket, bool pRaiseDataCaptured)
        {
            try
            {
                if (pIsResetMonitorPacket == true && objMonitorPacket != null)
                {
                    objMonitorPacket.StopMonitorPacket();
                    objMonitorPacket = null;
                }

                if (objMonitorPacket == null)
                {
                    objMonitorPacket = new MonitorPacket(pIPAddressToBeMonitor, pPortToBeMonitor, SessionID, pRaiseDataCaptured);
                    // The handler is attached only to a newly created monitor, so repeated calls
                    // do not subscribe it twice.
                    objMonitorPacket.DataCaptured += new EventHandler<MonitorPacket.DataCapturedEventArgs>(objMonitorPacket_DataCaptured);
                    // The first start's result comes from the monitor itself. A later reuse
                    // reports true without starting it again.
                    return objMonitorPacket.StartMonitorPacket();
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteARCOSLogInFile("MonitorPacket.StartMonitorPacket", ex);
                return false;
            }
        }



        #endregion
    }
}
