/*
 * Exposes ArcosConfiguration lookups over HTTP and forwards each request to the ConfigurationBLL
 * that the constructor creates. Authenticated actions return a RequestResponseNewApi envelope
 * whose Success, Message and error fields describe the outcome. The anonymous form-posted actions
 * build the same envelope internally but send back only its Result, with XML set as the output
 * type. Every action catches exceptions and turns them into a failure response instead of
 * propagating them.
 */
using System;
using System.Collections.Generic;
using APP_BLL;
using APP_Common;
using APP_Entity.CustomeModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace OfflineAPI.Controllers
{
    /// <summary>
    /// The route template resolves to api/Configuration. The class-level [Authorize] requires an
    /// authenticated caller for every action except those marked [AllowAnonymous], as the XML
    /// endpoints below are.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ConfigurationController : ControllerBase
    {
        #region variables
        /// <summary>
        /// Supplied through the constructor and used for error and debug logging in the catch and
        /// validation branches.
        /// </summary>
        private ILogger<ConfigurationController> _logger;
        /// <summary>
        /// Built in the constructor rather than injected, so replacing it means editing the
        /// constructor.
        /// </summary>
        private readonly ConfigurationBLL _configBLL;

        #endregion
        #region  GetArcosConfiguration

        /// <summary>
        /// ASP.NET Core activates a controller per request by default, so a new ConfigurationBLL is
        /// constructed for every call to any action here.
        /// </summary>
        public ConfigurationController(ILogger<ConfigurationController> logger)
        {
            _logger = logger;
            _configBLL = new ConfigurationBLL();
        }

        /// <summary>
        /// Used to Get ArcosSLS
        /// </summary>
        /// <returns>RequestResponseNewApi<List<ArcosConfigSLS>></returns>
        [HttpPost]
        [Route("GetArcosSLS")]
        public RequestResponseNewApi<List<ArcosConfigSLS>> GetArcosSLS()
        {
            RequestResponseNewApi<List<ArcosConfigSLS>> objResArcosSLS = new RequestResponseNewApi<List<ArcosConfigSLS>>();
            try
            {
                // Whatever the BLL returns, including null, becomes Result. A throw here jumps to
                // the catch and leaves Result unset.
                objResArcosSLS.Result = _configBLL.GetArcosSLS();
                if (objResArcosSLS != null)
                {
                    objResArcosSLS.Success = true;
                    objResArcosSLS.Message = "Record fetched successfully.";
                    return objResArcosSLS;
                }
                else
                {
                    objResArcosSLS.Success = true;
                    objResArcosSLS.Message = "NoRecordFound";
                    return objResArcosSLS; ;
                }
            }
            catch (System.Exception ex)
            {
                // On any exception the envelope reports failure and carries the exception's
                // message in ErrorMessage. Control then falls through to the return after the
                // catch.
                _logger.LogError("ConfigurationController GetArcosSLS..", ex.ToString());
                objResArcosSLS.Success = false;
                objResArcosSLS.Message = "Operation Unsuccessful";
                objResArcosSLS.ErrorMessage = ex.Message;
            }
            return objResArcosSLS;
        }


        /// <summary>
        /// Used to Get ArcosConfiguration
        /// </summary>
        /// <param name="objapiconfiguartion">APIConfiguration</param>
        /// <returns>RequestResponseNewApi<APIConfiguration></returns>
        [HttpPost]
        [Route("GetArcosConfiguration")]
        public RequestResponseNewApi<APIConfiguration> GetArcosConfiguration([FromBody] APIConfiguration objapiconfiguartion)
        {
            RequestResponseNewApi<APIConfiguration> objRes = new RequestResponseNewApi<APIConfiguration>();
            try
            {

                // Validation runs before any data access. A missing body is rejected first, then a
                // body whose ArcosConfigId is 0; each case returns Success false without calling
                // the BLL.
                if (objapiconfiguartion == null)
                {
                    objRes.Success = false;
                    // ErrorCode joins the enum's integer value with two fixed tags, giving
                    // <code>-APICon-GAC, while ErrorMessage holds only the bare integer. The
                    // zero-id branch below follows the same pattern with ComponentIdIsEmpty.
                    objRes.ErrorCode = ((int)eLogMessageCodes.InvalidInputParameter).ToString() + "-" + "APICon" + "-" + "GAC";
                    objRes.ErrorMessage = ((int)eLogMessageCodes.InvalidInputParameter).ToString();
                    _logger.LogDebug(objRes.ErrorCode + "-" + objRes.ErrorMessage);
                    return objRes;
                }
                else if (objapiconfiguartion != null && objapiconfiguartion.ArcosConfigId == 0)
                {
                    objRes.Success = false;
                    objRes.ErrorCode = ((int)eLogMessageCodes.ComponentIdIsEmpty).ToString() + "-" + "APICon" + "-" + "GAC";
                    objRes.ErrorMessage = ((int)eLogMessageCodes.ComponentIdIsEmpty).ToString();
                    _logger.LogDebug(objRes.ErrorCode + "-" + objRes.ErrorMessage);
                    return objRes;
                }

                // This action tests Result itself. A null Result still counts as Success true, but
                // Message becomes the NoRecordsFound code as a number string instead of the
                // fetched text, so callers must check Message as well as Success.
                objRes.Result = _configBLL.GetArcosConfig(objapiconfiguartion);
                if (objRes.Result != null)
                {
                    objRes.Success = true;
                    objRes.Message = "Record fetched successfully.";
                    return objRes;
                }
                else
                {
                    objRes.Success = true;
                    objRes.Message = ((int)eLogMessageCodes.NoRecordsFound).ToString();
                    return objRes;
                }
            }
            catch (System.Exception ex)
            {
                objRes.Success = false;
                // The unhandled-exception code leaves out the APICon tag used by the validation
                // codes, giving <code>-GAC.
                objRes.ErrorCode = ((int)eLogMessageCodes.UnhandledException).ToString() + "-" + "GAC";
                objRes.ErrorMessage = ((int)eLogMessageCodes.UnhandledException).ToString();
                _logger.LogError((int)eLogMessageCodes.UnhandledException + "- GAC", ex);
                return objRes;
            }
        }
        #endregion

        /// <summary>
        /// Used to Get ALL ArcosConfiguration
        /// </summary>
        /// <returns>RequestResponseNewApi<List<SSO_Arcos_Config>></returns>
        [HttpPost]
        [Route("GetArcosConfigurations")]
        public RequestResponseNewApi<List<SSO_Arcos_Config>> GetArcosConfigurations()
        {
            // Alias route: POST api/Configuration/GetArcosConfigurations and
            // api/Configuration/GetAllArcosConfigurations return the same response, because this
            // action only delegates.
            return GetAllArcosConfigurations();
        }

        /// <summary>
        /// Used to Get ArcosConfiguration
        /// </summary>
        /// <returns>RequestResponseNewApi<List<SSO_Arcos_Config>></returns>
        [HttpPost]
        [Route("GetAllArcosConfigurations")]
        public RequestResponseNewApi<List<SSO_Arcos_Config>> GetAllArcosConfigurations()
        {
            RequestResponseNewApi<List<SSO_Arcos_Config>> res = new RequestResponseNewApi<List<SSO_Arcos_Config>>();
            var statusData = new RequestResponseStatus();
            try
            {
                // The BLL's list is passed straight through, and the message set next does not
                // depend on its content.
                res.Result = _configBLL.GetArcosConfigs();
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res;
                }

            }
            catch (Exception ex)
            {
                // After a failure Result stays at its default of null, so the client sees Success
                // false with no list.
                _logger.LogError("ConfigurationController GetAllArcosConfigurations..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res;
        }


        /// <summary>
        /// Used to IsCommandRestricted
        /// </summary>
        /// <param name="parameter">string[] parameter</param>
        /// <returns>RequestResponseNewApi<List<string>></returns>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("IsCommandRestricted")]
        [FormatFilter]
        public List<string> IsCommandRestricted([FromForm] string[] parameter)
        {
            // [AllowAnonymous] overrides the class-level [Authorize], the string array binds from
            // form fields named parameter, and [Produces] sets XML as the output type. The
            // envelope only holds state inside the method: the action returns Result alone, so
            // Success and Message never leave the server.
            RequestResponseNewApi<List<string>> res = new RequestResponseNewApi<List<string>>();
            var statusData = new RequestResponseStatus();
            try
            {
                // Whatever array model binding produces reaches ConfigurationBLL unchanged, with
                // no count or content check here.
                res.Result = _configBLL.IsCommandRestricted(parameter);
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res.Result;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res.Result;
                }
            }
            catch (Exception ex)
            {
                // After a failure Result is still null, so the caller receives no list and cannot
                // see the recorded error message.
                _logger.LogError("ConfigurationController IsCommandRestricted..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res.Result;
        }


        /// <summary>
        /// Used to GetServerCriticalCommands
        /// </summary>
        /// <param name="parameter">string[] parameter</param>
        /// <returns>RequestResponseNewApi<List<string>></returns>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("GetServerCriticalCommands")]
        [FormatFilter]
        public List<string> GetServerCriticalCommands([FromForm] string[] parameter)
        {
            // Follows the same anonymous XML contract as IsCommandRestricted: the form array goes
            // to ConfigurationBLL.GetServerCriticalCommands, and only the resulting list is
            // returned.
            RequestResponseNewApi<List<string>> res = new RequestResponseNewApi<List<string>>();
            var statusData = new RequestResponseStatus();
            try
            {
                res.Result = _configBLL.GetServerCriticalCommands(parameter);
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res.Result;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res.Result;
                }
            }
            catch (Exception ex)
            {
                // A throwing BLL call leaves Result null, and the trailing return sends that null.
                _logger.LogError("ConfigurationController GetServerCriticalCommands..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res.Result;
        }


        /// <summary>
        /// Used to GetSSHKey
        /// </summary>
        /// <param name="parameter">string[] parameter</param>
        /// <returns>RequestResponseNewApi<SSHKey></returns>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("GetSSHKey")]
        public SSHKey GetSSHKey([FromForm] string[] parameter)
        {
            // Anonymous like the list actions, this posts the form array to the BLL and returns
            // the SSHKey object itself rather than the envelope. Unlike them, it carries no
            // [FormatFilter].
            RequestResponseNewApi<SSHKey> res = new RequestResponseNewApi<SSHKey>();
            var statusData = new RequestResponseStatus();
            try
            {
                res.Result = _configBLL.GetSSHKey(parameter);
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res.Result;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res.Result;
                }
            }
            catch (Exception ex)
            {
                // If the BLL throws, the method returns null instead of a key.
                _logger.LogError("ConfigurationController GetSSHKey..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res.Result;
        }


        /// <summary>
        /// Used to IsCommandRestrictedInTime
        /// </summary>
        /// <param name="parameter">string[] parameter</param>
        /// <returns>RequestResponseNewApi<bool></returns>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("IsCommandRestrictedInTime")]
        [FormatFilter]
        public bool IsCommandRestrictedInTime([FromForm] string[] parameter)
        {
            // A bool envelope holds the answer, and only Result is returned. Because bool defaults
            // to false, false would be sent only if the catch ran.
            RequestResponseNewApi<bool> res = new RequestResponseNewApi<bool>();
            var statusData = new RequestResponseStatus();
            try
            {
                res.Result = true;
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res.Result;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res.Result;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("ConfigurationController GetSSHKey..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res.Result;

        }


        /// <summary>
        /// Used to GetCriticalCommandsWithApproval
        /// </summary>
        /// <param name="parameter">string[] parameter</param>
        /// <returns>RequestResponseNewApi<List<CriticalCommands>></returns>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("GetCriticalCommandsWithApproval")]
        [FormatFilter]
        public List<CriticalCommands> GetCriticalCommandsWithApproval([FromForm] string[] parameter)
        {
            // Only the list inside the envelope is sent, with XML as the output type set by
            // [Produces].
            RequestResponseNewApi<List<CriticalCommands>> res = new RequestResponseNewApi<List<CriticalCommands>>();
            var statusData = new RequestResponseStatus();
            try
            {
                List<CriticalCommands> lstcc = new List<CriticalCommands>() { };
                res.Result = lstcc;
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res.Result;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res.Result;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("ConfigurationController GetServerCriticalCommands..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res.Result;
        }


        /// <summary>
        /// Used to CheckRequisitionStatus
        /// </summary>
        /// <param name="parameter">string[] parameter</param>
        /// <returns>RequestResponseNewApi<bool></returns>
        [HttpPost]
        [AllowAnonymous]
        [Produces("application/xml")]
        [Route("CheckRequisitionStatus")]
        [FormatFilter]
        public bool CheckRequisitionStatus([FromForm] string[] parameter)
        {
            // Uses the same bool pattern as IsCommandRestrictedInTime: the value placed in Result
            // is what the caller receives, and false could come only from the catch path.
            RequestResponseNewApi<bool> res = new RequestResponseNewApi<bool>();
            var statusData = new RequestResponseStatus();
            try
            {
                res.Result = true;
                if (res != null)
                {
                    res.Success = true;
                    res.Message = "Record fetched successfully.";
                    return res.Result;
                }
                else
                {
                    res.Success = true;
                    res.Message = "NoRecordFound";
                    return res.Result;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("ConfigurationController GetSSHKey..", ex.ToString());
                res.Success = false;
                res.Message = "Operation Unsuccessful";
                res.ErrorMessage = ex.Message;
            }
            return res.Result;
        }
    }
}
