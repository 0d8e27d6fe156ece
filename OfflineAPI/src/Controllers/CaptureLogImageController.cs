using APP_BLL;
using APP_Common;
using APP_Common.Logger;
using APP_Entity.CustomeModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace OfflineAPI.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CaptureLogImageController : Controller
    {

        private ILogger<CaptureLogImageController> _logger;
        /// <summary>
        /// call the imagelog business layer
        /// </summary>
        private readonly LogImageBLL logImageBL;

        public CaptureLogImageController(ILogger<CaptureLogImageController> logger)
        {
            _logger = logger;
            logImageBL = new LogImageBLL();
        }

        /// <summary>
        ///Writes the capture log image to physical location.
        /// </summary>
        /// <param name="arcossessionlog"></param>
        /// <param name="MIVENIAConMode"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("WriteLogImages")]
        public async Task<RequestResponseNewApi<bool>> WriteLogImages(ImageSessionLog arcossessionlog, string MIVENIAConMode = "")
        {
            var returnResponse = new RequestResponseNewApi<bool>();
            returnResponse.Success = false;
            try
            {
                if (arcossessionlog != null)
                {
                    if (arcossessionlog.ImageLog != null && arcossessionlog.ImageLog.Length != 0 && !string.IsNullOrEmpty(arcossessionlog.SessionID))
                    {
                        returnResponse.Result = await logImageBL.CreateImageLog_BL(arcossessionlog);
                        returnResponse.Success = true;
                    }
                }
                return returnResponse;
            }
            catch (Exception ex)
            {
                returnResponse.Success = false;
                return returnResponse;
            }
        }
    }
}
