/*
 * Uploads data stored locally while offline to a remote API and removes the local copies once the
 * API accepts them. Most methods are thin wrappers over one OfflineSyncDAL instance that log
 * failures and return "" (a few rethrow). OfflineLogSyncManual drives the upload in a fixed order:
 * database user logs, jpeg frames under BackupFolderPathNFolder, SSH command logs, then text logs
 * under BackupFolderPath\CommandSessionLog. Every post fetches a new token through GetPAMAPIToken.
 * Frame file names join an epoch, the local session id (the folder name) and a 4-digit serial;
 * OfflineVideoLogSync splits them apart and DeleteOfflineVideoLog rebuilds them to find the file.
 */
using APP_Common;
using APP_Common.Helpers;
using APP_Common.Logger;
using APP_DAL;
using APP_Entity;
using APP_Entity.CustomeModels;
using IxleVel;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Web;
using static APP_BLL.OfflineSyncBLL;
using static APP_Common.Constants;

namespace APP_BLL
{
    public class OfflineSyncBLL
    {
        /// <summary>
        /// Created in the constructor and used by every wrapper, as well as by the sync and delete
        /// helpers for session-id lookups.
        /// </summary>
        OfflineSyncDAL offlineSyncDAL;
        /// <summary>
        /// Public and shared by the path-reading methods. Each of them assigns a new
        /// ARCOSLogManagerSettings before reading a folder path, so the value left here is whatever
        /// the last such call created.
        /// </summary>
        public ARCOSLogManagerSettings ARCOSLMSetting;
        ILog Log = LogManager.GetLogger(typeof(OfflineSyncBLL));
        public OfflineSyncBLL()
        {
            offlineSyncDAL = new OfflineSyncDAL();
        }
        /// <summary>
        /// Forwards to the DAL and returns "" on any exception. SyncUsers and the batch methods
        /// below follow the same pattern.
        /// </summary>
        public string SyncAPIUsers(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.SyncAPIUsers(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  SyncAPIUsers Called..", ex);
                return "";
            }
        }
        public string SyncUsers(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.SyncUsers(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  SyncUsers Called..", ex);
                return "";
            }
        }

        /// <summary>
        /// The three OfflineAllTableRecordsBatch methods and the two OfflineTablesBatch methods
        /// differ only in which DAL method they call. Each returns "" on failure.
        /// </summary>
        public string OfflineAllTableRecordsBatch1(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.OfflineAllTableRecordsBatch1(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineAllTableRecordsBatch1 Called..", ex);
                return "";
            }
        }
        public string OfflineAllTableRecordsBatch2(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.OfflineAllTableRecordsBatch2(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineAllTableRecordsBatch2 Called..", ex);
                return "";
            }
        }
        public string OfflineAllTableRecordsBatch3(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.OfflineAllTableRecordsBatch3(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineAllTableRecordsBatch3 Called..", ex);
                return "";
            }
        }
        public string OfflineTablesBatch1(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.OfflineTablesBatch1(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineTablesBatch1 Called..", ex);
                return "";
            }
        }
        public string OfflineTablesBatch2(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.OfflineTablesBatch2(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineTablesBatch2 Called..", ex);
                return "";
            }
        }
        /// <summary>
        /// Encodes the UTF-8 bytes of the text as Base64; for example "ab" gives "YWI=".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }
        /// <summary>
        /// Builds the form body "password=…&amp;grant_type=password&amp;username=…". Each
        /// credential is decrypted, Base64-encoded, then URL-encoded, because Base64 output can
        /// contain '+', '/' and '='. If any step throws, the error is logged and whatever was
        /// appended so far is returned, possibly "".
        /// </summary>
        public string getPAMAPITokenRequestParams(string userName, string password)
        {
            StringBuilder sb = new StringBuilder();
            EncryptDecrypt _encyptDecrypt = new EncryptDecrypt();
            try
            {
                sb.Append("password=" + (HttpUtility.UrlEncode(Base64Encode(_encyptDecrypt.TextDecrypt(password)))));
                sb.Append("&");
                sb.Append("grant_type=password");
                sb.Append("&");
                sb.Append("username=" + (HttpUtility.UrlEncode(Base64Encode(_encyptDecrypt.TextDecrypt(userName)))));
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  getPAMAPITokenRequestParams Called..", ex);
            }
            return sb.ToString();
        }

        /// <summary>
        /// API token generation
        /// </summary>
        /// <param name="apiUrl">url of api to getissued token</param>
        /// <returns></returns>
        public string GetPAMAPIToken(string apiUrl)
        {
            string response = "";
            try 
            {
                // The request body is built from the configured Constants credentials, not from
                // any argument.
                string request = getPAMAPITokenRequestParams(Constants.APIUserName, Constants.APIPassword);
                // This sets a process-wide callback, so it applies to every later HTTPS request
                // made through ServicePointManager, not only this one.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAllCertifications);
                // "sellerixToken" is appended directly, so apiUrl must already end with a path
                // separator.
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(apiUrl + "sellerixToken");
                // ContentLength must equal the byte count of the UTF-8 body, not the string
                // length, before the request stream is written.
                byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(request);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.ContentLength = requestBytes.Length;
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    requestStream.Write(requestBytes, 0, requestBytes.Length);
                }
                HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
                // HttpWebRequest throws WebException for error status codes, so a failed call
                // lands in the catch below, and "" is returned.
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    response = new StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
                    // Only access_token is returned; the raw body kept in response is used only
                    // when this branch is skipped. A JSON error here is not a WebException and is
                    // not caught.
                    return JsonConvert.DeserializeObject<APP_Common.Helpers.TokenOutput>(response).access_token;
                }
                
            }
            catch (WebException ex)
            {
                Log.Error("OfflineSyncBLL  GetPAMAPIToken Called..", ex);
            }
            return response;
        }

        /// <summary>
        /// Returns true only when sslPolicyErrors is None, so a certificate with any policy error
        /// makes the connection fail.
        /// </summary>
        public bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// This method will called when connection is offline and manual log will be sync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string OfflineLogSyncManual(APIInputEntity obj)
        {
            // The result is "", the completion text set in the text-log section, or an exception
            // message from the outer catch.
            string response = "";
            APIHelper _api = new APIHelper();
            try
            {
                // The DAL returns the pending user logs as a compressed string. A null skips the
                // user-log, frame and SSH sections below, and goes straight to the text logs.
                string surLogCount = offlineSyncDAL.OfflineLogSync();
                if (surLogCount != null )
                {
                    // The string is decompressed only to count entries; the still-compressed
                    // string is what is posted.
                    OfflineLogSync values = JsonConvert.DeserializeObject<OfflineLogSync>(Convert.ToString(APP_Common.Helpers.Compress.DecompressString(surLogCount)));
                    if (values != null && values.sso_user_log.Count > 0)
                    {
                        var sourceAPIResult = _api.PostRequest(PAMAPIURL + "api/OfflineSync/OfflineLogSync", JsonConvert.SerializeObject(new APIRequestEntity { Data = Convert.ToString(surLogCount) }), "application/json", GetPAMAPIToken(PAMAPIURL));
                        // A reply of 2 characters or fewer, such as "[]", is treated as nothing
                        // accepted, and the local logs are kept.
                        if (sourceAPIResult != null && sourceAPIResult.ToString().Length > 2)
                        {
                            // The reply is passed to the delete as SessionIdMapping, together with
                            // the original data that was posted.
                            obj = new APIInputEntity { Data = Convert.ToString(surLogCount), SessionIdMapping = Convert.ToString(sourceAPIResult) };
                            offlineSyncDAL.DeleteOfflineLog(obj);
                        }
                    }

                    //Offline Sso Video Sync Function Called
                    ARCOSLMSetting = new ARCOSLogManagerSettings();
                    // Each subfolder holds the frames of one local session, named after that
                    // session id.
                    string[] dim = Directory.GetDirectories(ARCOSLMSetting.BackupFolderPathNFolder.ToString());
                    if (dim.Length > 0)
                    {
                        foreach (string d in dim)
                        {
                            string[] sessionFileEntries = Directory.GetFiles(d, "*.jpeg", SearchOption.AllDirectories);
                            foreach (string sessionFileName in sessionFileEntries)
                            {
                                // May delete an empty first folder and return a log with no image;
                                // such a log is skipped by the null check below.
                                var imageLog = OfflineVideoLogSync(sessionFileName);
                                if (imageLog.ImageLog != null && imageLog != null)
                                {
                                    // A fresh token is requested for every frame, so N frames cost
                                    // N token calls.
                                    var strema = _api.PostImageRequest(PAMAPIURL + "api/CaptureLogImage/WriteLogImages", imageLog, "application/json", GetPAMAPIToken(PAMAPIURL));
                                    if (strema != null && strema.ToString().ToLower() == "true")
                                    {
                                        // Deletes the frame by the name rebuilt from the log's
                                        // fields, not by sessionFileName.
                                        DeleteOfflineVideoLog(imageLog);
                                    }
                                    else
                                    {
                                        // On a rejected upload, file security is put back on the
                                        // frame, and the rest of this folder is left for the next
                                        // run; the loop then moves on to the next folder.
                                        ApplySecurity(sessionFileName);
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    //Offline Ssh Client Sync
                    var sslogs = JsonConvert.DeserializeObject<List<offline_ssh_logs>>(Convert.ToString(offlineSSHLogSync()));
                    // Only the records whose upload was answered "true" are deleted; the others
                    // stay for the next run.
                    List<offline_ssh_logs> uploaded = new List<offline_ssh_logs>();

                    // An empty string from offlineSSHLogSync deserializes to null. The loop then
                    // throws, and the method returns that exception's message.
                    foreach (var item in sslogs)
                    {
                        CommandsessionLog2 updateArcosSessionLog = new CommandsessionLog2();
                        updateArcosSessionLog.pAuthKey = item.pAuthKey;
                        updateArcosSessionLog.pCommandResponse = item.pCommandResponse;
                        updateArcosSessionLog.pCommandTyped = item.pCommandTyped;
                        // A null pSessionID converts to 0.
                        updateArcosSessionLog.pSessionID = Convert.ToInt64(item.pSessionID);
                        updateArcosSessionLog.pUserLastLoggedIn = item.dba_last_logged_in;
                        updateArcosSessionLog.pUserLastLoggedOut = item.dba_last_logged_out;
                        // The three dba_ fields map in order to the last-login, last-logout and
                        // region parameters.
                        updateArcosSessionLog.pUserRegion = item.dba_timestamped_on;
                        // Every value except the numeric session id is URL-encoded, so it cannot
                        // break the form body.
                        var finalresults = _api.PostRequest(PAMAPIURL + "api/Logs/CommandSessionLog", "pAuthKey=" + HttpUtility.UrlEncode(updateArcosSessionLog.pAuthKey) + "&pCommandTyped=" + HttpUtility.UrlEncode(updateArcosSessionLog.pCommandTyped) + "&pCommandResponse=" + HttpUtility.UrlEncode(updateArcosSessionLog.pCommandResponse) + "&pSessionID=" + updateArcosSessionLog.pSessionID + "&pUserLastLoggedIn=" + HttpUtility.UrlEncode(updateArcosSessionLog.pUserLastLoggedIn) + "&pUserLastLoggedOut=" + HttpUtility.UrlEncode(updateArcosSessionLog.pUserLastLoggedOut) + "&pUserRegion=" + HttpUtility.UrlEncode(updateArcosSessionLog.pUserRegion), "application/x-www-form-urlencoded", GetPAMAPIToken(PAMAPIURL));
                        if (Convert.ToString(finalresults).ToLower() == "true")
                        {
                            uploaded.Add(item);
                        }
                    }

                    if (uploaded.Count > 0)
                    {
                        APIInputEntity obj2 = new APIInputEntity();
                        obj2.Data = JsonConvert.SerializeObject(uploaded);
                        // One delete call covers all accepted records, passed as a JSON list.
                        DeleteOfflineSSHLog(obj2);
                    }

                }

                //Sso ssh clent sync Text Log
                string[] dict = Directory.GetDirectories(GetTextLogPath().ToString());
                // GetTextLogPath creates the folder if it is missing. With no session subfolders,
                // only the completion text is set.
                if (dict != null && dict.Length == 0)
                {
                    response = "Offline Log Sync Completted";
                }
                foreach (string d in dict)
                {
                    string[] sessionFileEntries = Directory.GetFiles(d, "*", SearchOption.AllDirectories);
                    foreach (string sessionFileName in sessionFileEntries)
                    {
                        // Throws when the file name does not map to a PAM session id. The outer
                        // catch then ends the whole run and returns the message.
                        var textlog = OfflineTextLogSync(sessionFileName);

                        // The JSON round trip only checks that the result is non-null; the
                        // original textlog object is what gets posted.
                        var textlogs = JsonConvert.DeserializeObject<CommandTextData>(JsonConvert.SerializeObject(textlog));
                        if (textlogs != null)
                        {
                            var strema = Convert.ToString(_api.PostRequest(PAMAPIURL + "api/Command/WriteCommandDataToDatabase", JsonConvert.SerializeObject(textlog), "application/json", GetPAMAPIToken(PAMAPIURL)));
                            // The API answer is compared case-insensitively, so "True" and "true"
                            // both count as accepted.
                            if (strema.ToLower() == "true")
                            {
                                // The bool result becomes "True" or "False", which ToLower turns
                                // into "true" or "false".
                                string stremas = DeleteOfflineTextLog(sessionFileName).ToString();
                                if (stremas.ToLower() == "true")
                                {
                                    response = "Offline Log Sync Completted";
                                    continue;
                                }
                                else
                                {
                                    // A file that was accepted but could not be deleted stops work
                                    // on this folder, and the loop moves on to the next folder.
                                    break;
                                }
                            }
                            // A rejected file leaves response set to the completion text and is
                            // retried on the next run.
                            response = "Offline Log Sync Completted";
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSyncManual Called..", ex);
                return ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Returns the compressed pending-log string, or "" on failure. OfflineLogSyncManual calls
        /// the DAL directly instead.
        /// </summary>
        public string OfflineLogSync()
        {
            try
            {
                return offlineSyncDAL.OfflineLogSync();
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                return "";
            }
        }
        /// <summary>
        /// The obj passed in carries the posted data and the API's reply, as built in
        /// OfflineLogSyncManual.
        /// </summary>
        public string DeleteOfflineLog(APIInputEntity obj)
        {
            try
            {
                return offlineSyncDAL.DeleteOfflineLog(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteOfflineLog Called..", ex);
                return "";
            }
        }

        public string GetColor(long sst_id)
        {
            try
            {
                return offlineSyncDAL.GetColor(sst_id);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  GetColor Called..", ex);
                return "";
            }
        }

        /// <summary>
        /// Forwards the session id to the DAL and returns "" on failure.
        /// </summary>
        public string UpdateSSOExeCheckBySessionId(string sellerixSessionId)
        {
            try
            {
                return offlineSyncDAL.UpdateSSOExeCheckBySessionId(sellerixSessionId);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  GetColor Called..", ex);
                return "";
            }
        }

        /// <summary>
        /// Turns one frame file into an ImageSessionLog ready for upload, carrying gzip-compressed
        /// image bytes, an encrypted PAM session id and log number, and the epoch parsed from the
        /// file name.
        /// </summary>
        public ImageSessionLog OfflineVideoLogSync(string filepath)
        {

            ARCOSLMSetting = new ARCOSLogManagerSettings();
            string[] dim = Directory.GetDirectories(ARCOSLMSetting.BackupFolderPathNFolder);
            ImageSessionLog arcossessionlog = new ImageSessionLog();
            // This looks only at the first folder under the backup path, whichever file is passed
            // in. If that folder holds no .jpeg it is removed, and an empty log is returned, so
            // the caller skips it.
            if (dim.Length > 0)
            {
                if (Directory.GetFiles(dim[0], "*.jpeg", SearchOption.AllDirectories).Length == 0)
                {
                    // The non-recursive Directory.Delete throws if the folder still holds other
                    // files or subfolders. This call sits outside the try, so such an error is not
                    // logged here.
                    Directory.Delete(dim[0]);
                    return arcossessionlog;
                }
            }
            // File security is removed before the file is opened. ApplySecurity puts it back when
            // an upload fails.
            LogSecurity.RemoveFileSecurity(filepath);
            Image img = Image.FromFile(filepath);
            try { 
            byte[] barr;
            using (MemoryStream ms = new MemoryStream())
            {
                // Saving in the image's own RawFormat keeps the original encoding, so the bytes
                // are not converted to another format.
                img.Save(ms, img.RawFormat);
                barr = ms.ToArray();
            }
            // The image is disposed right away, so the file lock is released before any later
            // delete of the file.
            img.Dispose();
            arcossessionlog.ImageLog = CompressBytes(barr);
            IxleVel.EncryptionDecryption objencryptiondecryption = new EncryptionDecryption("");
            // The parent folder's name is the local session id, which the DAL maps to the PAM
            // session id.
            var dataRows = offlineSyncDAL.GetPAMSEssionID(Path.GetFileName(Path.GetDirectoryName(filepath)));
            // With no mapping, the log is returned with image bytes but without session id, log
            // number or epoch.
            if (!string.IsNullOrEmpty(dataRows))
            {
                arcossessionlog.SessionID = objencryptiondecryption.EncryptText(dataRows);

                // The last 4 characters are the serial ("0007" gives 7). Before them stands the
                // local session id (the folder name), and before that the Epcho. Non-numeric parts
                // throw, which is logged and rethrown.
                var srno = Path.GetFileNameWithoutExtension(filepath).Substring(Path.GetFileNameWithoutExtension(filepath).Length - 4);

                arcossessionlog.LogNo = (objencryptiondecryption.EncryptText(Convert.ToString(Convert.ToInt32(srno))));
                arcossessionlog.IsCommandLogData = false;
                // Tells the receiver that ImageLog is gzip data, matching CompressBytes.
                arcossessionlog.ImageCompressionEnable = true;
                // Removes the serial and the folder name from the end. For folder "42" and file
                // "12345420007.jpeg", the name is 11 characters long, so 11−4−2=5 characters are
                // kept, giving "12345" as the epoch.
                var result = Path.GetFileNameWithoutExtension(filepath).Substring(0, Path.GetFileNameWithoutExtension(filepath).Length - 4 - Path.GetFileName(Path.GetDirectoryName(filepath)).Length);

                arcossessionlog.Epcho = long.Parse(result);

                return arcossessionlog;
            }
            return arcossessionlog;
            }
            catch (Exception ex)
            {
                img.Dispose();
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Finds and deletes the local frame a log refers to. It returns true only when the file
        /// existed and was deleted; a missing file or any exception gives false.
        /// </summary>
        public bool DeleteOfflineVideoLog(ImageSessionLog arcossessionlog)
        {
            try
            {
                ARCOSLMSetting = new ARCOSLogManagerSettings();
                ImageTamperModel _imagetampermodel = new ImageTamperModel();
                IxleVel.EncryptionDecryption objencryptiondecryption = new EncryptionDecryption("");
                _imagetampermodel.Epoch = arcossessionlog.Epcho;
                // Session id and log number are decrypted only when the log says its parameters
                // are encrypted; otherwise they are parsed as plain numbers.
                if (arcossessionlog.ParameterEncryption)
                {
                    _imagetampermodel.SessionID = Convert.ToInt64(objencryptiondecryption.DecryptText(arcossessionlog.SessionID));
                    _imagetampermodel.SrNO = Convert.ToInt64(objencryptiondecryption.DecryptText(arcossessionlog.LogNo));
                }
                else
                {
                    _imagetampermodel.SessionID = Convert.ToInt64(arcossessionlog.SessionID);
                    _imagetampermodel.SrNO = Convert.ToInt64(arcossessionlog.LogNo);
                }
                // Converts the PAM session id back to the local id, which is the folder name.
                _imagetampermodel.SessionID = offlineSyncDAL.GetLocalSessionID(Convert.ToString(_imagetampermodel.SessionID));
                if (arcossessionlog.IsSSM || arcossessionlog.ImageFileName != "")
                {
                    _imagetampermodel.ImageName = arcossessionlog.ImageFileName;
                }
                else
                {
                    // Rebuilds the name that OfflineVideoLogSync parsed: epoch 12345, session 42
                    // and serial 7 give "12345420007.jpeg".
                    _imagetampermodel.ImageName = Convert.ToString(_imagetampermodel.Epoch.ToString() + _imagetampermodel.SessionID + _imagetampermodel.SrNO.ToString().PadLeft(4, '0')) + ".jpeg";
                }
                if (File.Exists(Path.Combine(ARCOSLMSetting.BackupFolderPathNFolder, _imagetampermodel.SessionID.ToString(), _imagetampermodel.ImageName)) == true)
                {
                    File.Delete(Path.Combine(ARCOSLMSetting.BackupFolderPathNFolder, _imagetampermodel.SessionID.ToString(), _imagetampermodel.ImageName));
                    // The folder and its session mapping are removed only once no .jpeg is left
                    // anywhere under it.
                    if (Directory.GetFiles(Path.Combine(ARCOSLMSetting.BackupFolderPathNFolder, _imagetampermodel.SessionID.ToString()), "*.jpeg", SearchOption.AllDirectories).Length == 0)
                    {
                        Directory.Delete(Path.Combine(ARCOSLMSetting.BackupFolderPathNFolder, _imagetampermodel.SessionID.ToString()));
                        offlineSyncDAL.DeleteSessionIDMapping(Convert.ToString(_imagetampermodel.SessionID));
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteOfflineVideoLog Called..", ex);
                return false;
            }
        }

        /// <summary>
        /// Does the same cleanup as the overload above, but from a path. The session id for the
        /// mapping delete is the parent folder's name.
        /// </summary>
        public bool DeleteOfflineVideoLog(string filepath)
        {
            try
            {
                if (File.Exists(filepath) == true)
                {
                    File.Delete(filepath);
                    if (Directory.GetFiles(Convert.ToString(Directory.GetParent(filepath)), "*.jpeg", SearchOption.AllDirectories).Length == 0)
                    {
                        Directory.Delete(Convert.ToString(Directory.GetParent(filepath)));
                        offlineSyncDAL.DeleteSessionIDMapping(Convert.ToString(Path.GetFileName(Path.GetDirectoryName(filepath))));
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteOfflineVideoLog Called..", ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes one text log file and, when its folder then holds no files at the top level, the
        /// folder too. Subfolders make that delete throw, which gives false, and
        /// OfflineLogSyncManual then stops on that folder.
        /// </summary>
        public bool DeleteOfflineTextLog(string filepath)
        {
            try
            {
                if (File.Exists(filepath) == true)
                {
                    File.Delete(filepath);
                    if (Directory.GetFiles(Convert.ToString(Directory.GetParent(filepath))).Length == 0)
                    {
                        Directory.Delete(Convert.ToString(Directory.GetParent(filepath)));
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteOfflineVideoLog Called..", ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes empty session folders under the frames' folder along with their mappings. The numeric
        /// names of non-empty folders are passed to DeleteSessionIDMappingList. Errors are logged
        /// and rethrown.
        /// </summary>
        public bool DeleteSessionIdMapping()
        {
            // Returns true when it finishes. Any failure is rethrown, so false is never returned.
            bool status = false;
            try
            {
                List<string> skipSessionID = new List<string>();
                // The folder the frames are written to (LogImageBLL), created like GetTextLogPath's.
                string[] dim = Directory.GetDirectories(Directory.CreateDirectory(GetVideoLogPath()).FullName);
                foreach (var item in dim)
                {
                    if (Directory.GetFiles(item, "*.jpeg", SearchOption.AllDirectories).Length == 0)
                    {
                        Directory.Delete(item);
                        Int32 SessionID;
                        // Folders whose names are not numeric are still deleted when empty, but no
                        // mapping is removed for them.
                        if (Int32.TryParse(Path.GetFileName(item), out SessionID))
                        {
                            offlineSyncDAL.DeleteSessionIDMapping(Path.GetFileName(item));
                        }
                    }
                    else
                    {
                        Int32 SessionID;
                        if (Int32.TryParse(Path.GetFileName(item), out SessionID))
                        {
                            skipSessionID.Add(Path.GetFileName(item));
                        }
                    }
                }

                // Runs even when the list is empty.
                offlineSyncDAL.DeleteSessionIDMappingList(skipSessionID);
                status = true;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteSessionIdMapping Called..", ex);
                throw;
            }
            return status;
        }
        /// <summary>
        /// Only reads the configured frame folder path. Unlike GetTextLogPath, it does not create
        /// the folder.
        /// </summary>
        public string GetVideoLogPath()
        {
            try
            {
                ARCOSLMSetting = new ARCOSLogManagerSettings();
                return ARCOSLMSetting.BackupFolderPathNFolder;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns BackupFolderPath\CommandSessionLog, creating it first so the GetDirectories call
        /// in the caller cannot fail on a missing folder.
        /// </summary>
        public string GetTextLogPath()
        {
            try
            {
                ARCOSLMSetting = new ARCOSLogManagerSettings();
                string ssoLogPath = Path.Combine(ARCOSLMSetting.BackupFolderPath, "CommandSessionLog");
                if (!Directory.Exists(ssoLogPath))
                {
                    Directory.CreateDirectory(ssoLogPath);
                }
                return ssoLogPath;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Unlike most wrappers here, this and DeleteSessionActivityLogs rethrow failures instead
        /// of returning "".
        /// </summary>
        public string GetSessionActivityLogs()
        {
            try
            {

                return offlineSyncDAL.GetAllOfflineSessionActivities();
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  GetSessionActivityLogs Called..", ex);
                throw ex;
            }
        }
        public string DeleteSessionActivityLogs(string sessionId)
        {
            try
            {

                return offlineSyncDAL.DeleteSessionIdFromSessionActivity(sessionId);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteSessionActivityLogs Called..", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds a CommandTextData from a text log file named
        /// "&lt;localSessionId&gt;_&lt;sequence&gt;". For example, "42_3" maps local session 42 to
        /// its PAM session id and gives SequenceId 3.
        /// </summary>
        public CommandTextData OfflineTextLogSync(string filepath)
        {
            ARCOSLMSetting = new ARCOSLogManagerSettings();
            // As in OfflineVideoLogSync, the first folder checked is under
            // BackupFolderPathNFolder, and any file counts as content.
            string[] dim = Directory.GetDirectories(ARCOSLMSetting.BackupFolderPathNFolder);
            CommandTextData arcosTextLog = new CommandTextData();
            if (dim.Length > 0)
            {
                if (Directory.GetFiles(dim[0], "*", SearchOption.AllDirectories).Length == 0)
                {
                    Directory.Delete(dim[0]);
                    return arcosTextLog;
                }
            }
            try
            {
                LogSecurity.RemoveFileSecurity(filepath);
                // A missing mapping or a non-numeric id makes int.Parse throw; the error is logged
                // and rethrown.
                arcosTextLog.SessionId =int.Parse(offlineSyncDAL.GetPAMSEssionID(Path.GetFileNameWithoutExtension(filepath).Split("_")[0]));
                arcosTextLog.SequenceId = int.Parse(Path.GetFileNameWithoutExtension(filepath).Split("_")[1]);
                arcosTextLog.CommandTyped = "Response";
                // The whole file becomes the response text, and its last-write time becomes the
                // timestamp.
                arcosTextLog.CommandResponse = File.ReadAllText(filepath);
                var timestamp = File.GetLastWriteTime(filepath);
                arcosTextLog.TimeStamp = timestamp;
                arcosTextLog.isFile = true;
                arcosTextLog.FileName = null;
                return arcosTextLog;

            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Puts file security back on a frame whose upload failed. It returns true or rethrows,
        /// never false.
        /// </summary>
        public bool ApplySecurity(string filepath)
        {
            try
            {
                LogSecurity.SetFileSecurity(filepath);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns the GZip form of raw, or null for null input.
        /// </summary>
        public byte[] CompressBytes(byte[] raw)
        {
            if (raw == null)
                return null;

            using (MemoryStream memory = new MemoryStream())
            {
                // The gzip stream must be closed before ToArray so its final block and footer are
                // written. leaveOpen keeps the MemoryStream usable after that close.
                using (GZipStream gzip = new GZipStream(memory,
                CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return memory.ToArray();
            }
        }
        /// <summary>
        /// Returns the JSON list of pending SSH logs, or "" on failure.
        /// </summary>
        public string offlineSSHLogSync()
    {
            try
            {
                return offlineSyncDAL.offlineSSHLogSync();
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  OfflineLogSync Called..", ex);
                return "";
            }
        }
    /// <summary>
    /// Expects obj.Data to be the JSON list of records to remove.
    /// </summary>
    public string DeleteOfflineSSHLog(APIInputEntity obj)
    {
            try
            {
                return offlineSyncDAL.DeleteOfflineSSHLog(obj);
            }
            catch (Exception ex)
            {
                Log.Error("OfflineSyncBLL  DeleteOfflineLog Called..", ex);
                return "";
            }
        }

        /// <summary>
        /// The shape of each record in the JSON from offlineSSHLogSync. It is also serialized back
        /// as-is for DeleteOfflineSSHLog.
        /// </summary>
        public class offline_ssh_logs
        {
            public long id { get; set; }
            public string pAuthKey { get; set; }
            public string pCommandTyped { get; set; }
            public string pCommandResponse { get; set; }
            /// <summary>
            /// Nullable, so a record without a session id still deserializes.
            /// </summary>
            public Nullable<long> pSessionID { get; set; }
            public string dba_last_logged_in { get; set; }
            public string dba_last_logged_out { get; set; }
            public string dba_timestamped_on { get; set; }
        }


    }
}
