/*
 * Exposes the service-details business layer as authenticated POST endpoints under
 * api/ServiceDetails, and each action is a thin wrapper around one ServiceDetailsBLL call. Each
 * action builds a response envelope, fills it from the BLL result and returns it, so callers read
 * success or failure of handled errors from the envelope rather than from the HTTP status.
 * Exceptions thrown inside each action's try block are caught, logged through the injected logger
 * and turned into a failure envelope whose error code is a number joined to a short suffix.
 * AuthenticateUser and GetServiceDetails build their envelopes through the RequestResponseStatus
 * helpers, while the other actions set RequestResponseNewApi<T> fields directly. The BLL instance
 * is the only state the actions share, and GetServiceParamConfig reuses GetServicesParamConfig as
 * a plain in-process method call.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using APP_BLL;
using APP_Entity;
using APP_Entity.CustomeModels;
using APP_Common;
using APP.Common;

namespace OfflineAPI.Controllers
{
    /// <summary>
    /// [controller] resolves to "ServiceDetails", so each action is reached at api/ServiceDetails/
    /// followed by its own Route value, for example POST api/ServiceDetails/GetServiceDetails.
    /// [Authorize] applies to every action here except GetAppSettings, which opts out with
    /// [AllowAnonymous]. Under [ApiController], simple parameters such as long and string are bound
    /// from the query string and complex ones such as User from the request body.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ServiceDetailsController : ControllerBase
    {
        /// <summary>
        /// Every catch block writes through this logger; some actions pass a text message plus
        /// ex.ToString(), others pass the exception object itself.
        /// </summary>
        private ILogger<ServiceDetailsController> _Logger;
        /// <summary>
        /// Built once in the constructor, so it lives as long as this controller instance; ASP.NET
        /// Core creates controllers per request by default, which gives each request its own BLL.
        /// </summary>
        private readonly ServiceDetailsBLL _serviceDetailsBLL;
        /// <summary>
        /// Only the logger comes from dependency injection; the BLL is created directly with new
        /// rather than resolved from the container.
        /// </summary>
        public ServiceDetailsController(ILogger<ServiceDetailsController> logger)
        {
            _Logger = logger;
            // Any failure inside the ServiceDetailsBLL constructor surfaces here, outside every
            // action's try block, so it is not turned into a failure envelope.
            _serviceDetailsBLL = new APP_BLL.ServiceDetailsBLL();
        }
        /// <summary>
        /// Takes a User from the request body and returns whatever string the BLL produces, wrapped
        /// as a JSON-formatted success envelope.
        /// </summary>
        [HttpPost]
        [Route("AuthenticateUser")]
        public RequestResponseApi AuthenticateUser(APP_Entity.User.User obj)
        {
            // Replaced on both paths below; this initial instance is only returned if neither
            // assignment runs.
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus objrequest = new RequestResponseStatus();
            try
            {
                
                // The BLL result is passed through unchanged as the envelope's result; no parsing
                // or checking of its content happens here.
                string sData = _serviceDetailsBLL.AuthenticateUser(obj);
                response = objrequest.ResponseSuccess(success: true, msg: "", result: sData, output_format: APIResponseType.json.ToString(), application_name: "Offline API", version: "1.0");

            }
            catch (Exception ex)

            {
                // The message has no placeholders, so ex.ToString() is handed to the logger as a
                // format argument rather than being part of the message text.
                _Logger.LogError("ServiceDetailsController AuthenticateUser..", ex.ToString());
                // ResponseFailed receives the exception itself together with the fixed text
                // "Operation Unsuccessful".
                response = objrequest.ResponseFailed(success: false, ex, msg: "Operation Unsuccessful", application_name: "Offline API", version: "1.0");
            }
            return response;
        }

        /// <summary>
        /// Same shape as AuthenticateUser, but the input is an APIInputEntity bound from the body
        /// and forwarded whole to the BLL.
        /// </summary>
        [HttpPost]
        [Route("GetServiceDetails")]
        public RequestResponseApi GetServiceDetails(APIInputEntity obj)
        {
            RequestResponseApi response = new RequestResponseApi();
            RequestResponseStatus objrequest = new RequestResponseStatus();
            try
            {
                // The BLL returns a string that becomes the envelope result as-is.
                string sData = _serviceDetailsBLL.GetServiceDetails(obj); 
                response = objrequest.ResponseSuccess(success: true, msg: "", result: sData, output_format: APIResponseType.json.ToString(), application_name: "Offline API", version: "1.0");

            }
            catch (Exception ex)
            {
                // The log text names the controller and action so failures from this endpoint can
                // be found by that prefix.
                _Logger.LogError("ServiceDetailsController GetServiceDetails..", ex.ToString());
                response = objrequest.ResponseFailed(success: false, ex, msg: "Operation Unsuccessful", application_name: "Offline API", version: "1.0");
            }
            return response;
        }
        /// <summary>
        /// Function to return the SSO Service OpenConnect
        /// </summary>
        /// <param name="serviceid"> Service ID (Numeric)</param>
        /// <param name="userid">User ID (Numeric)</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetSSOServiceOpenCon")]
        public RequestResponseNewApi<List<SSOServiceOpenConnect>> GetSSOServiceOpenCon(long serviceid, long userid)
        {

            // Unlike the two actions above, this and the later actions fill the envelope's fields
            // themselves instead of calling the RequestResponseStatus helpers.
            RequestResponseNewApi<List<SSOServiceOpenConnect>> response = new RequestResponseNewApi<List<SSOServiceOpenConnect>>();
            try
            {
                // Success and the code are set before the BLL call, so if that call throws, the
                // catch overwrites both with failure values; only a normal return leaves them as
                // set here.
                response.Success = true;
                // 203.ToString() + "-" + "SDC-GSDSI" yields "203-SDC-GSDSI", and this code is
                // carried even on success.
                response.ErrorCode = 203.ToString() + "-" + "SDC-GSDSI";
                response.Result = _serviceDetailsBLL.GetSSOServiceOpenCon(serviceid, userid);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                // An int added to a string is converted to text, so 903 + "-" + "SDC-GSDSI" gives
                // "903-SDC-GSDSI", the same form as the 203.ToString() version.
                response.ErrorCode = 903 + "-" + "SDC-GSDSI";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetSSOServiceOpenCon..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Gets the service param config.
        /// </summary>
        /// <param name="serviceid">The service identifier.</param>
        /// <param name="spmid">The spmid.</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServiceParamConfig")]
        public RequestResponseNewApi<string> GetServiceParamConfig(long serviceid, long spmid)
        {
            // Returns just the first configuration value as a string instead of the whole list
            // that GetServicesParamConfig returns.
            RequestResponseNewApi<string> RequestResponse = new RequestResponseNewApi<string>();
            try
            {
                // A direct method call on this controller, not an HTTP request, so it runs under
                // the current request with the same BLL instance.
                RequestResponseNewApi<List<ServicesParamConfig>> response = GetServicesParamConfig(serviceid, spmid);
                // An empty list gives the 204 failure; any exception while reading the result,
                // including from the inner call's envelope, ends in the catch with 903.
                if (response.Result.Count > 0)
                {
                    RequestResponse.Success = true;
                    // If several configuration rows come back, only the spc_value of the first one
                    // is returned; for example two rows give just row 0's value.
                    RequestResponse.Result = response.Result[0].spc_value;
                    return RequestResponse;
                }
                else
                {
                    RequestResponse.Success = false;
                    // 204 + "-" + "SDC-GSDSI" gives "204-SDC-GSDSI", the only place in this
                    // controller that uses 204.
                    RequestResponse.ErrorCode = 204 + "-" + "SDC-GSDSI";
                    RequestResponse.ErrorMessage = "System error has occurred";
                    return RequestResponse;
                }

            }
            catch (Exception ex)
            {
                // This log text names GetServicesParamConfig, so failures of this wrapper show
                // under the inner action's name.
                _Logger.LogError("ServiceDetailsController GetServicesParamConfig..", ex.ToString());
                RequestResponse.Success = false;
                RequestResponse.ErrorCode = 903 + "-" + "SDC-GSDSI";
                RequestResponse.ErrorMessage = "System error has occurred";
                return RequestResponse;
            }
        }

        /// <summary>
        /// Gets the services parameter configuration.
        /// </summary>
        /// <param name="serviceid">The serviceid.</param>
        /// <param name="spmid">The spmid.</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServicesParamConfig")]
        public RequestResponseNewApi<List<ServicesParamConfig>> GetServicesParamConfig(long serviceid, long spmid)
        {

            // Handles its own exceptions, so when GetServiceParamConfig calls it, a BLL failure
            // comes back as a 903 envelope rather than as a thrown exception.
            RequestResponseNewApi<List<ServicesParamConfig>> response = new RequestResponseNewApi<List<ServicesParamConfig>>();
            try
            {
                var list = _serviceDetailsBLL.GetServicesParamConfig(serviceid, spmid);
                // Success and the 203 code are in place before Result is assigned; a throw from
                // the BLL replaces them in the catch.
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GSDSI";
                // Result is filled from a second BLL call with the same serviceid and spmid.
                response.Result = _serviceDetailsBLL.GetServicesParamConfig(serviceid, spmid);
                return response;
            }
            catch (Exception ex)
            {
                _Logger.LogError("ServiceDetailsController GetServicesParamConfig..", ex.ToString());
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GSDSI";
                response.ErrorMessage = "System error has occurred";

                return response;
            }
        }

        /// <summary>
        /// Function to return the Parameter details
        /// </summary>
        /// <param name="serviceid">Service ID (Numeric)</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServiceParameters")]
        public RequestResponseNewApi<List<SsoServicesParam>> GetServiceParameters(long serviceid)
        {
            // The serviceid comes from the query string and is passed to the BLL without any check
            // for zero.
            RequestResponseNewApi<List<SsoServicesParam>> response = new RequestResponseNewApi<List<SsoServicesParam>>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GSDSI";
                // Whatever list the BLL returns is placed in Result unchanged, whether empty or
                // not.
                response.Result = _serviceDetailsBLL.GetServiceParameters(serviceid);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GSDSI";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetServiceParameters..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Function to return the Service Details By SessionID
        /// </summary>
        /// <param name="sessionId">Session ID (Numeric)</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServiceDetailsBySessionId")]
        public RequestResponseNewApi<ServiceDetailsBySessionId> GetServiceDetailsBySessionId(long sessionId)
        {
            // The session id is not checked here; a zero or unknown id goes straight to the BLL.
            RequestResponseNewApi<ServiceDetailsBySessionId> response = new RequestResponseNewApi<ServiceDetailsBySessionId>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GSDSI";
                // The BLL method carries a Bl suffix here, unlike the other calls in this
                // controller.
                response.Result = _serviceDetailsBLL.GetServiceDetailsBySessionIdBl(sessionId);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GSDSI";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetServiceDetailsBySessionId..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Gets when the service password was last changed.
        /// </summary>
        /// <param name="serviceId">The service identifier.</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServiceLastPwdChanged")]
        public RequestResponseNewApi<DateTime> GetServiceLastPwdChanged(int serviceId)
        {

            // Result is a DateTime, so a new envelope holds DateTime's default value until the BLL
            // result is assigned.
            RequestResponseNewApi<DateTime> response = new RequestResponseNewApi<DateTime>();

            try
            {

                // Zero is rejected as missing input with "103-SDC-GSLPC" and logged at debug
                // level, so the BLL is not called.
                if (serviceId == 0)
                {
                    response.Success = false;
                    response.ErrorCode = 103.ToString() + "-" + "SDC-GSLPC";
                    response.ErrorMessage = "Input parameter is null";
                    _Logger.LogDebug(response.ErrorCode + "-" + response.ErrorMessage);
                    return response;
                }
                // The envelope gets the BLL's date; success is then decided from the text form of
                // that value.
                response.Result = _serviceDetailsBLL.GetServiceLastPwdChanged(serviceId);
                // Convert.ToString formats the DateTime using the current culture, and success is
                // reported when that text is not empty.
                if (response != null && !string.IsNullOrEmpty(Convert.ToString(response.Result)))
                {
                    response.Success = true;
                    response.Message = "Records Found";
                    return response;
                }
                else
                {
                    response.Success = false;
                    response.Message = "No Record Found";
                    // Here 903 is joined straight to "SDC-GSLPC", giving "903SDC-GSLPC" with no
                    // separator, unlike the catch's "903-SDC-GSLPC".
                    response.ErrorCode = 903 + "SDC-GSLPC";
                    return response;
                }

            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GSLPC";
                response.ErrorMessage = "System error has occurred";
                // The exception object is passed as a logging argument after the fixed text "903-
                // SDC-GSLPC".
                _Logger.LogError(903 + "- SDC-GSLPC", ex);
                return response;
            }


        }


        /// <summary>
        /// Gets the service AWS roles.
        /// </summary>
        /// <param name="serviceId">The service identifier.</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServiceAWSRoles")]
        public virtual RequestResponseNewApi<List<IAMRoles>> GetServiceAWSRoles(int serviceId)
        {

            // virtual, like the three actions after it, so a subclass can override it while
            // keeping the route attributes.
            RequestResponseNewApi<List<IAMRoles>> response = new RequestResponseNewApi<List<IAMRoles>>();

            try
            {

                // Zero is treated as missing input and returns "103-IAMC-GSAR" before the model
                // state is checked.
                if (serviceId == 0)
                {
                    response.Success = false;
                    response.ErrorCode = 103.ToString() + "-" + "IAMC-GSAR";
                    response.ErrorMessage = "Input parameter is null";
                    _Logger.LogDebug(response.ErrorCode + "-" + response.ErrorMessage);
                    return response;
                }
                // Collects every model-binding error into one comma-separated string for the error
                // message.
                if (!ModelState.IsValid)
                {
                    string ModelStateError = String.Empty;

                    response.Success = false;
                    foreach (var modelState in ModelState.Values)
                    {
                        foreach (var error in modelState.Errors)
                        {
                            // Adds a separator only when text is already present; with errors "A"
                            // and "B", the first pass leaves "" and appends "A", the second makes
                            // "A, " and appends "B", giving "A, B".
                            ModelStateError = ModelStateError == "" ? "" : ModelStateError + ", ";
                            // An error's exception message is preferred over its error message;
                            // only one of the two is added per error.
                            if (error.Exception != null)
                            {
                                ModelStateError += Convert.ToString(error.Exception.Message);
                            }
                            else if (error.ErrorMessage != null)
                            {
                                ModelStateError += Convert.ToString(error.ErrorMessage);
                            }

                        }

                    }
                    // Parameter errors use 203 with the IAMC-GSAR suffix, so the code is
                    // "203-IAMC-GSAR".
                    response.ErrorCode = 203.ToString() + "-" + "IAMC-GSAR";
                    response.ErrorMessage = "Parameter error occurred-" + ModelStateError;
                    // The debug line combines the code with a separate SDC-GSAR tag, for example
                    // "203-IAMC-GSAR-SDC-GSAR-A, B".
                    _Logger.LogDebug(response.ErrorCode + "-" + "SDC-GSAR-" + ModelStateError);
                    return response;
                }
                response.Result = _serviceDetailsBLL.GetServiceAWSRoles(serviceId);
                // Only null counts as failure here; an empty list returned by the BLL is reported
                // as success.
                if (response.Result != null)
                {
                    response.Success = true;
                    _Logger.LogDebug(" Response : " + response.Result?.ToString());
                    return response;
                }
                else
                {
                    response.Success = false;
                    // A null result from the BLL gives "903-IAMC-GSAR" with its own message,
                    // separate from the exception path below.
                    response.ErrorCode = 903.ToString() + "-" + "IAMC-GSAR";
                    response.ErrorMessage = "Failed to get IAM Role detiails";
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903.ToString() + "-" + "IAMC-GSAR";
                response.ErrorMessage = "System error has occurred";
                // The exception path uses the same code string as the null-result path, so the
                // error message is what tells them apart.
                _Logger.LogError(903.ToString() + "-" + "IAMC-GSAR", ex);
                return response;
            }


        }


        /// <summary>
        /// Gets the service AWS roles details.
        /// </summary>
        /// <param name="roleID">The role identifier.</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetServiceAWSRolesDetails")]
        public virtual RequestResponseNewApi<IAMRolesDetails> GetServiceAWSRolesDetails(int roleID)
        {

            // Mirrors GetServiceAWSRoles, but takes a single role id and returns one details
            // object.
            RequestResponseNewApi<IAMRolesDetails> response = new RequestResponseNewApi<IAMRolesDetails>();

            try
            {
                // Zero and parameter errors reuse the IAMC-GSAR suffix of the roles list action,
                // while the null-result and exception paths use IAMC-GARD.
                if (roleID == 0)
                {
                    response.Success = false;
                    response.ErrorCode = 103.ToString() + "-" + "IAMC-GSAR";
                    response.ErrorMessage = "Input parameter is null";
                    _Logger.LogDebug(response.ErrorCode + "-" + response.ErrorMessage);
                    return response;
                }
                // Same error joining as GetServiceAWSRoles: errors are separated by ", " and an
                // exception message takes priority over an error message.
                if (!ModelState.IsValid)
                {
                    string ModelStateError = String.Empty;

                    response.Success = false;
                    foreach (var modelState in ModelState.Values)
                    {
                        foreach (var error in modelState.Errors)
                        {
                            ModelStateError = ModelStateError == "" ? "" : ModelStateError + ", ";
                            if (error.Exception != null)
                            {
                                ModelStateError += Convert.ToString(error.Exception.Message);
                            }
                            else if (error.ErrorMessage != null)
                            {
                                ModelStateError += Convert.ToString(error.ErrorMessage);
                            }

                        }

                    }
                    response.ErrorCode = 203.ToString() + "-" + "IAMC-GSAR";
                    response.ErrorMessage = "Parameter error occurred-" + ModelStateError;
                    _Logger.LogDebug(response.ErrorCode + "-" + "SDC-GSAR-" + ModelStateError);
                    return response;
                }
                // A null details object leads to failure, and any non-null object counts as
                // success.
                response.Result = _serviceDetailsBLL.GetServiceAWSRolesDetails(roleID);
                if (response.Result != null)
                {
                    response.Success = true;
                    _Logger.LogDebug(" Response : " + response.Result?.ToString());
                    return response;
                }
                else
                {
                    response.Success = false;
                    // 903.ToString() + "IAMC-GARD" gives "903IAMC-GARD" with no separator, unlike
                    // the catch's "903-IAMC-GARD".
                    response.ErrorCode = 903.ToString() + "IAMC-GARD";
                    response.ErrorMessage = "Failed to get IAM ROLE details";
                    return response;
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903.ToString() + "-" + "IAMC-GARD";
                response.ErrorMessage = "System error has occurred";
                // The log text here has a space after the hyphen, "903- IAMC-GARD", which matters
                // when searching logs.
                _Logger.LogError(903.ToString() + "- " + "IAMC-GARD", ex);
                return response;
            }


        }

        /// <summary>
        /// Gets the user Service details.
        /// </summary>
        /// <param name="SessionID">The session identifier.</param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetUsersServicesTimebased")]
        public virtual RequestResponseNewApi<UsersServicesTimebased> GetUsersServicesTimebased(long SessionID)
        {
            // Parameter validations
            RequestResponseNewApi<UsersServicesTimebased> response = new RequestResponseNewApi<UsersServicesTimebased>();
            try
            {
                // A session id of zero returns "103-SDC-GUST" without calling the BLL.
                if (SessionID == 0)
                {
                    response.Success = false;
                    response.ErrorCode = 103.ToString() + "-" + "SDC-GUST";
                    response.ErrorMessage = "Input parameter is null";
                    _Logger.LogDebug(response.ErrorCode + "-" + response.ErrorMessage);
                    return response;
                }
                // Unlike the IAM role actions, this branch does not gather the individual model
                // errors and does not assign Success, so Success keeps the envelope's initial
                // value.
                if (!ModelState.IsValid)
                {
                    response.ErrorCode = 203.ToString() + "-" + "SDC-GUST";
                    response.ErrorMessage = "Parameter error occurred";
                    _Logger.LogDebug(response.ErrorCode + "-" + "SDC-GUST-");
                    return response;
                }
                // Success is set before the BLL call; a throw from the BLL is turned into failure
                // by the catch.
                response.Success = true;
                response.Result = _serviceDetailsBLL.GetUsersServicesTimebased(SessionID);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                // Exceptions here report 902 with the SDC-ATU suffix, "902-SDC-ATU", not the 903
                // code that most other actions use.
                response.ErrorCode = 902.ToString() + "-" + "SDC-ATU";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError(902.ToString() + "-" + "SDC-ATU", ex);
                return response;
            }
        }

        /// <summary>
        /// Returns a LastPwdChanged object for a service id and uses the same SDC-GUST and SDC-ATU
        /// codes as GetUsersServicesTimebased.
        /// </summary>
        [HttpPost]
        [Route("GetServicesParamByServiceID")]
        public virtual RequestResponseNewApi<LastPwdChanged> GetServicesParamByServiceID(long ServiceID)
        {
            // Parameter validations
            RequestResponseNewApi<LastPwdChanged> response = new RequestResponseNewApi<LastPwdChanged>();
            try
            {
                // Zero is the only value rejected before the BLL call; negative ids pass through.
                if (ServiceID == 0)
                {
                    response.Success = false;
                    response.ErrorCode = 103.ToString() + "-" + "SDC-GUST";
                    response.ErrorMessage = "Input parameter is null";
                    _Logger.LogDebug(response.ErrorCode + "-" + response.ErrorMessage);
                    return response;
                }
                if (!ModelState.IsValid)
                {
                    response.ErrorCode = 203.ToString() + "-" + "SDC-GUST";
                    response.ErrorMessage = "Parameter error occurred";
                    _Logger.LogDebug(response.ErrorCode + "-" + "SDC-GUST-");
                    return response;
                }
                response.Success = true;
                // The BLL result is stored as-is, so a null result is still reported with Success
                // true.
                response.Result = _serviceDetailsBLL.GetServicesParamByServiceID(ServiceID);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 902.ToString() + "-" + "SDC-ATU";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError(902.ToString() + "-" + "SDC-ATU", ex);
                return response;
            }
        }

        /// <summary>
        /// All five values arrive as query-string strings and are forwarded to the BLL unchanged,
        /// with no parsing or null check here.
        /// </summary>
        [HttpPost]
        [Route("GetCriticalRestrictedCommands")]
        public RequestResponseNewApi<List<string>> GetCriticalRestrictedCommands(string userId, string serviceId, string serviceTypeId, string timeBasedAccessId, string commandType)
        {
            RequestResponseNewApi<List<string>> response = new RequestResponseNewApi<List<string>>();
            try
            {
                response.Success = true;
                // The suffix here is the full action name, so the success code reads
                // "203-SDC-GetCriticalRestrictedCommands".
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetCriticalRestrictedCommands";
                response.Result = _serviceDetailsBLL.GetCriticalRestrictedCommands(userId, serviceId, serviceTypeId, timeBasedAccessId, commandType);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetCriticalRestrictedCommands";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetCriticalRestrictedCommands..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Looks up commands by service type id alone, with none of the user or session inputs that
        /// the restricted variant takes.
        /// </summary>
        [HttpPost]
        [Route("GetCriticalCommands")]
        public RequestResponseNewApi<List<string>> GetCriticalCommands(long serviceTypeId)
        {
            RequestResponseNewApi<List<string>> response = new RequestResponseNewApi<List<string>>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetCriticalCommands";
                // The BLL list goes into Result unchanged, so an empty list is still reported as
                // success.
                response.Result = _serviceDetailsBLL.GetCriticalCommands(serviceTypeId);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetCriticalCommands";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetCriticalCommands..", ex.ToString());

                return response;
            }
        }
        /// <summary>
        /// Gets the Cache Table values
        /// </summary>
        /// <param name="CodeDescription"></param>
        /// <param name="CodeValue"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetFromTableValues")]
        public RequestResponseNewApi<List<string>> GetFromTableValues(string CodeDescription, string CodeValue)
        {
            // Both lookup values are passed through as given, so null or empty strings reach the
            // BLL unchanged.
            RequestResponseNewApi<List<string>> response = new RequestResponseNewApi<List<string>>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetFromTableValues";
                // Whatever list of strings the BLL produces for the code description and value
                // pair becomes the result.
                response.Result = _serviceDetailsBLL.GetFromTableValues(CodeDescription, CodeValue);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetFromTableValues";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetFromTableValues..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Get PAM App Key
        /// </summary>
        /// <param name="AppCode"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetAppSettings")]
        [AllowAnonymous]
        public RequestResponseNewApi<PamAppSettings> GetAppSettings(string AppCode)
        {
            // [AllowAnonymous] overrides the class-level [Authorize], so this action answers
            // callers that are not authenticated.
            RequestResponseNewApi<PamAppSettings> response = new RequestResponseNewApi<PamAppSettings>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetAppSettings";
                // The AppCode string is passed to the BLL unchanged; no check for null or empty
                // happens here.
                response.Result = _serviceDetailsBLL.GetAppSettings(AppCode);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetAppSettings";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetAppSettings..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// The parameter is named Serviceide, so callers must use that exact name in the query
        /// string for it to bind.
        /// </summary>
        [HttpPost]
        [Route("GetKeyGenerateStatus")]
        public RequestResponseNewApi<List<SshKeyVault>> GetKeyGenerateStatus(long Serviceide)
        {
            RequestResponseNewApi<List<SshKeyVault>> response = new RequestResponseNewApi<List<SshKeyVault>>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetKeyGenerateStatus";
                // The list of SshKeyVault records from the BLL is returned as-is.
                response.Result = _serviceDetailsBLL.GetKeyGenerateStatus(Serviceide);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetKeyGenerateStatus";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetKeyGenerateStatus..", ex.ToString());

                return response;
            }
        }


        /// <summary>
        /// The time zone id string is returned exactly as the BLL produces it for the session.
        /// </summary>
        [HttpPost]
        [Route("GetLocalTimeZoneId")]
        public RequestResponseNewApi<string> GetLocalTimeZoneId(long sessionId)
        {
            // No check on sessionId here; zero reaches the BLL like any other value.
            RequestResponseNewApi<string> response = new RequestResponseNewApi<string>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetLocalTimeZoneId";
                response.Result = _serviceDetailsBLL.GetLocalTimeZoneId(sessionId);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetLocalTimeZoneId";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetLocalTimeZoneId..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// All four inputs stay strings, including the flag and the UTC timer value; converting
        /// them is left to the BLL.
        /// </summary>
        [HttpPost]
        [Route("EndUserServiceSession")]
        public RequestResponseNewApi<string> EndUserServiceSession(string ServerConnectionLogID, string UpdateLogoutTimeFlag, string IPAddress, string TimerUpdateUTC)
        {
            RequestResponseNewApi<string> response = new RequestResponseNewApi<string>();
            try
            {
                response.Success = true;
                // The success code reuses the GetLocalTimeZoneId suffix, while the catch below
                // uses EndUserServiceSession, so success and failure codes carry different names.
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetLocalTimeZoneId";
                // The string that the BLL returns after ending the session becomes the result.
                response.Result = _serviceDetailsBLL.EndUserServiceSession(ServerConnectionLogID, UpdateLogoutTimeFlag, IPAddress, TimerUpdateUTC);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-EndUserServiceSession";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController EndUserServiceSession..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Returns the child-service field rows for a session; the SessionID is not checked here.
        /// </summary>
        [HttpPost]
        [Route("GetChildServiceFieldData")]
        public RequestResponseNewApi<List<sso_child_services_data>> GetChildServiceFieldData(long SessionID)
        {
            RequestResponseNewApi<List<sso_child_services_data>> response = new RequestResponseNewApi<List<sso_child_services_data>>();
            try
            {
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetChildServiceFieldData";
                response.Result = _serviceDetailsBLL.GetChildServiceFieldData(SessionID);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetChildServiceFieldData";
                response.ErrorMessage = "System error has occurred";
                // Log entries from this catch read "ServiceDetailsController
                // GetKeyGenerateStatus..", so logs for this action must be searched under that
                // text.
                _Logger.LogError("ServiceDetailsController GetKeyGenerateStatus..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Takes no input; the route names MIVENIA while the BLL method called below names ARCOS.
        /// </summary>
        [HttpPost]
        [Route("GetORSetActionTypeForSessionsOutsideMIVENIA")]
        public RequestResponseNewApi<List<sso_outside_arcos_accessaction>> GetORSetActionTypeForSessionsOutsideMIVENIA()
        {
            RequestResponseNewApi<List<sso_outside_arcos_accessaction>> response = new RequestResponseNewApi<List<sso_outside_arcos_accessaction>>();
            try
            {
                response.Success = true;
                // Both success and failure codes use the GetChildServiceFieldData suffix, and the
                // catch logs under GetKeyGenerateStatus.
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetChildServiceFieldData";
                // The list of sso_outside_arcos_accessaction rows from the BLL is returned
                // unchanged.
                response.Result = _serviceDetailsBLL.GetORSetActionTypeForSessionsOutsideARCOS();
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetChildServiceFieldData";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetKeyGenerateStatus..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// Pairs a remote session id string with a numeric session id; the integer the BLL returns
        /// becomes the result.
        /// </summary>
        [HttpPost]
        [Route("UpdateRemoteSessionID")]
        public RequestResponseNewApi<int> UpdateRemoteSessionID(string RemoteSessionID, long SessionID)
        {
            RequestResponseNewApi<int> response = new RequestResponseNewApi<int>();
            try
            {
                response.Success = true;
                // The codes here also carry the GetChildServiceFieldData suffix, so they alone do
                // not tell this action apart from the two before it.
                response.ErrorCode = 203.ToString() + "-" + "SDC-GetChildServiceFieldData";
                response.Result = _serviceDetailsBLL.UpdateRemoteSessionID(RemoteSessionID, SessionID);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-GetChildServiceFieldData";
                response.ErrorMessage = "System error has occurred";
                _Logger.LogError("ServiceDetailsController GetKeyGenerateStatus..", ex.ToString());

                return response;
            }
        }

        /// <summary>
        /// The route starts with a lower-case letter, unlike the other routes in this controller;
        /// route matching is case-insensitive by default, so callers can use either case.
        /// </summary>
        [HttpPost]
        [Route("updateSessionActivityLogs")]
        public RequestResponseNewApi<int> updateSessionActivityLogs(string sessionId, string miveniaConfig, string activityJson, string session_ended, string imagecaptured)
        {
            RequestResponseNewApi<int> response = new RequestResponseNewApi<int>();
            try
            {
                // All five values, including the activity JSON and the flags, are forwarded as
                // strings, and the BLL's integer result becomes Result.
                response.Success = true;
                response.ErrorCode = 203.ToString() + "-" + "SDC-updateSessionActivityLogs";
                response.Result = _serviceDetailsBLL.updateSessionActivityLogs(sessionId, miveniaConfig, activityJson, session_ended, imagecaptured);
                return response;
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.ErrorCode = 903 + "-" + "SDC-updateSessionActivityLogs";
                response.ErrorMessage = "System error has occurred";
                // Failures are logged under the action's own name, and the envelope carries
                // "903-SDC-updateSessionActivityLogs".
                _Logger.LogError("ServiceDetailsController updateSessionActivityLogs..", ex.ToString());

                return response;
            }
        }
    }
}
