/*
 * Exposes authorized HTTP POST endpoints that each forward the posted APIInputEntity to the
 * matching method of a SaveAPIOutputBLL and wrap whatever it returns in a RequestResponseApi
 * envelope built by RequestResponseStatus. Every action follows the same path: call the BLL, build
 * a success envelope from its output, or, if anything throws, log the exception and build a
 * failure envelope instead. The exception is not rethrown, so a failed save still comes back as a
 * normal response body. The actions share only the logger and the BLL instance, and they need no
 * particular call order.
 */
using APP_BLL;
using APP_Common;
using APP_Entity;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace OfflineAPI.Controllers
{
    /// <summary>
    /// Each action resolves to api/SaveAPIOutput/ plus its own route, and [ApiController] binds the
    /// complex APIInputEntity parameter from the request body.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SaveAPIOutputController : ControllerBase
    {
        private ILogger<SaveAPIOutputController> _Logger;
        /// <summary>
        /// The constructor creates this object itself rather than receiving it from the container,
        /// so each controller instance owns its own BLL object.
        /// </summary>
        private readonly SaveAPIOutputBLL saveAPIOutputBLL;

        public SaveAPIOutputController(ILogger<SaveAPIOutputController> logger)
        {
            _Logger = logger;
            saveAPIOutputBLL = new SaveAPIOutputBLL();
        }

        /// <summary>
        /// Save ConfigDetails.
        /// </summary>
        [HttpPost]
        [Route("SaveConfigDetails")]
        public RequestResponseApi SaveConfigDetails(APIInputEntity obj)
        {
            // Initialized up front so there is always a value to return, although both the try and
            // catch branches replace it.
            RequestResponseApi Returnobj = new RequestResponseApi();
            RequestResponseStatus req_status = new RequestResponseStatus();
            try
            {
                var output = saveAPIOutputBLL.SaveConfigDetails(obj);
                // The success envelope carries a true flag, an empty message, the BLL output as
                // payload, the response-type name, and fixed service-name and version labels.
                Returnobj = req_status.ResponseSuccess(true, "", output, APP.Common.APIResponseType.A.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                // The text names the controller and action so a logged failure can be traced to
                // its endpoint.
                _Logger.LogError("SaveAPIOutputController SaveConfigDetails..", ex.ToString());
                // Any exception from the BLL ends here and becomes a failure envelope with a false
                // flag and a generic message, passing the exception object along.
                Returnobj = req_status.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }

            return Returnobj;
        }

        /// <summary>
        /// Save Domains.
        /// </summary>
        [HttpPost]
        [Route("SaveDomains")]
        public RequestResponseApi SaveDomains(APIInputEntity obj)
        {
            RequestResponseApi Returnobj = new RequestResponseApi();
            RequestResponseStatus req_status = new RequestResponseStatus();
            try
            {
                // Uses the same call, wrap and catch pattern as SaveConfigDetails; only the BLL
                // method differs.
                var output = saveAPIOutputBLL.SaveDomains(obj);
                Returnobj = req_status.ResponseSuccess(true, "", output, APP.Common.APIResponseType.A.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _Logger.LogError("SaveAPIOutputController SaveDomains..", ex.ToString());
                Returnobj = req_status.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }

            return Returnobj;
        }

        /// <summary>
        /// Save Assigned Service List.
        /// </summary>
        [HttpPost]
        [Route("SaveAssignedServiceList")]
        public RequestResponseApi SaveAssignedServiceList(APIInputEntity obj)
        {
            RequestResponseApi Returnobj = new RequestResponseApi();
            RequestResponseStatus req_status = new RequestResponseStatus();
            try
            {
                // The BLL result is passed into the envelope unchanged, whatever its type.
                var output = saveAPIOutputBLL.SaveAssignedServiceList(obj);
                Returnobj = req_status.ResponseSuccess(true, "", output, APP.Common.APIResponseType.A.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _Logger.LogError("SaveAPIOutputController SaveAssignedServiceList..", ex.ToString());
                Returnobj = req_status.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }

            return Returnobj;
        }

        /// <summary>
        /// Save ChildProcesses.
        /// </summary>
        [HttpPost]
        [Route("SaveChildProcesses")]
        public RequestResponseApi SaveChildProcesses(APIInputEntity obj)
        {
            RequestResponseApi Returnobj = new RequestResponseApi();
            RequestResponseStatus req_status = new RequestResponseStatus();
            try
            {
                // Same envelope arguments as the other actions, so clients can parse every
                // endpoint's response the same way.
                var output = saveAPIOutputBLL.SaveChildProcesses(obj);
                Returnobj = req_status.ResponseSuccess(true, "", output, APP.Common.APIResponseType.A.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _Logger.LogError("SaveAPIOutputController SaveChildProcesses..", ex.ToString());
                Returnobj = req_status.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }

            return Returnobj;
        }

        /// <summary>
        /// Save Get Service Details.
        /// </summary>
        [HttpPost]
        [Route("SaveGetServiceDetails")]
        public RequestResponseApi SaveGetServiceDetails(APIInputEntity obj)
        {
            RequestResponseApi Returnobj = new RequestResponseApi();
            RequestResponseStatus req_status = new RequestResponseStatus();
            try
            {
                // A change to the envelope labels or the failure message has to be repeated in all
                // five actions to keep their responses consistent.
                var output = saveAPIOutputBLL.SaveGetServiceDetails(obj);
                Returnobj = req_status.ResponseSuccess(true, "", output, APP.Common.APIResponseType.A.ToString(), "Offline API", "1.0");
            }
            catch (Exception ex)
            {
                _Logger.LogError("SaveAPIOutputController SaveGetServiceDetails..", ex.ToString());
                Returnobj = req_status.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }

            return Returnobj;
        }
    }
}
