/*
 * Exposes the offline sync operations as HTTP POST endpoints, each a thin wrapper that forwards
 * its input to one OfflineSyncBLL method and returns what that method produces. Most actions
 * follow one path: build a response, call the BLL, and wrap the returned data in a success
 * envelope tagged "Offline API" and "1.0". On any exception they log it and return a failure
 * envelope, so no exception propagates out of an action. The BLL instance created in the
 * constructor is the only state the actions share. The two log-sync actions that return
 * RequestResponseNewApi<T> fill that generic envelope directly, and on failure they return it
 * without an error entry.
 */
using APP_Common;
using APP_Entity;
using APP.Common;
using APP_BLL;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using APP_Entity.CustomeModels;

namespace OfflineAPI.Controllers
{
    /// <summary>
    /// The [controller] token resolves to the class name without its Controller suffix, so every
    /// action is reached at api/OfflineSync/ followed by its own route. The class-level [Authorize]
    /// applies to every action except where an action overrides it.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class OfflineSyncController : ControllerBase
    {
        /// <summary>
        /// Injected by the framework and used only inside the catch blocks.
        /// </summary>
        private ILogger<OfflineSyncController> _logger;
        /// <summary>
        /// Every action delegates to this instance; no action does data work of its own.
        /// </summary>
        private readonly OfflineSyncBLL _offlineSyncBLL;
        /// <summary>
        /// The BLL is created with new rather than resolved from dependency injection, so replacing
        /// or configuring it means changing this constructor rather than a service registration.
        /// </summary>
        public OfflineSyncController(ILogger<OfflineSyncController> logger)
        {
            _logger = logger;
            _offlineSyncBLL = new OfflineSyncBLL();
        }

        /// <summary>
        /// [AllowAnonymous] overrides the class-level [Authorize], making this the one action here
        /// that a caller can reach without being authenticated.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("SyncAPIUsers")]
        public RequestResponseApi SyncAPIUsers(APIInputEntity obj)
        {
            // These initial objects are replaced on both the success path and the failure path, so
            // the default instance is never returned as it stands.
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                // The BLL result is passed into the envelope untouched, so its shape is whatever
                // OfflineSyncBLL.SyncAPIUsers returns.
                var data = _offlineSyncBLL.SyncAPIUsers(obj);
                // The arguments are a success flag, an empty message, the payload, the status name
                // produced by the enum's ToString ("OK"), the service name and the version string.
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                // The catch-all means any failure inside the BLL, including database or IO errors,
                // ends here rather than in the framework's error handling.
                _logger.LogError("OfflineSyncController SyncAPIUsers..", ex.ToString());
                // The exception is handed to the failure envelope together with a fixed message
                // and is not rethrown, so the caller learns of the failure only from the returned
                // body.
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// Unlike SyncAPIUsers, this route keeps the class-level authorization. Its APIInputEntity
        /// is bound from the request body by the [ApiController] inference rules.
        /// </summary>
        [HttpPost]
        [Route("SyncUsers")]
        public RequestResponseApi SyncUsers(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.SyncUsers(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController SyncUsers..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// The three OfflineAllTableRecordsBatch routes differ only in which BLL method they call.
        /// Any division of records between the batches is decided inside the BLL, not here.
        /// </summary>
        [HttpPost]
        [Route("OfflineAllTableRecordsBatch1")]
        public RequestResponseApi OfflineAllTableRecordsBatch1(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineAllTableRecordsBatch1(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineAllTableRecordsBatch1..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// The second of the three record batches. It follows the same envelope and logging path as
        /// Batch1.
        /// </summary>
        [HttpPost]
        [Route("OfflineAllTableRecordsBatch2")]
        public RequestResponseApi OfflineAllTableRecordsBatch2(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineAllTableRecordsBatch2(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineAllTableRecordsBatch2..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// The third record batch. A failure here does not affect the outcome of Batch1 or Batch2,
        /// because each is a separate request with its own try block.
        /// </summary>
        [HttpPost]
        [Route("OfflineAllTableRecordsBatch3")]
        public RequestResponseApi OfflineAllTableRecordsBatch3(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineAllTableRecordsBatch3(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineAllTableRecordsBatch3..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// OfflineTablesBatch1 and OfflineTablesBatch2 are routed separately from the
        /// OfflineAllTableRecords batches and call different BLL methods.
        /// </summary>
        [HttpPost]
        [Route("OfflineTablesBatch1")]
        public RequestResponseApi OfflineTablesBatch1(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineTablesBatch1(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineTablesBatch1..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// The second tables batch. It uses the same success and failure envelope as the other
        /// batch routes.
        /// </summary>
        [HttpPost]
        [Route("OfflineTablesBatch2")]
        public RequestResponseApi OfflineTablesBatch2(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineTablesBatch2(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineTablesBatch2..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// This is the variant of the log sync that takes an APIInputEntity from the body;
        /// OfflineLogSync below takes no input at all.
        /// </summary>
        [HttpPost]
        [Route("OfflineLogSyncManual")]
        public RequestResponseApi OfflineLogSyncManual(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineLogSyncManual(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineLogSyncManual..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// With no parameters, a POST carrying an empty body is enough to trigger the BLL call.
        /// </summary>
        [HttpPost]
        [Route("OfflineLogSync")]
        public RequestResponseApi OfflineLogSync()
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.OfflineLogSync();
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineLogSync..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// The deletion criteria come entirely from the body entity and are interpreted by the BLL.
        /// </summary>
        [HttpPost]
        [Route("DeleteOfflineLog")]
        public RequestResponseApi DeleteOfflineLog(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.DeleteOfflineLog(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController DeleteOfflineLog..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// A simple string parameter on an [ApiController] action is bound from the query string,
        /// so filepath is sent as ?filepath=... rather than in the body.
        /// </summary>
        [HttpPost]
        [Route("OfflineVideoLogSync")]
        public RequestResponseNewApi<ImageSessionLog> OfflineVideoLogSync(string filepath)
        {
            // This generic envelope is filled field by field instead of through
            // RequestResponseStatus.
            RequestResponseNewApi<ImageSessionLog> response = new RequestResponseNewApi<ImageSessionLog>();

            try
            {
                response.Result = _offlineSyncBLL.OfflineVideoLogSync(filepath);
                // Success is set only after Result is assigned, so an exception thrown by the BLL
                // leaves both fields as they were when the response was constructed.
                response.Success = true;
            }
            catch (Exception ex)
            {
                // Unlike the other actions, no failure envelope or error message is built here.
                // The caller receives the untouched response, whose Success was never set to true.
                _logger.LogError("OfflineSyncController OfflineVideoLogSync..", ex.ToString());
            }
            return response;
        }

        /// <summary>
        /// Mirrors OfflineVideoLogSync, except that the result type is CommandTextData and filepath
        /// is again taken from the query string.
        /// </summary>
        [HttpPost]
        [Route("OfflineTextLogSync")]
        public RequestResponseNewApi<CommandTextData> OfflineTextLogSync(string filepath)
        {
            // The response starts empty, and its fields are populated only when the BLL call
            // returns without throwing.
            RequestResponseNewApi<CommandTextData> response = new RequestResponseNewApi<CommandTextData>();
      
            try
            {
                response.Result = _offlineSyncBLL.OfflineTextLogSync(filepath);
                // If the BLL throws, this line is skipped and Success remains at its initial
                // value.
                response.Success = true;
            }
            catch (Exception ex)
            {
                // Only the exception is logged; the response goes back without an error
                // description.
                _logger.LogError("OfflineSyncController OfflineTextLogSync..", ex.ToString());
            }
            return response;
        }

        /// <summary>
        /// Takes the same ImageSessionLog type that OfflineVideoLogSync returns as its Result,
        /// bound here from the request body.
        /// </summary>
        [HttpPost]
        [Route("DeleteOfflineVideoLog")]
        public RequestResponseApi DeleteOfflineVideoLog(ImageSessionLog arcossessionlog)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                // The whole entity is passed to the BLL, which decides which of its fields
                // identify the log to delete.
                var data = _offlineSyncBLL.DeleteOfflineVideoLog(arcossessionlog);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController DeleteOfflineVideoLog..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// filepath comes from the query string, as in OfflineTextLogSync.
        /// </summary>
        [HttpPost]
        [Route("DeleteOfflineTextLog")]
        public RequestResponseApi DeleteOfflineTextLog(string filepath)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.DeleteOfflineTextLog(filepath);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController DeleteOfflineVideoLog..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// Takes no input, so what it deletes is determined entirely inside the BLL.
        /// </summary>
        [HttpPost]
        [Route("DeleteSessionIdMapping")]
        public RequestResponseApi DeleteSessionIdMapping()
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.DeleteSessionIdMapping();
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController DeleteSessionIdMapping..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// Takes no input; the path it reports is produced by the BLL.
        /// </summary>
        [HttpPost]
        [Route("GetVideoLogPath")]
        public RequestResponseApi GetVideoLogPath()
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.GetVideoLogPath();
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController GetVideoLogPath..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }
        /// <summary>
        /// filepath is bound from the query string and passed to the BLL unchanged.
        /// </summary>
        [HttpPost]
        [Route("ApplySecurity")]
        public RequestResponseApi ApplySecurity(string filepath)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.ApplySecurity(filepath);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController GetVideoLogPath..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// sst_id is bound from the query string. A value that does not parse as a long makes the
        /// model state invalid, and [ApiController] then answers 400 before this body runs; an
        /// absent value binds as 0.
        /// </summary>
        [HttpPost]
        [Route("GetColor")]
        public RequestResponseApi GetColor(long sst_id)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.GetColor(sst_id);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController GetColor..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// sellerixSessionId is read from the query string and forwarded to the BLL as is.
        /// </summary>
        [HttpPost]
        [Route("UpdateSSOExeCheckBySessionId")]
        public RequestResponseApi UpdateSSOExeCheckBySessionId(string sellerixSessionId)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.UpdateSSOExeCheckBySessionId(sellerixSessionId);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController UpdateSSOExeCheckBySessionId..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }
        /// <summary>
        /// ASP.NET Core route matching ignores case, so this lower-case route is reached the same
        /// way as the others.
        /// </summary>
        [HttpPost]
        [Route("offlineSSHLogSync")]
        public RequestResponseApi offlineSSHLogSync()
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.offlineSSHLogSync();
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController OfflineLogSync..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// Takes its deletion input from the body as an APIInputEntity, like DeleteOfflineLog.
        /// </summary>
        [HttpPost]
        [Route("DeleteOfflineSSHLog")]
        public RequestResponseApi DeleteOfflineSSHLog(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.DeleteOfflineSSHLog(obj);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController DeleteOfflineLog..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// Takes no input and returns whatever text-log path the BLL produces.
        /// </summary>
        [HttpPost]
        [Route("GetTextLogPath")]
        public RequestResponseApi GetTextLogPath()
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.GetTextLogPath();
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController GetTextLogPath..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// Takes no input; filtering of the activity logs, if any, happens in the BLL.
        /// </summary>
        [HttpPost]
        [Route("GetSessionActivityLogs")]
        public RequestResponseApi GetSessionActivityLogs()
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.GetSessionActivityLogs();
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController GetSessionActivityLogs..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

        /// <summary>
        /// sessionId is bound from the query string and passed to the BLL unchanged.
        /// </summary>
        [HttpPost]
        [Route("DeleteSessionActivityLogs")]
        public RequestResponseApi DeleteSessionActivityLogs(string sessionId)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus ResponseInfo = new RequestResponseStatus();
            try
            {
                var data = _offlineSyncBLL.DeleteSessionActivityLogs(sessionId);
                response = ResponseInfo.ResponseSuccess(true, "", data, APIResponseType.OK.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _logger.LogError("OfflineSyncController DeleteSessionActivityLogs..", ex.ToString());
                response = ResponseInfo.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return response;
        }

    }
}
