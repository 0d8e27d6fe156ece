/*
 * Static helpers for remote-session work that mostly wrap stored-procedure calls. Session
 * configuration, status and user-mapping reads and writes go through usp_GetORSetRDPSService and
 * related procedures, and on/off features come from numbered config entries read by
 * GetARCOSConfig. Server, dual-factor and fingerprint records are mapped between table rows and
 * objects, with stored text passed through EncryptText and DecryptText. Smaller helpers build
 * session titles, pick service ports, build HTTP requests and append to a local log. Shared static
 * state includes the objfrmLanvaLixServer form, which holds the tunnel process list and is shown
 * while multiportTunnel runs, the objServer description and a lazily created objIARCOSWebAPI
 * client.
 */
namespace ZenriBex
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Management;
    using System.Net;
    using System.Net.Security;
    using System.Resources;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Data.Sql;
    using System.Security.Principal;
    using System.Security.Cryptography;
    using Newtonsoft.Json;

    public static partial class CommonFunctionsCM
    {
        /// <summary>
        /// Reads the remote-session service settings with a single "get_config" call to
        /// usp_GetORSetRDPSService and copies the first row into a new RDPSServerdetails. When the
        /// table is null or has no rows, the object is still returned with its default values
        /// rather than null, so a caller cannot detect missing configuration by a null check.
        /// </summary>
        public static EvdaNia.RDPSServerdetails GetRDPSServerdetails()
        {
            EvdaNia.RDPSServerdetails objConnformat = new EvdaNia.RDPSServerdetails();
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[1];
                // Only @ActionType is sent for this read, bounded to 100 characters.
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[0].Value = "get_config";
                
                DataTable dt = TalveRel.CommonFunctions.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetRDPSService", objSqlParameter);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // A DBNull column turns into an empty string for the text fields, but
                        // Convert.ToBoolean and Convert.ToInt32 throw on DBNull. The catch then
                        // passes that exception on to the caller.
                        objConnformat.Port1 = Convert.ToString(dt.Rows[0]["DCPort"].ToString());
                        objConnformat.Port2 = Convert.ToString(dt.Rows[0]["DCFilePort"]);
                        objConnformat.IpAddress = Convert.ToString(dt.Rows[0]["DCIP"]);
                        objConnformat.IsSSL = Convert.ToBoolean(dt.Rows[0]["IsSSL"]);
                        objConnformat.DefaultSessionDuration = Convert.ToString(dt.Rows[0]["DefaultSessionDuration"]);
                        objConnformat.MaxSessionDuration = Convert.ToString(dt.Rows[0]["MaxSessionDuration"]);
                        objConnformat.MinSessionDuration = Convert.ToString(dt.Rows[0]["MinSessionDuration"]);
                        objConnformat.SessionExtendNotification = Convert.ToString(dt.Rows[0]["SessionExtendNotification"]);
                        objConnformat.MaxConfirmationWaiting = Convert.ToString(dt.Rows[0]["MaxConfirmationWaiting"]);
                        objConnformat.IsVideoEnabled = Convert.ToBoolean(dt.Rows[0]["IsVideoEnabled"]);
                        // MaxRetryAttempts is read from the Freefield1 column, not from a column
                        // of its own name; a non-numeric value there throws FormatException.
                        objConnformat.MaxRetryAttempts = Convert.ToInt32(dt.Rows[0]["Freefield1"]);
                        objConnformat.DRIpAddress = Convert.ToString(dt.Rows[0]["DRIP"]);
                        objConnformat.DRPort = Convert.ToString(dt.Rows[0]["DRPort"]);
                        objConnformat.DRFilePort = Convert.ToString(dt.Rows[0]["DRFilePort"]);
                    }
                }
                return objConnformat;
            }
            catch (Exception ex)
            {
                throw;
            }
            return objConnformat;
        }

        //For Changing session status when session connected,completed,cancelled,time out

        public static void SetSessionStatus(string rdps_id, string rdps_sessionid, string actiontype)
        {
            try
            {
                // The action text is passed through unchanged, and both ids are parsed with
                // Convert.ToInt32, so a null string becomes 0 while non-numeric text throws
                // FormatException before the database is reached; that exception is rethrown.
                SqlParameter[] objSqlParameter = new SqlParameter[3];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                objSqlParameter[0].Value = actiontype;
                objSqlParameter[1] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.Int);
                objSqlParameter[1].Value = Convert.ToInt32(rdps_sessionid);
                objSqlParameter[2] = new SqlParameter("@rsd_id", SqlDbType.Int);
                objSqlParameter[2].Value = Convert.ToInt32(rdps_id);
                // No result is read back; only whether the call completes matters here, and any
                // failure is rethrown to the caller.
                TalveRel.CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetRDPSService", objSqlParameter);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void SetSessionStatus(string rdps_id, string rdps_sessionid, string actiontype, DataTable dt)
        {
            try
            {
                if (dt.Rows.Count > 0)
                {
                    SqlParameter[] objSqlParameter = new SqlParameter[4];
                    objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                    objSqlParameter[0].Value = actiontype;
                    objSqlParameter[1] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.Int);
                    objSqlParameter[1].Value = Convert.ToInt32(rdps_sessionid);
                    objSqlParameter[2] = new SqlParameter("@rsd_id", SqlDbType.Int);
                    objSqlParameter[2].Value = Convert.ToInt32(rdps_id);
                    objSqlParameter[3] = new SqlParameter("@rsd_status", SqlDbType.VarChar);
                    objSqlParameter[3].Value = dt.Rows[0]["rsd_status"].ToString();
                    TalveRel.CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetRDPSService", objSqlParameter);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same three parameters as SetSessionStatus but returns the result set of
        /// usp_GetORSetRDPSService instead of discarding it; which rows come back depends on the
        /// actiontype passed. Errors, including a non-numeric id, are rethrown.
        /// </summary>
        public static DataTable GetAllPendingRDPSSession(string rdps_id, string rdps_sessionid, string actiontype)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[3];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                objSqlParameter[0].Value = actiontype;
                objSqlParameter[1] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.Int);
                objSqlParameter[1].Value = Convert.ToInt32(rdps_sessionid);
                objSqlParameter[2] = new SqlParameter("@rsd_id", SqlDbType.Int);
                objSqlParameter[2].Value = Convert.ToInt32(rdps_id);
               return TalveRel.CommonFunctions.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetRDPSService", objSqlParameter);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void updateSellerixSessionid(string rdps_id, string rdps_sessionid, string sessionid, string actiontype)
        {
            try
            {
              
                SqlParameter[] objSqlParameter = new SqlParameter[4];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar);
                objSqlParameter[0].Value = actiontype;
                objSqlParameter[1] = new SqlParameter("@rsd_rdps_session_id", SqlDbType.Int);
                objSqlParameter[1].Value = Convert.ToInt32(rdps_sessionid);
                objSqlParameter[2] = new SqlParameter("@rsd_id", SqlDbType.Int);
                objSqlParameter[2].Value = Convert.ToInt32(rdps_id);
                objSqlParameter[3] = new SqlParameter("@rsd_freefield1", SqlDbType.VarChar);
                objSqlParameter[3].Value = sessionid;
                TalveRel.CommonFunctions.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetRDPSService", objSqlParameter);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Fetches the users mapped to a host for remote assistance. The parameter array comes
        /// pre-built from USPSqlParameterMaster, so indices 0, 1 and 11 depend on that method's
        /// parameter order, and changing either side means checking the other.
        /// </summary>
        public static DataTable GetassignedUsersforRemoteassist(string hostname,string pUserID)
        {
            try
            {
                SqlParameter[] objSqlParameter = new TalveRel.USPSqlParameterMaster().GetSqlParameter_usp_CreateAndUpdateRDPSUserMap();
                objSqlParameter[0].Value = "get_assigned_users";
                objSqlParameter[1].Value = Convert.ToString(pUserID);
                // The hostname is sent only in its EncryptText form, never as plain text.
                objSqlParameter[11].Value = EncryptText(Convert.ToString(hostname));
                DataTable users = ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetRDPSUserMapping", objSqlParameter);
                // DecryptDataTable is handed the username, password and domain columns in both
                // arrays, with the false flag passed through unchanged; the returned table is what
                // callers receive.
                string[] columnsToDecrypt = new string[] { "ss_username", "ss_password", "ss_domain_name" };
                string[] columnsToDecrypt1 = new string[] { "ss_username", "ss_password", "ss_domain_name" };
                DataTable ds = CommonFunctionsCM.DecryptDataTable(users, columnsToDecrypt, false, columnsToDecrypt1);
                return ds;
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and null is returned, so callers must
                // check for null rather than catch an exception.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads the file-transfer settings for a user with the "get_rdps_file_setting_edit"
        /// action. Unlike most methods here, a failure is swallowed without any message and null is
        /// returned.
        /// </summary>
        public static DataTable GetFiletransfersetting(string loggedinuserid)
        {
            try
            {
                SqlParameter[] objSqlParameter = new TalveRel.USPSqlParameterMaster().GetSqlParameter_usp_CreateAndUpdateRDPSfilesetting();
                objSqlParameter[0].Value = "get_rdps_file_setting_edit";
                objSqlParameter[1].Value = Convert.ToString(loggedinuserid);
                DataTable users = ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetRdpsFileSetting", objSqlParameter);
                return users;
            }
            catch (Exception ex)
            {


                return null;
            }
        }

        /// <summary>
        /// Reads config entry 218 and turns its aps_defaultvalue into a bool through
        /// GetBooleanFrom1OR0.
        /// </summary>
        public static bool IsSnippingToolBlockingEnabled()
        {
            DataTable dtValue = new DataTable();
            try
            {
                dtValue = CommonFunctionsCM.GetARCOSConfig("", "218", "1");
                if (dtValue != null)
                {
                    // Rows[0] is read without a row-count check; an empty table throws
                    // IndexOutOfRangeException, which the empty catch turns into false, as it does
                    // for any other error.
                    return CommonFunctionsCM.GetBooleanFrom1OR0(Convert.ToString(dtValue.Rows[0]["aps_defaultvalue"]));
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Loads application settings for an action type and app code through GetorSetAppSettings
        /// and converts them with SetValues; errors are rethrown, and on success the converted
        /// object is returned.
        /// </summary>
        public static EvdaNia.APPURLDetails GetAPIDetails(string actiontype, string Appcode)
        {
            EvdaNia.APPURLDetails appURLObject = null;
            try
            {
                EvdaNia.AppSettings appObject = new EvdaNia.AppSettings();
                appObject.ActionType = actiontype;
                appObject.AppCode = Appcode;
                appURLObject = SetValues(CommonFunctionsCM.GetorSetAppSettings(appObject));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return appURLObject;
        }
        /// <summary>
        /// Flag reader for config entry 223: false when the table is null or empty, false on any
        /// exception, otherwise GetBooleanFrom1OR0 of the first row's aps_defaultvalue.
        /// </summary>
        public static bool IsQAVideoLogsEnabled()
        {
            try
            {
                DataTable dtValue = CommonFunctionsCM.GetARCOSConfig("", "223", "1");
                if (dtValue != null)
                {
                    if (dtValue.Rows.Count > 0)
                    {
                        return CommonFunctionsCM.GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a web request for URL + "/" + MethodName and writes the body before returning it,
        /// so the caller only has to read the response. Headers and ContentLength have to be set
        /// before GetRequestStream is called, which is why the body is written last.
        /// </summary>
        public static HttpWebRequest CreateRequestMethod(string URL, string MethodName, string MethodType, String ContentType, string PostData, string Token)
        {
            string webserviceurl = URL + "/" + MethodName;
            HttpWebRequest webRequest = null;
            webRequest = (HttpWebRequest)WebRequest.Create(webserviceurl);
            webRequest.Method = MethodType;
            webRequest.ContentType = ContentType;
            // ContentLength is the UTF-8 byte count, not the character count, so "é" counts as 2.
            // StreamWriter below writes UTF-8 without a byte-order mark by default, so the bytes
            // sent match this length. PostData must not be null, since GetByteCount throws on
            // null.
            webRequest.ContentLength = Encoding.UTF8.GetByteCount(PostData);
            // KeepAlive false closes the connection after the request. The 50000 ms values give a
            // 50-second request timeout and also set lease and idle limits on the ServicePoint,
            // which is shared by all requests to the same host.
            webRequest.KeepAlive = false;
            webRequest.Timeout = 50000;
            webRequest.ServicePoint.ConnectionLeaseTimeout = 50000;
            webRequest.ServicePoint.MaxIdleTime = 50000;

            // An empty token skips the header; a null token is not equal to "", so it would add
            // "Bearer " with nothing after it.
            if (Token != "")
            {
                webRequest.Headers.Add("Authorization", "Bearer " + Token);
            }

            if (webserviceurl.ToUpper().StartsWith("HTTPS"))
            {
                // This assigns the process-wide ServicePointManager callback, so it stays in
                // effect for every later request in the application, not only this one; it accepts
                // a certificate only when there are no SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            }

            // With an empty body no request stream is opened, and ContentLength stays 0 from the
            // count above.
            if (PostData != "")
            {
                //Write POST data to the request.
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    // Disposing the writer flushes it and closes the request stream, which
                    // completes the body before the request object is returned.
                    using (StreamWriter sw = new StreamWriter(requestStream))
                    {
                        sw.Write(PostData);
                    }
                }
            }

            return webRequest;
        }

        /// <summary>
        /// Flag reader for config entry 226, with the same rules as IsQAVideoLogsEnabled: false on
        /// a missing table, missing row or any error.
        /// </summary>
        public static bool IsPuttyFullscreenEnabled()
        {
            try
            {
                DataTable dtValue = CommonFunctionsCM.GetARCOSConfig("", "226", "1");
                if (dtValue != null)
                {
                    if (dtValue.Rows.Count > 0)
                    {
                        return CommonFunctionsCM.GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Set SSHTunnel Process to List
        /// * To know the list of SSHTunnel process when nomaly Ages close
        /// </summary>
        /// <param name="Process"></param>
        public static void IsSetProcessVPNList(int Process)
        {
            try
            {
                // The PID is recorded only while the shared objfrmLanvaLixServer form exists;
                // otherwise the call does nothing. Exceptions from the list are rethrown.
                if (objfrmLanvaLixServer != null)
                {
                    objfrmLanvaLixServer.SshTunnelprocesslist.Add(Process);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Remove PID From Process List
        /// * When application normally closed
        /// * Need to clear the tunnel process list
        /// </summary>
        /// <param name="Process"></param>
        public static void RemoveProcessVPNList(int Process)
        {
            try
            {
                // In RESTRICTED mode, compared case-insensitively, nothing is removed, so the PID
                // stays in SshTunnelprocesslist; a null ARCOSMode throws, and that exception is
                // rethrown.
                if (!CommonFunctionsCM.ARCOSMode.Equals("RESTRICTED", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (objfrmLanvaLixServer != null)
                    {
                        objfrmLanvaLixServer.SshTunnelprocesslist.Remove(Process);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Flag reader for config entry 239. Unlike the other readers, a database error is reported
        /// through ShowDatabaseError and the method then returns true, so the feature counts as
        /// enabled when the setting cannot be read; a null or empty table still gives false.
        /// </summary>
        public static bool CheckReusesecureconnectionIsEnabled()
        {
            try
            {
                DataTable dtValue = CommonFunctionsCM.GetARCOSConfig("", "239", "1");
                if (dtValue != null)
                {
                    if (dtValue.Rows.Count > 0)
                    {
                        return CommonFunctionsCM.GetBooleanFrom1OR0(dtValue.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                TalveRel.CommonFunctions.ShowDatabaseError(ex);

                return true;
            }
        }

        /// <summary>
        /// Loads one service by ID through GetAllActiveServers and maps the first row into
        /// ServerConnectionProperties, decrypting each stored field. A null or empty result shows a
        /// message box and returns the blank object, not null, so callers must check its fields.
        /// </summary>
        public static EllaVex.ServerConnectionProperties GetServerConnectionPropertiesWithoutAgeObject(string pServiceID, string pConnectionType)
        {
            EllaVex.ServerConnectionProperties objConnformat = new EllaVex.ServerConnectionProperties();
            try
            {
                // Get the Host Details on the behalf of Host ID
                DataTable dsServer = GetAllActiveServers(pServiceID);
                if (dsServer == null)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objConnformat;
                }

                if (dsServer.Rows.Count <= 0)
                {
                    MessageBox.Show("Selected Service May Not Available.", "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return objConnformat;
                }
                objConnformat.ID = Convert.ToString(dsServer.Rows[0]["ss_service_id"].ToString());
                objConnformat.HostName = DecryptText(dsServer.Rows[0]["ss_server_host"].ToString());
                objConnformat.HostIP = DecryptText(dsServer.Rows[0]["ss_server_ip"].ToString());
                // HostIP_Original keeps a copy of the decrypted IP, so the first value stays
                // available even if HostIP is changed later.
                objConnformat.HostIP_Original = objConnformat.HostIP;
                objConnformat.UserName = DecryptText(dsServer.Rows[0]["ss_username"].ToString());
                objConnformat.ConnectionType = pConnectionType;
                // The password uses DecryptText_XWD instead of DecryptText and fills both
                // UserPassword and OldPassword with the same value, so the two are equal until
                // something changes UserPassword.
                objConnformat.UserPassword = DecryptText_XWD(dsServer.Rows[0]["ss_password"].ToString());
                objConnformat.OldPassword = DecryptText_XWD(dsServer.Rows[0]["ss_password"].ToString());
                objConnformat.ConnectionTypeID = Convert.ToString(dsServer.Rows[0]["ss_service_type_id"].ToString());
                objConnformat.DomainName = DecryptText(dsServer.Rows[0]["ss_domain_name"].ToString());
                objConnformat.InstanceName = DecryptText(dsServer.Rows[0]["ss_instance"].ToString());
                objConnformat.ConnectionPort = DecryptText(dsServer.Rows[0]["ss_port"].ToString());
                objConnformat.Description3 = DecryptText(dsServer.Rows[0]["ss_field_3"].ToString());
                objConnformat.Description4 = DecryptText(dsServer.Rows[0]["ss_field_4"].ToString());
                // Convert.ToBoolean throws on DBNull or on text other than True/False; that error
                // is rethrown to the caller.
                objConnformat.IsKeyEnabled = Convert.ToBoolean(dsServer.Rows[0]["ss_iskey_enabled"]);
                return objConnformat;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// * Passing the port to Change Windows Service PWD.
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static string GetServicePWDChangePort(EllaVex.ServerConnectionProperties pValue)
        {
            try
            {
                // The connection type picks the port. Type 1 takes the configured
                // WindowsPWDChangeServicePort, types 48, 71 and 15 return "22", and every other
                // type falls back to the service's own ConnectionPort. For example, when
                // GetInt32Value yields 71 the result is "22", and when it yields 5 the result is
                // whatever ConnectionPort holds.
                if (GetInt32Value(pValue.ConnectionTypeID) == 1)
                {
                    return Convert.ToString(TalveRel.SELLERIXApp.WindowsPWDChangeServicePort);
                }
                else if (GetInt32Value(pValue.ConnectionTypeID) == 48)
                {
                    return "22";
                }
                else if (GetInt32Value(pValue.ConnectionTypeID) == 71)
                {
                    return "22";
                }
                else if (GetInt32Value(pValue.ConnectionTypeID) == 15)
                {
                    return "22";
                }
                return pValue.ConnectionPort;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Write Description format of server service based on Hostname,IP Address, User
        /// </summary>
        /// <returns></returns>
        public static string ToString_Description(EvdaNia.Servers objservertemp)
        {
            //Formatting Servername
            return CommonFunctionsCM.objServer.Description = GetSessionTitleParam(GetSessionTitleConfiguiration(), objservertemp);
        }

        /// <summary>
        /// Returns the comma-separated token list that drives GetSessionTitleParam, read from
        /// config entry 160. A missing table or row, or any error (after a message box), yields the
        /// default IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE.
        /// </summary>
        public static string GetSessionTitleConfiguiration()
        {
            string SessionConfig = "IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE";
            try
            {
                DataTable dtValue = CommonFunctionsCM.GetARCOSConfig("", "160", "1");
                if (dtValue != null)
                {
                    if (dtValue.Rows.Count > 0)
                    {
                        // The stored text is returned as is, even when empty; GetSessionTitleParam
                        // then replaces an empty value with the same default.
                        return dtValue.Rows[0]["aps_defaultvalue"].ToString();
                    }
                    else
                    {
                        return SessionConfig;
                    }
                }
                else
                {
                    return SessionConfig;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error-Session Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return SessionConfig;
            }
        }

        /// <summary>
        /// Builds a title by walking the tokens in order and putting a separator before each value:
        /// ':' for HOSTNAME and IPADDRESS, '@' for USER and '-' for SERVICETYPE. Matching ignores
        /// case, and unknown tokens add nothing.
        /// </summary>
        public static string GetSessionTitleParam(string title, EvdaNia.Servers objservertemp)
        {
            try
            {
                if (title == "" || title == string.Empty)
                    title = "IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE";
                // RemoveEmptyEntries drops blanks, so "IPADDRESS,,USER" acts like
                // "IPADDRESS,USER"; tokens are not trimmed, so " USER" with a leading space
                // matches nothing.
                string[] sessionTitle = title.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string serverDetails = string.Empty;
                title = string.Empty;
                foreach (string str in sessionTitle)
                {
                    switch (str.ToLower())
                    {
                        // DBINSTANCE has no case of its own. The instance is appended in
                        // parentheses right after the host name, once for each DBINSTANCE token in
                        // the list, and only when the instance name is non-empty. A null
                        // DBInstanceName throws and ends in the catch.
                        case "hostname":
                            serverDetails = serverDetails + ":" + objservertemp.HostName;
                            for (int i = 0; i < sessionTitle.Length; i++)
                            {
                                if (sessionTitle[i].ToLower() == "dbinstance" && objservertemp.DBInstanceName.Length > 0)
                                {
                                    serverDetails = serverDetails + "(" + objservertemp.DBInstanceName + ")";
                                }
                            }
                            break;

                        case "ipaddress":
                            serverDetails = serverDetails + ":" + objservertemp.IPAddress_Original;
                            break;

                        case "user":
                            serverDetails = serverDetails + "@" + objservertemp.ServiceUserName;
                            break;

                        case "servicetype":
                            serverDetails = serverDetails + "-" + objservertemp.ServerServiceType.ToString();
                            break;
                    }                   
                }
                title = serverDetails.Substring(1, serverDetails.Length - 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error-Get Session Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                title = null;
            }
            return title;
        }

        /// <summary>
        /// Shows the shared objfrmLanvaLixServer form, starts one tunnel per port through
        /// IsVPNClientStartedForServerOnlyPort with the same port on both sides, then hides the
        /// form. Any error shows the exception text, hides the form and returns false.
        /// </summary>
        public static bool multiportTunnel(string[] ports)
        {
            try
            {
                objfrmLanvaLixServer.Show();
                for (int i = 0; i <= ports.Length - 1; i++)
                {
                    // (i + 1) * 100 / ports.Length is integer division done before the cast, so
                    // three ports report "33 %", "66 %" and "100 %". An empty array skips the loop
                    // and still returns true.
                    decimal n = (decimal)((i + 1) * 100 / ports.Length);
                    IsVPNClientStartedForServerOnlyPort(ports[i], ports[i], Math.Ceiling(n).ToString() + " %");
                }
                objfrmLanvaLixServer.Hide();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Convert.ToString(ex));
                objfrmLanvaLixServer.Hide();
                return false;
            }
        }

        /// <summary>
        /// Appends one line to log.txt in the application's startup folder, stamped with a 12-hour
        /// clock time and no date, so 14:05 appears as 02:05; any write error is ignored.
        /// </summary>
        public static void writeLog(string msg)
        {
            try
            {
                System.IO.File.AppendAllText(Application.StartupPath + "/log.txt", DateTime.Now.ToString("hh:mm:ss:fff") + " - " + msg + Environment.NewLine);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Get HSM API URL
        /// </summary>
        /// <returns></returns>
        public static string GetHSMAPIUrl()
        {
            try
            {
                // The shared objIARCOSWebAPI client is created on first use and reused afterwards.
                // If creation fails the field stays null, the catch returns an empty string, and
                // the next call tries again.
                if (objIARCOSWebAPI == null)
                {
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);
                }
                return objIARCOSWebAPI.GetHSMAPIUrl();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get User Dual factor OTP Details
        /// </summary>
        /// <param name="pUserID"></param>
        /// <param name="pDualFactorID"></param>
        /// <returns></returns>
        public static EvdaNia.UserDualFactorOTP GetUserDualFactorOTP(string pUserID, string pDualFactorID)
        {
            try
            {
                // Stays null when the table has no rows, and also when the table itself is null.
                EvdaNia.UserDualFactorOTP objUDFOTP = null;
                // The same twelve parameters as CreateUpdateUserDualFactorOTP are declared, but
                // for the select_dfotp read only @ActionType, @userid and @sud_sad_id receive
                // values. pDualFactorID is a string placed in a BigInt parameter, so it is
                // converted when the command runs.
                SqlParameter[] objSqlParameter = new SqlParameter[12];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                objSqlParameter[0].Value = "select_dfotp";
                objSqlParameter[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
                objSqlParameter[1].Value = pUserID;
                objSqlParameter[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                objSqlParameter[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                objSqlParameter[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                objSqlParameter[4].Value = pDualFactorID;
                objSqlParameter[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                objSqlParameter[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                objSqlParameter[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                objSqlParameter[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                objSqlParameter[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                objSqlParameter[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                objSqlParameter[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);

                // Tables[0] is taken directly, so a result with no tables throws here and ends in
                // the catch.
                DataTable dt = CGExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", objSqlParameter).Tables[0];
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        objUDFOTP = new EvdaNia.UserDualFactorOTP();
                        objUDFOTP.UserID = pUserID;
                        // IsEnabled is set only when the column text is "true" in any letter case;
                        // any other value, DBNull included, leaves IsEnabled unchanged.
                        if (dt.Rows[0]["sud_isenabled"].ToString().ToLower() == "true")
                        {
                            objUDFOTP.IsEnabled = true;
                        }
                        objUDFOTP.DualFactorID = GetInt32Value(dt.Rows[0]["sud_sad_id"]);
                        // These five fields are written with EncryptText by
                        // CreateUpdateUserDualFactorOTP and are read back here through
                        // DecryptText.
                        objUDFOTP.MobileNo = DecryptText(dt.Rows[0]["sud_mobileno"].ToString());
                        objUDFOTP.IMEIMAC = DecryptText(dt.Rows[0]["sud_imeimacno"].ToString());
                        objUDFOTP.ValidationKey = DecryptText(dt.Rows[0]["sud_validatetionkey"].ToString());
                        objUDFOTP.ValidationPassword = DecryptText(dt.Rows[0]["sud_validatetionpassword"].ToString());
                        objUDFOTP.ValidationCode = DecryptText(dt.Rows[0]["sud_validatetioncode"].ToString());
                        objUDFOTP.CommonDetails.CreatedBy = dt.Rows[0]["sud_created_by"].ToString();
                        objUDFOTP.CommonDetails.ModifiedBy = dt.Rows[0]["sud_modified_by"].ToString();
                        objUDFOTP.CommonDetails.CreatedOn = ConvertToDateTime(dt.Rows[0]["sud_created_on"].ToString());
                        objUDFOTP.CommonDetails.ModifiedOn = ConvertToDateTime(dt.Rows[0]["sud_modified_on"].ToString());
                    }
                    else
                    {
                        objUDFOTP = null;
                    }
                }
                return objUDFOTP;
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then rethrown, so callers still need their
                // own handling.
                MessageBox.Show(" Mesaage error " + ex?.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Create User Biometric Finger Print
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Photo"></param>
        /// <param name="pFingerPosition"></param>
        /// <param name="OperationBy"></param>
        /// <returns></returns>
        public static int CreateUserBiometricFingerPrint(string UserID, Bitmap Photo, int pFingerPosition, string OperationBy)
        {
            try
            {
                ImageConverter converter = new ImageConverter();
                byte[] photo = (byte[])converter.ConvertTo(Photo, typeof(byte[]));
                // The bitmap is stored as JPEG bytes in pic, with the user ID in Freefield1 and
                // the finger position as text in Freefield3; the other free fields are not
                // assigned here.
                EvdaNia.ARCOSCommonModifyParameter commonmodifyparameter = new EvdaNia.ARCOSCommonModifyParameter();
                commonmodifyparameter.ActionType = "UpdateUserBiometricFingerPrint";
                commonmodifyparameter.Freefield1 = UserID;
                commonmodifyparameter.pic = ConvertImageToByteArray(Photo, System.Drawing.Imaging.ImageFormat.Jpeg);
                commonmodifyparameter.Freefield3 = Convert.ToString(pFingerPosition);
                commonmodifyparameter.OperationBy = OperationBy;

                int result = ModifyData(commonmodifyparameter);

                // ModifyData catches its own errors and returns 0, and that result is passed back,
                // so 0 comes back when nothing was stored.
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ModifyData
        /// </summary>
        /// <returns>If successful returns 1 or returns 0</returns>
        public static int ModifyData(EvdaNia.ARCOSCommonModifyParameter commonModifyParameter)
        {
            try
            {
                // The parameter array comes from objUSPSqlParameterMaster, and indices 0 to 33 are
                // filled in its order: action type, Freefield1 to Freefield30, pic, OperationBy,
                // LOBID. Adding or reordering a parameter there shifts every index here.
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_ModifyData();
                objSqlParameter[0].Value = commonModifyParameter.ActionType;
                objSqlParameter[1].Value = commonModifyParameter.Freefield1;
                objSqlParameter[2].Value = commonModifyParameter.Freefield2;
                objSqlParameter[3].Value = commonModifyParameter.Freefield3;
                objSqlParameter[4].Value = commonModifyParameter.Freefield4;
                objSqlParameter[5].Value = commonModifyParameter.Freefield5;
                objSqlParameter[6].Value = commonModifyParameter.Freefield6;
                objSqlParameter[7].Value = commonModifyParameter.Freefield7;
                objSqlParameter[8].Value = commonModifyParameter.Freefield8;
                objSqlParameter[9].Value = commonModifyParameter.Freefield9;
                objSqlParameter[10].Value = commonModifyParameter.Freefield10;
                objSqlParameter[11].Value = commonModifyParameter.Freefield11;
                objSqlParameter[12].Value = commonModifyParameter.Freefield12;
                objSqlParameter[13].Value = commonModifyParameter.Freefield13;
                objSqlParameter[14].Value = commonModifyParameter.Freefield14;
                objSqlParameter[15].Value = commonModifyParameter.Freefield15;
                objSqlParameter[16].Value = commonModifyParameter.Freefield16;
                objSqlParameter[17].Value = commonModifyParameter.Freefield17;
                objSqlParameter[18].Value = commonModifyParameter.Freefield18;
                objSqlParameter[19].Value = commonModifyParameter.Freefield19;
                objSqlParameter[20].Value = commonModifyParameter.Freefield20;
                objSqlParameter[21].Value = commonModifyParameter.Freefield21;
                objSqlParameter[22].Value = commonModifyParameter.Freefield22;
                objSqlParameter[23].Value = commonModifyParameter.Freefield23;
                objSqlParameter[24].Value = commonModifyParameter.Freefield24;
                objSqlParameter[25].Value = commonModifyParameter.Freefield25;
                objSqlParameter[26].Value = commonModifyParameter.Freefield26;
                objSqlParameter[27].Value = commonModifyParameter.Freefield27;
                objSqlParameter[28].Value = commonModifyParameter.Freefield28;
                objSqlParameter[29].Value = commonModifyParameter.Freefield29;
                objSqlParameter[30].Value = commonModifyParameter.Freefield30;
                objSqlParameter[31].Value = commonModifyParameter.pic;
                objSqlParameter[32].Value = commonModifyParameter.OperationBy;
                objSqlParameter[33].Value = commonModifyParameter.LOBID;

                CGExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_ModifyData", objSqlParameter);
                // 1 only means the call did not throw; the number of affected rows is not checked.
                // Any exception becomes 0 without a message.
                return 1;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        //--Convert function Start
        public static byte[] ConvertImageToByteArray(Image imageToConvert, System.Drawing.Imaging.ImageFormat formatOfImage)
        {
            byte[] Array;
            try
            {
                // The image is encoded into a memory stream in the requested format and copied out
                // with ToArray, and the stream is disposed on return. Errors, such as a null
                // image, are rethrown.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    imageToConvert.Save(ms, formatOfImage);
                    Array = ms.ToArray();
                    return Array;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static int CreateUpdateUserDualFactorOTP(EvdaNia.UserDualFactorOTP objUDFOTP, string strActionType, string AssignedBy)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[12];
                objSqlParameter[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                objSqlParameter[0].Value = strActionType;
                objSqlParameter[1] = new SqlParameter("@userid", SqlDbType.VarChar, 20);
                objSqlParameter[1].Value = objUDFOTP.UserID;
                objSqlParameter[2] = new SqlParameter("@sus_emailid", SqlDbType.VarChar, 1000);
                objSqlParameter[3] = new SqlParameter("@sus_photo", SqlDbType.VarBinary, Int32.MaxValue);
                objSqlParameter[4] = new SqlParameter("@sud_sad_id", SqlDbType.BigInt);
                objSqlParameter[4].Value = objUDFOTP.DualFactorID;
                objSqlParameter[5] = new SqlParameter("@sud_isenabled", SqlDbType.Bit);
                objSqlParameter[5].Value = objUDFOTP.IsEnabled;
                objSqlParameter[6] = new SqlParameter("@sud_mobileno", SqlDbType.VarChar, 1000);
                objSqlParameter[6].Value = EncryptText(objUDFOTP.MobileNo);
                objSqlParameter[7] = new SqlParameter("@sud_imeimacno", SqlDbType.VarChar, 1000);
                objSqlParameter[7].Value = EncryptText(objUDFOTP.IMEIMAC);
                objSqlParameter[8] = new SqlParameter("@sud_validatetionkey", SqlDbType.VarChar, 1000);
                objSqlParameter[8].Value = EncryptText(objUDFOTP.ValidationKey);
                objSqlParameter[9] = new SqlParameter("@sud_validatetionpassword", SqlDbType.VarChar, 1000);
                objSqlParameter[9].Value = EncryptText(objUDFOTP.ValidationPassword);
                objSqlParameter[10] = new SqlParameter("@sud_validatetioncode", SqlDbType.VarChar, 1000);
                objSqlParameter[10].Value = EncryptText(objUDFOTP.ValidationCode);
                objSqlParameter[11] = new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000);
                objSqlParameter[11].Value = AssignedBy;
                CGExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserSecuritySettings", objSqlParameter);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //--Convert function End
        public static string Base64Encode(string plainText)
        {
            // Text is turned into UTF-8 bytes and then into Base64, so "ab" becomes "YWI="; a null
            // input throws.
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Returns the first table from usp_GetServerARCOSConfigCommandsToUser for a user and
        /// service; any error gives null without a message.
        /// </summary>
        public static DataTable GetServerARCOSConfigCommandsToUser(string userId, int serviceId, string actionType)
        {
            try
            {
                SqlParameter[] objSqlParameter = new SqlParameter[4];
                objSqlParameter[0] = new SqlParameter("@userID", SqlDbType.VarChar, 20);
                objSqlParameter[0].Value = userId;
                objSqlParameter[1] = new SqlParameter("@serviceID", SqlDbType.VarChar, 20);
                // serviceId is an int placed in a VarChar(20) parameter, so it is sent in its text
                // form.
                objSqlParameter[1].Value = serviceId;
                objSqlParameter[2] = new SqlParameter("@servicetypeid", SqlDbType.VarChar, 20);
                // The service type is always the integer value of enumCardViews.SEResources,
                // whatever service the caller passes.
                objSqlParameter[2].Value = (Int32)enumCardViews.SEResources;
                objSqlParameter[3] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                objSqlParameter[3].Value = actionType;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetServerARCOSConfigCommandsToUser", objSqlParameter).Tables[0];
            }
            catch
            {
                return null;
            }
        }
    }
}
