/*
 * Moves data between two HTTP APIs: the one at apiurl, reached with PAMAPIToken, and the one at
 * offlineAPIURL, reached with offlineAPIToken. User and table methods read from apiurl and post
 * the reply, wrapped unchanged in an APIRequestEntity's Data, to the matching offlineAPIURL
 * endpoint. Log methods run the other way: they upload offline records to apiurl, then ask
 * offlineAPIURL to delete what was accepted. The methods are static and share no state. Each logs
 * its entry, and its catch logs any exception instead of passing it on. The remaining classes are
 * JSON shapes for these exchanges.
 */
using System;
using System.Collections.Generic;
using System.Web;
using OfflineMultiTabService;
using OfflineMultiTabService.Models;
using OfflineMultiTabService.Helper;
using Newtonsoft.Json;

namespace OfflineMultiTabService.PAMAPISync
{
    public class OfflineSync
    {
        /// <summary>
        /// Pulls users from apiurl with a one-space body and posts the reply text as Data, with
        /// UserId 0, to offlineAPIURL. It returns true only when that second reply is non-empty; a
        /// null first reply or any exception gives false.
        /// </summary>
        public static bool SyncUsers(string apiurl,string offlineAPIURL,string PAMAPIToken,string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("SyncUsers called.");
            bool Success = false;
            try
            {
                object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/SyncUsers", " ", "application/json", PAMAPIToken);
                if (OfflineResponse != null)
                {
                    APIRequestEntity OfflineReq = new APIRequestEntity();
                    OfflineReq.Data = Convert.ToString(OfflineResponse);
                    OfflineReq.UserId = 0;
                    object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/SyncUsers", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                    // Convert.ToString turns a null reply into an empty string, so a null from
                    // offlineAPIURL counts as failure here.
                    if (!string.IsNullOrEmpty(Convert.ToString(serverResp)))
                    {
                        Success = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
            return Success;
        }
        /// <summary>
        /// Makes the same two hops as SyncUsers but returns the offlineAPIURL reply as text. A null
        /// first reply, a null second reply and an exception all yield an empty string, so callers
        /// cannot tell them apart.
        /// </summary>
        public static string SyncAPIUsers(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("SyncAPIUsers called.");
            string Success = "";
            try
            {
                object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/SyncAPIUsers", " ", "application/json", PAMAPIToken);
                if (OfflineResponse != null)
                {
                    APIRequestEntity OfflineReq = new APIRequestEntity();
                    OfflineReq.Data = Convert.ToString(OfflineResponse);
                    OfflineReq.UserId = 0;
                    object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/SyncAPIUsers", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                    Success = Convert.ToString(serverResp);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
            return Success;
        }
        /// <summary>
        /// Copies one batch of table records from apiurl to offlineAPIURL. The source endpoint
        /// carries a V2 suffix while the target does not, and the offline reply is discarded, so
        /// this method reports nothing to its caller.
        /// </summary>
        public static void OfflineAllTableRecordsBatch1(string apiurl,string offlineAPIURL,string PAMAPIToken,string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineAllTableRecordsBatch1 called.");
            try
            {
                object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/OfflineAllTableRecordsBatch1V2", " ", "application/json", PAMAPIToken);
                if (OfflineResponse != null)
                {
                    APIRequestEntity OfflineReq = new APIRequestEntity();
                    OfflineReq.Data = Convert.ToString(OfflineResponse);
                    OfflineReq.UserId = 0;
                    object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineAllTableRecordsBatch1", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Same as OfflineAllTableRecordsBatch1 with the Batch2 endpoints; the source again uses
        /// the V2 name.
        /// </summary>
        public static void OfflineAllTableRecordsBatch2(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineAllTableRecordsBatch2 called.");
            try
            {
                object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/OfflineAllTableRecordsBatch2V2", " ", "application/json", PAMAPIToken);
                if (OfflineResponse != null)
                {
                    APIRequestEntity OfflineReq = new APIRequestEntity();
                    OfflineReq.Data = Convert.ToString(OfflineResponse);
                    OfflineReq.UserId = 0;
                    object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineAllTableRecordsBatch2", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Same pattern for Batch3, whose source and target endpoints share one name without a V2
        /// suffix.
        /// </summary>
        public static void OfflineAllTableRecordsBatch3(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineAllTableRecordsBatch3 called.");
            try
            {
                object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/OfflineAllTableRecordsBatch3", " ", "application/json", PAMAPIToken);
                if (OfflineResponse != null)
                {
                    APIRequestEntity OfflineReq = new APIRequestEntity();
                    OfflineReq.Data = Convert.ToString(OfflineResponse);
                    OfflineReq.UserId = 0;
                    object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineAllTableRecordsBatch3", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Makes three hops: it asks offlineAPIURL which user and service ids it holds, sends that
        /// list as the body of apiurl's OfflineTablesBatch1 call, and then posts apiurl's reply to
        /// offlineAPIURL as Data.
        /// </summary>
        public static void OfflineTablesBatch1(string apiurl,string offlineAPIURL,string PAMAPIToken,string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineTablesBatch1 called.");
            try
            {
                OfflineUsersAndServicesIds offlineUsersAndServicesIds = new OfflineUsersAndServicesIds();
                object Offlineusers = APIHelper.PostRequest(offlineAPIURL + "api/MultiTabData/GetOfflineUsersAndServicesIds", " ", "application/json", offlineAPIToken);

                offlineUsersAndServicesIds = JsonConvert.DeserializeObject<OfflineUsersAndServicesIds>(Convert.ToString(Offlineusers));
                if (offlineUsersAndServicesIds != null)
                {
                    // Both lists must be non-empty, so {UserIds:[5], ServiceIds:[]} sends nothing
                    // onward. A reply missing either list leaves that property null, and the Count
                    // access throws into the catch.
                    if (offlineUsersAndServicesIds.UserIds.Count > 0 && offlineUsersAndServicesIds.ServiceIds.Count > 0)
                    {
                        // The ids go back out in the same UserIds/ServiceIds shape they arrived
                        // in, null entries included.
                        string getUsersServices = JsonConvert.SerializeObject(offlineUsersAndServicesIds);
                        object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/OfflineTablesBatch1", getUsersServices, "application/json", PAMAPIToken);
                        if (OfflineResponse != null)
                        {
                            APIRequestEntity OfflineReq = new APIRequestEntity();
                            OfflineReq.Data = Convert.ToString(OfflineResponse);
                            OfflineReq.UserId = 0;
                            object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineTablesBatch1", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Identical to OfflineTablesBatch1, except that both the apiurl and offlineAPIURL calls
        /// use the Batch2 endpoint.
        /// </summary>
        public static void OfflineTablesBatch2(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineTablesBatch2 called.");
            try
            {
                OfflineUsersAndServicesIds offlineUsersAndServicesIds = new OfflineUsersAndServicesIds();
                object Offlineusers = APIHelper.PostRequest(offlineAPIURL + "api/MultiTabData/GetOfflineUsersAndServicesIds", " ", "application/json", offlineAPIToken);

                offlineUsersAndServicesIds = JsonConvert.DeserializeObject<OfflineUsersAndServicesIds>(Convert.ToString(Offlineusers));
                if (offlineUsersAndServicesIds != null)
                {
                    if (offlineUsersAndServicesIds.UserIds.Count > 0 && offlineUsersAndServicesIds.ServiceIds.Count > 0)
                    {
                        string getUsersServices = JsonConvert.SerializeObject(offlineUsersAndServicesIds);
                        object OfflineResponse = APIHelper.PostRequest(apiurl + "api/OfflineSync/OfflineTablesBatch2", getUsersServices, "application/json", PAMAPIToken);
                        if (OfflineResponse != null)
                        {
                            APIRequestEntity OfflineReq = new APIRequestEntity();
                            OfflineReq.Data = Convert.ToString(OfflineResponse);
                            OfflineReq.UserId = 0;
                            object serverResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineTablesBatch2", JsonConvert.SerializeObject(OfflineReq), "application/json", offlineAPIToken);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Runs toward apiurl: it fetches the offline user log, uploads it, and only after apiurl
        /// answers asks offlineAPIURL to delete the uploaded rows.
        /// </summary>
        public static void OfflineLogSync(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineLogSync called.");
            try
            {
                object offlineResponse = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineLogSync", " ", "application/json", offlineAPIToken);
                // The reply is compressed text. It is decompressed here only to count sso_user_log
                // rows, and a reply whose JSON lacks that list throws on Count into the catch.
                var offlineObj = JsonConvert.DeserializeObject<OfflineLogSync>(Common.Compress.DecompressString(Convert.ToString(offlineResponse)));
                if (offlineObj != null && offlineObj.sso_user_log.Count > 0)
                {
                    APIRequestEntity OfflineReq = new APIRequestEntity();
                    // Data carries the reply as received, still compressed, not the decompressed
                    // JSON.
                    OfflineReq.Data = Convert.ToString(offlineResponse);
                    string req = JsonConvert.SerializeObject(OfflineReq);
                    //request to PAM central server to insert user log session
                    object serverResp = APIHelper.PostRequest(apiurl + "api/OfflineSync/OfflineLogSync", JsonConvert.SerializeObject(OfflineReq), "application/json", PAMAPIToken);
                    if (serverResp != null)
                    {
                        // apiurl's reply text becomes SessionIdMapping, so the delete request
                        // carries both the original payload and that mapping; a null reply skips
                        // the delete and keeps the offline rows.
                        OfflineReq.SessionIdMapping = serverResp.ToString();
                        req = JsonConvert.SerializeObject(OfflineReq);
                        //delete user log session
                        object deleteresp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/DeleteOfflineLog", req, "application/json", offlineAPIToken);
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Reads a folder path from offlineAPIURL and walks that path on this machine's file
        /// system, so this process must be able to reach the path. For each .jpeg under each
        /// subfolder, it fetches the matching log record from offlineAPIURL, uploads it to apiurl,
        /// and deletes it on the offline side once apiurl answers true.
        /// </summary>
        public static void OfflineVideoLogSync(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineVideoLogSync called.");
            try
            {
                object ofResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/GetVideoLogPath", " ", "application/json", offlineAPIToken);
                // A null path reply makes ToString throw, and a missing folder makes
                // GetDirectories throw; either ends the run in the catch.
                string[] directoriesOfLiveStreamFile = System.IO.Directory.GetDirectories(ofResp.ToString());

                // if total LS session is zero
                if (directoriesOfLiveStreamFile.Length == 0)
                {
                    return;
                }

                // Only the subfolders of the returned path are searched, recursively; files lying
                // directly in that path are not visited.
                foreach (string directory in directoriesOfLiveStreamFile)
                {
                    //get image files stored in server
                    string[] possible_session_files = System.IO.Directory.GetFiles(directory,"*.jpeg", System.IO.SearchOption.AllDirectories);
                    
                    // for each imageFileSession do sync
                    foreach(var filepath in possible_session_files)
                    {
                        // Get image log and file subject log
                        object imageSessionLog = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineVideoLogSync?filepath=" + filepath, " ", "application/json", offlineAPIToken);
                        // When deserialization yields null, the file is skipped with no upload,
                        // delete or break.
                        ImageSessionLog imageRequest = JsonConvert.DeserializeObject<ImageSessionLog>(Convert.ToString(imageSessionLog));

                        // if ImageLog and file subject log received and not null sync its
                        if (imageRequest != null)
                        {
                            // set image name
                            imageRequest.ImageFileName = Convert.ToString(System.IO.Path.GetFileName(filepath));

                            // The record goes out with ImageFileName set to the bare name from
                            // filepath, for example "a.jpeg" from ".../s1/a.jpeg".
                            object isSynced = APIHelper.PostImageRequest(apiurl + "api/CaptureLogImage/WriteLogImages", imageRequest, "application/json", PAMAPIToken);
                            // The comparison with Boolean.TrueString is case-insensitive, so
                            // "True" and "true" both count as uploaded; a null reply throws on
                            // ToString into the catch.
                            if (isSynced.ToString().ToLower() == Boolean.TrueString.ToLower())
                            {
                                object IsImageLogDeleted = APIHelper.PostImageRequest(offlineAPIURL + "api/OfflineSync/DeleteOfflineVideoLog", imageRequest, "application/json", offlineAPIToken);
                                // When the offline delete does not confirm, break leaves this
                                // folder and moves to the next one; on success, continue takes the
                                // next file.
                                if (IsImageLogDeleted.ToString().ToLower() != Boolean.TrueString.ToLower())
                                {
                                    break;
                                }
                                continue;
                            }
                            
                            // Reached only when apiurl does not confirm the upload.
                            // offlineAPIURL's ApplySecurity is called for that file, and break
                            // leaves the rest of this folder for a later run.
                            APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/ApplySecurity?filepath=" + filepath, " ", "application/json", offlineAPIToken);
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Same folder walk as OfflineVideoLogSync, but over every file rather than only .jpeg,
        /// uploading each command record through PostTextRequest. Unlike the image walk, a failed
        /// upload neither calls ApplySecurity nor breaks: the file stays and the loop goes on to
        /// the next one.
        /// </summary>
        public static void OfflineTextLogSync(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("OfflineTextLogSync called.");
            try
            {
                object ofResp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/GetTextLogPath", " ", "application/json", offlineAPIToken);
                // As in the image walk, only subfolders of the returned path are searched, and a
                // null or missing path ends the run in the catch.
                string[] directoriesOfLiveStreamFile = System.IO.Directory.GetDirectories(ofResp.ToString());

                // if total LS session is zero
                if (directoriesOfLiveStreamFile.Length == 0)
                {
                    return;
                }

                foreach (string directory in directoriesOfLiveStreamFile)
                {
                    //get text log files stored in server
                    string[] possible_session_files = System.IO.Directory.GetFiles(directory, "*", System.IO.SearchOption.AllDirectories);

                    // for each text log file do sync
                    foreach (var filepath in possible_session_files)
                    {
                        // Get command log
                        object commandSessionLog = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/OfflineTextLogSync?filepath=" + filepath, " ", "application/json", offlineAPIToken);
                        CommandTextData commandTextData = JsonConvert.DeserializeObject<CommandTextData>(Convert.ToString(commandSessionLog));

                        // if command log received and not null sync it
                        if (commandTextData != null)
                        {
                            object isSynced = APIHelper.PostTextRequest(apiurl + "api/Command/WriteCommandDataToDatabase", commandTextData, "application/json", PAMAPIToken);
                            // Convert.ToString makes a null upload reply an empty string, which
                            // counts as not synced rather than throwing.
                            if (Convert.ToString(isSynced).ToLower() == Boolean.TrueString.ToLower())
                            {
                                object IsCommandLogDeleted = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/DeleteOfflineTextLog?filepath=" + filepath, " ", "application/json", offlineAPIToken);
                                // A delete that does not answer true breaks out of this folder,
                                // and its remaining files wait for a later run.
                                if (IsCommandLogDeleted.ToString().ToLower() != Boolean.TrueString.ToLower())
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Uploads each session activity row to apiurl through the query string, and deletes the
        /// row on offlineAPIURL once apiurl reports at least one row stored.
        /// </summary>
        public static void SessionActivityLogsSync(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("SessionActivityLogsSync called.");
            try
            {
                object offlineResponse = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/GetSessionActivityLogs", " ", "application/json", offlineAPIToken);
                // As in OfflineLogSync the reply is compressed; a reply without
                // session_activity_logs throws on Count into the catch.
                var offlineObj = JsonConvert.DeserializeObject<OfflineSessionActivityLogsSync>(Common.Compress.DecompressString(Convert.ToString(offlineResponse)));
                if (offlineObj != null && offlineObj.session_activity_logs.Count > 0)
                {
                    //in this table we have values
                    for (int indx = 0; indx < offlineObj.session_activity_logs.Count; indx++)
                    {
                        // A null session_ended or image_captured_count prints as an empty string,
                        // so the query then reads, say, "&session_ended=&imagecaptured=4".
                        // session_id is a non-nullable long and always prints a number.
                        session_activity_logs ssh_logs = offlineObj.session_activity_logs[indx];
                        // activity_json is URL-encoded into the query string, so it arrives as
                        // written; miveniaConfig is always sent as the literal "null". The reply
                        // is the count of rows stored.
                        object serverResp = APIHelper.SendActivityLogs(apiurl + "api/servicedetails/updateSessionActivityLogs?" + "sessionId=" + ssh_logs.session_id.ToString() + "&miveniaConfig=null" + "&activityJson=" + HttpUtility.UrlEncode(ssh_logs.activity_json) + "&session_ended=" + ssh_logs.session_ended.ToString() + "&imagecaptured=" + ssh_logs.image_captured_count.ToString(), null, "application/json", PAMAPIToken);//hitting the central server api to write session activity Data
                        // Convert.ToInt64 turns a null reply into 0, so the row is kept. A reply
                        // of "2" passes and triggers the delete, while non-numeric text throws and
                        // ends the run in the catch.
                        if (Convert.ToInt64(serverResp) > 0)
                        {
                            //deleting SSH session activity log
                            object serverDeleteResponsePath = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/DeleteSessionActivityLogs?sessionId=" + ssh_logs.session_id.ToString(), " ", "application/json", offlineAPIToken);
                            // A delete that does not answer true stops the whole loop, leaving
                            // that row and every later row for the next run.
                            if (serverDeleteResponsePath.ToString().ToLower() != Boolean.TrueString.ToLower())
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        //OFFLINE SSH LOG SYNC
        public static void OfflineSSHLogSync(string apiurl, string offlineAPIURL, string PAMAPIToken, string offlineAPIToken)
        {
            // Reads the offline command log rows from offlineAPIURL as a plain JSON list, not
            // compressed like the user and activity logs, and posts each row to apiurl as a form
            // body.
            Common.ExceptionLogging.ProcessLog("offlineSSHLogSync called.");
            try
            {
                object offlineResponse = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/offlineSSHLogSync", " ", "application/json", offlineAPIToken);
                var offlineObj = JsonConvert.DeserializeObject<List<offline_ssh_logs>>(Convert.ToString(offlineResponse));
                if (offlineObj != null)
                {
                    // Only the rows whose upload was answered true are deleted; the others stay
                    // for the next run, and an empty list never reaches the delete call.
                    object serverResp = false;
                    List<offline_ssh_logs> uploaded = new List<offline_ssh_logs>();
                    foreach (var item in offlineObj)
                    {
                        CommandsessionLog obj = new CommandsessionLog();
                        obj.pAuthKey = item.pAuthKey;
                        obj.pCommandResponse = item.pCommandResponse;
                        obj.pCommandTyped = item.pCommandTyped;
                        // pSessionID is nullable; Convert.ToInt64 on a null value gives 0, so such
                        // a row is sent with pSessionID=0.
                        obj.pSessionID = Convert.ToInt64(item.pSessionID);
                        obj.pUserLastLoggedIn = item.dba_last_logged_in;
                        obj.pUserLastLoggedOut = item.dba_last_logged_out;
                        // Fields are renamed on the way: dba_last_logged_in and
                        // dba_last_logged_out go to the login and logout parameters, and
                        // dba_timestamped_on is sent as pUserRegion.
                        obj.pUserRegion = item.dba_timestamped_on;
                        // Each string is URL-encoded for the form body, so characters such as & or
                        // = in a command cannot split a field; pSessionID is a number and goes in
                        // unencoded.
                        serverResp = APIHelper.PostRequest(apiurl + "api/Logs/CommandSessionLog", "pAuthKey=" + HttpUtility.UrlEncode(obj.pAuthKey) + "&pCommandTyped=" + HttpUtility.UrlEncode(obj.pCommandTyped) + "&pCommandResponse=" + HttpUtility.UrlEncode(obj.pCommandResponse) + "&pSessionID=" + obj.pSessionID + "&pUserLastLoggedIn=" + HttpUtility.UrlEncode(obj.pUserLastLoggedIn) + "&pUserLastLoggedOut=" + HttpUtility.UrlEncode(obj.pUserLastLoggedOut) + "&pUserRegion=" + HttpUtility.UrlEncode(obj.pUserRegion), "application/x-www-form-urlencoded", PAMAPIToken);//hitting the central server api to write command session text data to command.txt file
                        // The reply is compared lower-cased, so "True" and "true" both mark the
                        // row as uploaded; a null reply becomes an empty string and the row is
                        // left out.
                        if (Convert.ToString(serverResp).ToLower() == "true")
                        {
                            uploaded.Add(item);
                        }
                    }
                    if (uploaded.Count > 0)
                    {
                        APIRequestEntity OfflineReq = new APIRequestEntity();
                        // Data is the JSON list of the accepted rows themselves, including each
                        // id, rather than the server's reply.
                        OfflineReq.Data = JsonConvert.SerializeObject(uploaded);
                        string req = JsonConvert.SerializeObject(OfflineReq);

                        object deleteresp = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/DeleteOfflineSSHLog", req, "application/json", offlineAPIToken);
                    }
                }
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
        /// <summary>
        /// Sends one empty-bodied POST to offlineAPIURL's DeleteSessionIdMapping and discards the
        /// reply.
        /// </summary>
        public static void DeleteSessionIdMapping(string apiurl,string offlineAPIURL,string PAMAPIToken,string offlineAPIToken)
        {
            Common.ExceptionLogging.ProcessLog("DeleteSessionIdMapping called.");
            try
            {
                object offlineResponse = APIHelper.PostRequest(offlineAPIURL + "api/OfflineSync/DeleteSessionIdMapping", " ", "application/json", offlineAPIToken);
            }
            catch (Exception Ex)
            {
                Common.ExceptionLogging.SendErrorToText(Ex);
            }
        }
    }
    /// <summary>
    /// Shape of the offlineAPIURL id reply. It is re-serialized unchanged as the body of the apiurl
    /// batch request, and its entries are nullable, so null ids survive the round trip.
    /// </summary>
    public class OfflineUsersAndServicesIds
    {
        public List<long?> UserIds { get; set; }
        public List<long?> ServiceIds { get; set; }
    }
    /// <summary>
    /// Only the length of sso_user_log is read, to decide whether to upload. The forwarded Data is
    /// the raw reply, so row fields beyond sul_user_id are ignored here.
    /// </summary>
    public class OfflineLogSync
    {
        public List<sso_user_log> sso_user_log { get; set; }
    }
    public class OfflineSessionActivityLogsSync
    {
        public List<session_activity_logs> session_activity_logs { get; set; }
    }
    /// <summary>
    /// The snake-case property names match the JSON keys of the offline reply; session_ended and
    /// image_captured_count are nullable and may arrive as null.
    /// </summary>
    public class session_activity_logs
    {
        public long session_id { get; set; }
        public string arcos_config { get; set; }
        public string activity_json { get; set; }
        public long? session_ended { get; set; }
        public long? image_captured_count { get; set; }
    }

    public class sso_user_log
    {
        public long sul_user_id { get; set; }
    }

    /// <summary>
    /// Defaults fill anything the offline reply omits: LogDateTime falls back to the time of
    /// deserialization, and ParameterEncryption and IsCommandLogData to true. The sync sets
    /// ImageFileName from the file path before upload.
    /// </summary>
    public class ImageSessionLog
    {
        public string SessionID = "";
        public string CommandTyped = "";
        public string CommandResponse = "";
        public bool IsCommandLogData = true;
        public string LogNo = "";
        public DateTime LogDateTime = DateTime.Now;
        public byte[] ImageLog;
        public bool IsCustomLogDateTime;
        public bool IsSSM;
        public bool ParameterEncryption = true;
        public bool ImageCompressionEnable;
        public long Epcho;
        public double DateTimeInMillisecond { get; set; }
        public string ImageFileName = "";
    }
    public class GenericResponse<T>
    {
        public bool Success;
        public string ErrorCode;
        public string ErrorMessage;
        public string Message;
        public T Result;
        public string Program = "SELLERIX PAM API";
        public string Version = "1.0";
        /// <summary>
        /// The pattern uses a 12-hour hh with no AM/PM marker, so 14:05:00 prints as 02:05:00; the
        /// three-letter yyy still prints a four-digit year in full.
        /// </summary>
        public string DateTime = System.DateTime.Now.ToString("dd/MMM/yyy hh:mm:ss");
    }
    /// <summary>
    /// One offline command log row. Its id is not sent to apiurl, but it stays in the rows listed
    /// for deletion.
    /// </summary>
    public class offline_ssh_logs
    {
        public long id { get; set; }
        public string pAuthKey { get; set; }
        public string pCommandTyped { get; set; }
        public string pCommandResponse { get; set; }
        public long? pSessionID { get; set; }
        public string dba_last_logged_in { get; set; }
        public string dba_last_logged_out { get; set; }
        public string dba_timestamped_on { get; set; }
    }
    /// <summary>
    /// Built per row only to stage the values for the form body; pSessionID is non-nullable here,
    /// unlike in offline_ssh_logs.
    /// </summary>
    public class CommandsessionLog
    {
        public string pAuthKey { get; set; }
        public string pCommandTyped { get; set; }
        public string pCommandResponse { get; set; }
        public long pSessionID { get; set; }
        public string pUserLastLoggedIn { get; set; }
        public string pUserLastLoggedOut { get; set; }
        public string pUserRegion { get; set; }
    }
    /// <summary>
    /// Deserialized from offlineAPIURL's reply for each file and passed whole to PostTextRequest
    /// for upload.
    /// </summary>
    public class CommandTextData
    {
        public int SessionId { get; set; }
        public long SequenceId { get; set; }
        public string CommandTyped { get; set; }
        public string CommandResponse { get; set; }
        public byte[] CommandResponseByte { get; set; }
        public string FileName { get; set; }
        public bool isFile { get; set; }
        public bool isFileEncrypted { get; set; }
        public DateTime? TimeStamp { get; set; }
    }
}
