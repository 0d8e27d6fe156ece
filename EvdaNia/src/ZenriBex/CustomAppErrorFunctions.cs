/*
 * Sends log entries for one application to a remote HTTP endpoint and falls back to a per-day
 * local text file when the call throws or the endpoint reports failure. The public Error, Debug,
 * Warn and Info methods build a CustomApplicationError through CaptureLogger and hand it to
 * CallCustomErrorAPI. That method loads the endpoint base address from the database into a static
 * field shared by every instance, sets process-wide certificate and TLS rules, and posts the entry
 * as JSON. The stored-procedure helpers return parameter arrays whose order is fixed, because
 * callers assign values by index.
 */
using EvdaNia;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Http;
using System.Net;
using System.Net.Security;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using TalveRel;

namespace ZenriBex
{
    public class CustomAppErrorFunctions
    {
        /// <summary>
        /// Copied into every entry built by CaptureLogger.
        /// </summary>
        public string ApplicationName = "";
        /// <summary>
        /// The per-call OStype arguments of ErrorLogger and DebugLogger do not reach entries;
        /// CaptureLogger always reads this field.
        /// </summary>
        public string OStype = "";
        /// <summary>
        /// Per-instance lock taken only by the retry branch of FileErrorLogger, so it serialises
        /// retries within one instance and not across instances.
        /// </summary>
        Object LogErrorInFileLock = new Object();

        public CustomAppErrorFunctions(string ApplicationName, string OStype = "Windows")
        {            
            this.ApplicationName = ApplicationName;
            this.OStype = OStype;
        }

        public SqlParameter[] GetSqlParameter_usp_GetARCOSConfig()
        {
            try
            {
                SqlParameter[] Parameter = { new SqlParameter("@ActionType",SqlDbType.VarChar,100), new SqlParameter("@aps_id",SqlDbType.BigInt), new SqlParameter("@aps_id_subid",SqlDbType.BigInt), new SqlParameter("@Output",SqlDbType.VarChar,1000), new SqlParameter("@LOBID",SqlDbType.BigInt) };
                Parameter[3].Direction = ParameterDirection.InputOutput;              
                return Parameter;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public DataTable GetARCOSConfig(string ActionType, string aps_id, string aps_id_subid)
        {
            try
            {
                SqlParameter[] Parameter = GetSqlParameter_usp_GetARCOSConfig();
                Parameter[0].Value = ActionType;
                Parameter[1].Value = aps_id;
                Parameter[2].Value = aps_id_subid;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetARCOSConfig", Parameter);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public SqlParameter[] GetSqlParameter_usp_GetandSetAppSettings()
        {
            try
            {
                SqlParameter[] Parameter = { new SqlParameter("@ActionType",SqlDbType.VarChar,100), new SqlParameter("@AppName",SqlDbType.VarChar,100), new SqlParameter("@Url",SqlDbType.VarChar,500), new SqlParameter("@UserName",SqlDbType.VarChar,50), new SqlParameter("@id",SqlDbType.Int), new SqlParameter("@IpAddress",SqlDbType.VarChar,50), new SqlParameter("@Port1",SqlDbType.VarChar,50), new SqlParameter("@Port2",SqlDbType.VarChar,50), new SqlParameter("@IsSSL",SqlDbType.Bit), new SqlParameter("@AppCode",SqlDbType.VarChar,50), new SqlParameter("@IsActive",SqlDbType.Bit) };               
                return Parameter;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }        
        /// <summary>
        /// Uses a fixed action and app code, so every call runs the same lookup. Any exception
        /// becomes a null result, which setAppUrl checks for.
        /// </summary>
        public DataTable GetorSetAppSettings()
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] Parameter = GetSqlParameter_usp_GetandSetAppSettings();
                Parameter[0].Value = "selectid";
                Parameter[9].Value = "APP007";
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetandSetAppSettings", Parameter);
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Static, so one loaded base address serves all instances. An empty value means it is not
        /// loaded yet, and CallCustomErrorAPI queries again on each call until a non-empty URL is
        /// stored.
        /// </summary>
        static string PAMAPIURL = "";
        private bool InsertApplicationError(CustomApplicationError applicationError)
        {
            try
            {
                SqlParameter[] Parameter = { new SqlParameter("@ApplicationName",SqlDbType.VarChar,255), new SqlParameter("@OSType",SqlDbType.VarChar,8000), new SqlParameter("@Level",SqlDbType.VarChar,50), new SqlParameter("@ErrorCode",SqlDbType.VarChar,8000), new SqlParameter("@CustomMessage",SqlDbType.VarChar,8000), new SqlParameter("@Exception",SqlDbType.VarChar,8000), new SqlParameter("@Description1",SqlDbType.VarChar,8000), new SqlParameter("@Description2",SqlDbType.VarChar,8000), new SqlParameter("@Description3",SqlDbType.VarChar,8000), new SqlParameter("@Description4",SqlDbType.VarChar,8000), new SqlParameter("@Description5",SqlDbType.VarChar,8000) };

                Parameter[0].Value = applicationError.ApplicationName;
                Parameter[1].Value = applicationError.OSType;
                Parameter[2].Value = applicationError.Level;
                Parameter[3].Value = applicationError.ErrorCode;
                Parameter[4].Value = applicationError.CustomMessage;
                if (applicationError.exception != null) Parameter[5].Value = " Source=> " + applicationError.exception.Source + " InnerException=> " + applicationError.exception.InnerException + " StackTrace=> " + applicationError.exception.StackTrace;
                Parameter[6].Value = applicationError.Description1;
                Parameter[7].Value = applicationError.Description2;
                Parameter[8].Value = applicationError.Description3;
                Parameter[9].Value = applicationError.Description4;
                Parameter[10].Value = applicationError.Description5;

                return CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetandSetAppSettings", Parameter);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Takes the URL column of the first row only. A null result or an empty table leaves
        /// PAMAPIURL unchanged.
        /// </summary>
        public void setAppUrl()
        {
            DataTable dt = GetorSetAppSettings();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    PAMAPIURL = Convert.ToString(dt.Rows[0]["URL"].ToString());
                }
            }
        }

        /// <summary>
        /// Returns the aps_defaultvalue of the first row for the fixed config keys. A query
        /// failure, or an empty table whose Rows[0] throws, is caught and yields "", the same as no
        /// value.
        /// </summary>
        public string getTLSProtocol()
        {
            string aps_defaultvalue = "";
            try
            {
                DataTable dt = GetARCOSConfig("", "167", "1");
                if (dt != null)
                    aps_defaultvalue = Convert.ToString(dt.Rows[0]["aps_defaultvalue"]);

                return aps_defaultvalue;
            }
            catch (Exception EX)
            {
                return "";
            }
        }

        /// <summary>
        /// Logs at level "Error" and passes the exception through so its source, inner exception
        /// and stack trace reach the entry.
        /// </summary>
        public void ErrorLogger(string ErrorCode, string CustomMessage, Exception ex, string OStype="Windows")
        {            
            CaptureLogger(ErrorCode, CustomMessage, "Error", ex);
        }

        /// <summary>
        /// Any exception here, including a failed post or a bad base address, is handed to
        /// FileErrorLogger. FileErrorLogger does not throw, so logging never surfaces an error to
        /// the caller. A response with a non-success status code writes nothing to the file.
        /// </summary>
        private bool CallCustomErrorAPI(CustomApplicationError objCustomapplicationError)
        {
            bool blnReturn = false;
            try
            {
                // With PAMAPIURL still empty after this, new Uri throws on the relative path
                // below, and the catch writes the entry to the file.
                if (string.IsNullOrEmpty(PAMAPIURL))
                {
                    setAppUrl();
                }
                // ServicePointManager settings are process-wide, so this callback affects every
                // later HTTPS call in the process. It accepts a server certificate only when no
                // SSL policy error is reported.
                if (PAMAPIURL.ToUpper().StartsWith("HTTPS"))
                {
                    ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                }
                // The protocol setting is read only for the SELLERIXServerManager application.
                // Each check queries the configuration again.
                if (this.getTLSProtocol() == "1" && objCustomapplicationError.ApplicationName == "SELLERIXServerManager")
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else if (this.getTLSProtocol() == "" && objCustomapplicationError.ApplicationName == "SELLERIXServerManager")
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                // Plain concatenation, so PAMAPIURL must end with a path separator for the route
                // to join correctly.
                string appAPIURL = Convert.ToString(PAMAPIURL + "API/CustomErrorHandler/WriteErrorLog");
                using (HttpClient client = new HttpClient { BaseAddress = new Uri(appAPIURL) })
                {
                    // 20000 ms is a 20-second limit. The .Result calls below block the calling
                    // thread until the post and the read finish or throw.
                    client.Timeout = TimeSpan.FromMilliseconds(20000);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    using (HttpResponseMessage response = client.PostAsJsonAsync(appAPIURL, objCustomapplicationError).Result)
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            // Only a success status is parsed. A body with Success false is
                            // recorded locally with the error code and message the endpoint
                            // returned.
                            var resultresponse = response.Content.ReadAsAsync<APIGenericResponse>().Result;

                            if (!resultresponse.Success)
                            {
                                FileErrorLogger(objCustomapplicationError, null, resultresponse.ErrorCode + " " + resultresponse.ErrorMessage);
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                FileErrorLogger(objCustomapplicationError, ex);
            }
            // blnReturn is never set to true, so this is false on every path; CaptureLogger
            // discards it.
            return blnReturn;

        }
        

        /// <summary>
        /// Debug, Warn and Info differ only in the level string passed to CaptureLogger; none of
        /// the public methods supplies an exception except ErrorLogger.
        /// </summary>
        public void DebugLogger(string ErrorCode, string CustomMessage, string OStype="Windows")
        {
            CaptureLogger(ErrorCode, CustomMessage, "Debug");
        }
        
        public void WarnLogger(string ErrorCode, string CustomMessage)
        {
            CaptureLogger(ErrorCode, CustomMessage, "Warn");
        }

        
        public void InfoLogger(string ErrorCode, string CustomMessage)
        {
            CaptureLogger(ErrorCode, CustomMessage, "Info");
        }

        /// <summary>
        /// The five description fields default to "" and no public logger passes them, so entries
        /// from these wrappers always carry empty descriptions.
        /// </summary>
        private void CaptureLogger(string ErrorCode, string CustomMessage, string Level, Exception ex = null, string Description1 = "", string Description2 = "", string Description3 = "", string Description4 = "", string Description5 = "")
        {           
            CustomApplicationError objCustomapplicationError = new CustomApplicationError();
            objCustomapplicationError.ApplicationName = ApplicationName;
            objCustomapplicationError.ErrorCode = ErrorCode;
            objCustomapplicationError.OSType = OStype;
            objCustomapplicationError.CustomMessage = CustomMessage;
            objCustomapplicationError.Level = Level;
            objCustomapplicationError.exception = ex;
            objCustomapplicationError.Description1 = Description1;
            objCustomapplicationError.Description2 = Description2;
            objCustomapplicationError.Description3 = Description3;
            objCustomapplicationError.Description4 = Description4;
            objCustomapplicationError.Description5 = Description5;
            CallCustomErrorAPI(objCustomapplicationError);
        }

        /// <summary>
        /// An empty APICustomMesage means the endpoint was unreachable or threw, and a fixed
        /// connection-failure text is written. A non-empty one carries the code and message from an
        /// unsuccessful response. Ex holds the exception raised while calling the endpoint.
        /// </summary>
        private void FileErrorLogger(CustomApplicationError objCustomapplicationError, Exception Ex = null, string APICustomMesage="")
        {
            string Exceptiontoken = "";
            string filepath = "";
            try
            {
                // The folder is created on first use under CommonFunctions.ApplicationPath.
                string errorLogFolder = Path.Combine(CommonFunctions.ApplicationPath, "ErrorLog");
                if (!Directory.Exists(errorLogFolder))
                {
                    Directory.CreateDirectory(errorLogFolder);
                }

                // The file name is built from the current day, month and year, so all entries from
                // one day share a file.
                filepath = Path.Combine(errorLogFolder, "ErrorLog_" + DateTime.Now.ToString("ddMMyyy") + ".log");

                // File.Create returns an open stream; the empty using block closes it at once so
                // the append below can open the file.
                if (!File.Exists(filepath))
                {
                    using (File.Create(filepath))
                    {
                    }
                }

                // Append mode adds to the end of the file, and FileShare.Read lets others read but
                // not write while the block is written. The text is UTF-16 because of
                // Encoding.Unicode.
                using (FileStream fs = new FileStream(filepath, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Unicode))
                    {
                        // Exceptiontoken stays "" when the entry has no exception, so the
                        // exception line is written with nothing after the arrow.
                        if (objCustomapplicationError.exception != null) Exceptiontoken = " Source:: " + objCustomapplicationError.exception.Source + " InnerException:: " + objCustomapplicationError.exception.InnerException + " StackTrace:: "+ objCustomapplicationError.exception.StackTrace;
                        writer.WriteLine(" Created Date => " + DateTime.Now.ToString("dddd, dd MMMM yyyy HH:mm:ss"));
                        writer.WriteLine(" Application Name => " + objCustomapplicationError.ApplicationName);
                        writer.WriteLine(" Application OSType => " + objCustomapplicationError.OSType);
                        writer.WriteLine(" Application Level => " + objCustomapplicationError.Level);
                        writer.WriteLine(" Application Error Code => " + objCustomapplicationError.ErrorCode);
                        writer.WriteLine(" Application Custom Message => " + objCustomapplicationError.CustomMessage);
                        writer.WriteLine(" Application Exception => " + Exceptiontoken);
                        writer.WriteLine(" PAM API Exception => " + (APICustomMesage == "" ? "Failed to connect PAM API service due to API not hosted or error in API." : APICustomMesage));
                        if (Ex != null) writer.WriteLine(" API Exception Message ->  Source : " + Ex.Source + " InnerException : " + Ex.InnerException + " StackTrace : " + Ex.StackTrace);
                        writer.WriteLine("-------------------------------------------------------------------------------------------------");

                    }

                }
            }
            catch (Exception e1)
            {
                // The retry writes the same block under LogErrorInFileLock, with slightly
                // different labels. It does not repeat the folder or file creation.
                try
                {
                    lock (LogErrorInFileLock)
                    {
                        // If the first attempt failed before filepath was assigned, it is still
                        // "", the FileStream constructor throws, and the inner catch absorbs it.
                        using (FileStream fs1 = new FileStream(filepath, FileMode.Append, FileAccess.Write, FileShare.Read))
                        {
                            using (StreamWriter writer1 = new StreamWriter(fs1, System.Text.Encoding.Unicode))
                            {
                                if (objCustomapplicationError.exception != null) Exceptiontoken = " Source : " + objCustomapplicationError.exception.Source + " InnerException=> " + objCustomapplicationError.exception.InnerException + " StackTrace : "+ objCustomapplicationError.exception.StackTrace;
                                writer1.WriteLine(" Created Date => " + DateTime.Now.ToString("dddd, dd MMMM yyyy HH:mm:ss"));
                                writer1.WriteLine(" Application Name -> " + objCustomapplicationError.ApplicationName);
                                writer1.WriteLine(" Application OSType -> " + objCustomapplicationError.OSType);
                                writer1.WriteLine(" Application Level -> " + objCustomapplicationError.Level);
                                writer1.WriteLine(" Application Error Code-> " + objCustomapplicationError.ErrorCode);
                                writer1.WriteLine(" Application Custom Message -> " + objCustomapplicationError.CustomMessage);
                                writer1.WriteLine(" Application Exception -> " + Exceptiontoken);
                                writer1.WriteLine(" API Custom Message -> " + (APICustomMesage == "" ? "Failed to connect PAM API service due to API not hosted or error in API." : APICustomMesage));
                                if (Ex != null) writer1.WriteLine(" API Exception Message ->  Source : " + Ex.Source + " InnerException : " + Ex.InnerException + " StackTrace : " + Ex.StackTrace);
                                writer1.WriteLine("-------------------------------------------------------------------------------------------------");

                            }

                        }
                    }

                }
                catch (Exception sEx)
                {
                    // A failure of the retry is discarded, so FileErrorLogger never throws to
                    // CallCustomErrorAPI.
                    sEx = null;
                }
            }
        }
    }
}
