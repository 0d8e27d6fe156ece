/*
 * Exposes one authorized POST endpoint that passes a connection-log ID and a logout flag to
 * RASynBLL.EndServiceLog and returns its list of strings in a RequestResponseNewApi envelope with
 * a code string. Any exception is logged and turned into a failure envelope with a fixed message.
 */
using APP_BLL;
using APP_Common;
using APP_Entity;
using APP.Common;
using APP_Entity.CustomeModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace OfflineAPI.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class RASynController : ControllerBase
    {
        private ILogger<RASynController> _logger;
        private readonly RASynBLL _rasynBLL;
        public RASynController(ILogger<RASynController> logger)
        {
            _logger = logger;
            _rasynBLL = new RASynBLL();
        }

        [HttpPost]
        [Route("UserServiceSessionUpdate")]
        public RequestResponseNewApi<List<string>> UserServiceSessionUpdate(string ServerConnectionLogID, string LogoutTimeFlag)
        {
            RequestResponseNewApi<List<string>> response = new RequestResponseNewApi<List<string>>();
            try
            {
                // The success flag and the code 203-RC-USSU are set before the BLL call. If that
                // call throws, the catch overwrites them, so these values are returned only when
                // the call succeeds.
                response.Success = true;
                response.ErrorCode = 203 + "-RC-USSU";
                response.Result = _rasynBLL.EndServiceLog(ServerConnectionLogID, LogoutTimeFlag);
                return response;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RASynController UserServiceSessionUpdate..");
                response.Success = false;
                response.ErrorCode = 903 + "-SDC-GSDSI";
                response.ErrorMessage = "System error has occurred";
            }
            return response;
        }
    }
}
