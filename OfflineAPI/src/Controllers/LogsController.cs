/*
 * Serves session and command logs. Authenticated POST actions read service IDs, service logs and
 * stored SSH command logs through the LogsBLL built in the constructor. An anonymous form-posted
 * action writes one command-session record. Read actions wrap their results in RequestResponseApi
 * or RequestResponseNewApi, and every action catches exceptions and reports failure instead of
 * propagating them.
 */
using APP.Common;
using APP_BLL;
using APP_Common;
using APP_Entity.CustomeModels;
using APP_Entity.User;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace OfflineAPI.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class LogsController : ControllerBase
    {
        private ILogger<LogsController> _logger;

        /// <summary>
        /// Created in the constructor and shared by all actions of that controller instance.
        /// </summary>
        private readonly LogsBLL _logsBLL;

        public LogsController(ILogger<LogsController> logger)
        {
            _logger = logger;
            _logsBLL = new LogsBLL();
        }

        /// <summary>
        /// Under [ApiController], the simple sessionid parameter binds from the query string, not
        /// the body. The service string from the BLL is wrapped by
        /// RequestResponseStatus.ResponseSuccess with the fixed tags Offline API and 1.0.
        /// </summary>
        [HttpPost]
        [Route("GetServiceIDFromLog")]

        public RequestResponseApi GetServiceIDFromLog(long sessionid)
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                string Services = _logsBLL.GetServiceIDFromLog(sessionid);
                res = statusData.ResponseSuccess(true, "", Services, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("logsController GetServiceIDFromLog..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }

        /// <summary>
        /// Used to Get the service log of a session
        /// </summary>
        /// <param name="sessionid">long sessionid</param>
        /// <returns>RequestResponseNewApi<List<ServiceLog>></returns>
        [HttpPost]
        [Route("GetServiceLog")]
        public RequestResponseNewApi<List<ServiceLog>> GetServiceLog(long sessionid)
        {
            RequestResponseNewApi<List<ServiceLog>> res = new RequestResponseNewApi<List<ServiceLog>>();
            try
            {
                // Success and ErrorCode are set before the BLL call. If the call throws, the catch
                // overwrites both, so the success code survives only when the list was fetched.
                res.Success = true;
                res.ErrorCode = ((int)eLogMessageCodes.InsertSucessfully).ToString() + "-" + "SDC" + "-" + "GSDSI";
                res.Result = _logsBLL.GetServiceLog(sessionid);
                return res;
            }
            catch (Exception ex)
            {
                res.Success = false;
                res.ErrorCode = ((int)eLogMessageCodes.UnhandledException).ToString() + "-" + "SDC" + "-" + "GSDSI";
                res.ErrorMessage = "System error has occurred";
                _logger.LogError("ServiceDetailsController GetServiceParameters..", ex.ToString());
                return res;
            }
           
        }

        /// <summary>
        /// Anonymous, form-posted and XML-producing. Every value arrives as a string, the login,
        /// logout and region fields are optional and default to empty, and only the BLL's string
        /// result is returned.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("CommandSessionLog")]
        [FormatFilter]
        public string CommandSessionLog([FromForm] string pAuthKey, [FromForm] string pCommandTyped, [FromForm] string pCommandResponse, [FromForm] string pSessionID, [FromForm] string pUserLastLoggedIn= "", [FromForm] string pUserLastLoggedOut = "", [FromForm] string pUserRegion = "")
        {
            RequestResponseNewApi<string> res = new RequestResponseNewApi<string>();
            try
            {
                CommandsessionLog commandsessionlog = new CommandsessionLog();
                commandsessionlog.pAuthKey = pAuthKey;
                commandsessionlog.pCommandTyped = pCommandTyped;
                commandsessionlog.pCommandResponse = pCommandResponse;
                // Convert.ToInt64 maps a null session ID to 0 but throws on non-numeric text, and
                // the catch turns that into a 500 response.
                commandsessionlog.pSessionID = Convert.ToInt64(pSessionID);
                if (!string.IsNullOrEmpty(pUserLastLoggedIn))
                {
                    // The input must match the format exactly: dashes within the date, dots
                    // between hour, minute and second, and a literal .00 at the end, because 0 is
                    // not a format specifier. Any other shape throws FormatException and ends in
                    // the 500 path. Empty values skip parsing and leave the property unset.
                    commandsessionlog.pUserLastLoggedIn = DateTime.ParseExact(pUserLastLoggedIn, "yyyy-MM-dd HH.mm.ss.00", System.Globalization.CultureInfo.InvariantCulture);
                }
                if (!string.IsNullOrEmpty(pUserLastLoggedOut))
                {
                    commandsessionlog.pUserLastLoggedOut = DateTime.ParseExact(pUserLastLoggedOut, "yyyy-MM-dd HH.mm.ss.00", System.Globalization.CultureInfo.InvariantCulture);
                }
                commandsessionlog.pUserRegion = pUserRegion;
                res.Success = true;
                res.ErrorCode = ((int)eLogMessageCodes.InsertSucessfully).ToString() + "-" + "SDC" + "-" + "CSL";
                res.Result = _logsBLL.CommandSessionLog(commandsessionlog);
                return res.Result;
            }
            catch (Exception ex)
            {
                res.Success = false;
                res.ErrorCode = ((int)eLogMessageCodes.UnhandledException).ToString() + "-" + "SDC" + "-" + "CSL";
                res.ErrorMessage = "System error has occurred";
                _logger.LogError("LogsController CommandSessionLog..", ex.ToString());
                // Only this action sets HTTP 500 explicitly on failure. The body is Result, which
                // is still null because the BLL call never completed.
                Response.StatusCode = StatusCodes.Status500InternalServerError;
                return res.Result;
            }
        }

        /// <summary>
        /// Returns the offline_ssh_logs list exactly as the BLL supplies it, with no filter or
        /// paging here. Its ErrorCode reuses the CSL tag of CommandSessionLog.
        /// </summary>
        [HttpPost]
        [Route("GetCommandSessionLog")]
        public RequestResponseNewApi<List<APP_DAL.EFModels.offline_ssh_logs>> GetCommandSessionLog()
        {
            RequestResponseNewApi<List<APP_DAL.EFModels.offline_ssh_logs>> res = new RequestResponseNewApi<List<APP_DAL.EFModels.offline_ssh_logs>>();
            try
            {
                res.Success = true;
                res.ErrorCode = ((int)eLogMessageCodes.InsertSucessfully).ToString() + "-" + "SDC" + "-" + "CSL";
                res.Result = _logsBLL.GetCommandSessionLog();
                return res;
            }
            catch (Exception ex)
            {
                res.Success = false;
                res.ErrorCode = ((int)eLogMessageCodes.UnhandledException).ToString() + "-" + "SDC" + "-" + "CSL";
                res.ErrorMessage = "System error has occurred";
                _logger.LogError("LogsController GetCommandSessionLog..", ex.ToString());
                return res;
            }
        }

    }
}
