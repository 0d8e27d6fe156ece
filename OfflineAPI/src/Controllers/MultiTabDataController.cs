/*
 * Forwards lookups of configuration, offline availability, domain, service and user-ID data to the
 * MultiTabDataBLL that the constructor creates. Each data action is an authenticated POST that
 * wraps the BLL result, either a string or an object, with RequestResponseStatus.ResponseSuccess
 * and the fixed tags Offline API and 1.0. On an exception it logs the action name and returns
 * ResponseFailed instead. Only the GET text reply is open without authentication.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using APP.Common;
using APP_BLL;
using APP_Common;
using APP_Entity;
using APP_Entity.User;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace OfflineAPI.Controllers
{
    /// <summary>
    /// The routes resolve under api/MultiTabData. [Authorize] covers every action except Get, which
    /// opts out with [AllowAnonymous].
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class MultiTabDataController : ControllerBase
    {
        private ILogger<MultiTabDataController> _logger;

        /// <summary>
        /// Created in the constructor, so each controller instance has its own MultiTabDataBLL.
        /// </summary>
        private readonly MultiTabDataBLL _multiTabDataBLL;

        public MultiTabDataController(ILogger<MultiTabDataController> logger)
        {
            _logger = logger;
            _multiTabDataBLL = new MultiTabDataBLL();
        }

        /// <summary>
        ///  Rely to the GET request.
        /// </summary>
        /// <returns>Reply message</returns>
        /// <remarks>
        /// Sample request:
        ///     
        ///     GET /api/MultiTabData
        ///     
        /// </remarks>
        /// <response code="200">Successful</response>
        [HttpGet]
        [AllowAnonymous]
        public string Get()
        {
            // A fixed text lets callers check that the service answers, without credentials and
            // without any BLL call.
            return "Offline API is working.";
        }

        /// <summary>
        /// APIInputEntity is a complex type, so [ApiController] binds it from the request body. Its
        /// contents go to the BLL with no checks here, and the returned string becomes the success
        /// payload.
        /// </summary>
        [HttpPost]
        [Route("GetConfigDetails")]
        public RequestResponseApi GetConfigDetails(APIInputEntity obj)
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                string arcosData = _multiTabDataBLL.GetConfigDetails(obj);
                res = statusData.ResponseSuccess(true, "", arcosData, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetConfigDetails..", ex.ToString());
                // ResponseFailed receives the exception itself along with the generic message;
                // what it copies from the exception is decided inside RequestResponseStatus.
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }

        /// <summary>
        /// Used to Check offline availability for a user
        /// </summary>
        /// <param name="user">User user</param>
        /// <returns>RequestResponseApi</returns>
        [HttpPost]
        [Route("CheckOfflineAvailability")]
        public RequestResponseApi CheckOfflineAvailability(User user)
        {
            // The BLL answers availability as a string rather than a bool, and that string is
            // passed through unchanged as the payload.
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                string IsOfflineAvailable = _multiTabDataBLL.CheckOfflineAvailability(user);
                res = statusData.ResponseSuccess(true, "", IsOfflineAvailable, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController CheckOfflineAvailability..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }

        /// <summary>
        /// Used to Get domains
        /// </summary>
        /// <returns>RequestResponseApi</returns>
        [HttpPost]
        [Route("GetDomains")]
        public RequestResponseApi GetDomains()
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                // Takes no input; the BLL returns the domain list already as a string.
                string domainList = _multiTabDataBLL.GetDomains();
                res = statusData.ResponseSuccess(true, "", domainList, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetDomains..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }


        [HttpPost]
        [Route("GetAssignedServiceList")]
        public RequestResponseApi GetAssignedServiceList(APIInputEntity obj)
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                // Takes the same body-bound APIInputEntity as GetConfigDetails. The BLL works out
                // the service list, and this action only wraps the string.
                string serviceListData = _multiTabDataBLL.GetAssignedServiceList(obj);
                res = statusData.ResponseSuccess(true, "", serviceListData, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetAssignedServiceList..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }


        [HttpPost]
        [Route("GetMasterChildServiceData")]
        public RequestResponseApi GetMasterChildServiceData(APIInputEntity obj)
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                // The master and child service data also arrive from the BLL as one string, and
                // the success payload carries it as is.
                string masterServiceData = _multiTabDataBLL.GetMasterChildServiceData(obj);
                res = statusData.ResponseSuccess(true, "", masterServiceData, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetMasterChildServiceData..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }

        /// <summary>
        /// Used to Get users and service type ids
        /// </summary>
        /// <returns>RequestResponseApi</returns>
        [HttpPost]
        [Route("GetUsersAndServiceTypeId")]
        public RequestResponseApi GetUsersAndServiceTypeId()
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                // Here the payload is a GetUsersAndServiceTypeId object rather than a string, so
                // its shape in the response follows that type's serialization.
                GetUsersAndServiceTypeId usersAndServiceTypeIds = _multiTabDataBLL.GetUsersAndServiceTypeId();
                res = statusData.ResponseSuccess(true, "", usersAndServiceTypeIds, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetUsersAndServiceTypeId..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }


        [HttpPost]
        [Route("GetOfflineUsersAndServicesIds")]
        public RequestResponseApi GetOfflineUsersAndServicesIds()
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                // The payload type comes from APP_DAL, so the data-layer object is serialized
                // directly into the response.
                APP_DAL.OfflineUsersAndServicesIds offlineUsersAndServicesIds = _multiTabDataBLL.GetOfflineUsersAndServicesIds();
                res = statusData.ResponseSuccess(true, "", offlineUsersAndServicesIds, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetOfflineUsersAndServicesIds..", ex.ToString());
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }


        [HttpPost]
        [Route("GetOfflineUsersServicesIds")]
        public RequestResponseApi GetOfflineUsersServicesIds(APIInputEntity obj)
        {
            RequestResponseApi res = new RequestResponseApi();
            var statusData = new RequestResponseStatus();
            try
            {
                // Takes the same APIInputEntity body as the other filtered actions and returns the
                // APP_DAL GetOfflineUsersServicesIds object built for it.
                APP_DAL.GetOfflineUsersServicesIds offlineUsersServicesIds = _multiTabDataBLL.GetOfflineUsersServicesIds(obj);
                res = statusData.ResponseSuccess(true, "", offlineUsersServicesIds, APIResponseType.Success.ToString(), "Offline API", "1.0");
            }

            catch (Exception ex)
            {
                _logger.LogError("MultiTabDataController GetOfflineUsersServicesIds..", ex.ToString());
                // Failure handling matches the other actions: log with the action name, then
                // return ResponseFailed with the generic message.
                res = statusData.ResponseFailed(false, ex, "Operation Unsuccessful", "Offline API", "1.0");
            }
            return res;
        }
    }
}
