using APP_BLL;
using APP_Common;
using APP_Common.Logger;
using APP_Entity.CustomeModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OfflineAPI.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CommandController : Controller
    {

        private ILogger<CommandController> _logger;
        private readonly CommandBLL cmdBLL;
        public ARCOSLogManagerSettings ARCOSLMSetting;

        /// <summary>
        /// Constructro for  CommandController
        /// </summary>
        /// <param name="logger"></param>
        public CommandController(ILogger<CommandController> logger)
        {
            _logger = logger;
            cmdBLL = new CommandBLL();
        }

        [HttpPost]
        [Route("WriteCommandDataToDatabase")]
        public async Task<RequestResponseNewApi<bool>> WriteCommandDataToDatabase(CommandTextData CommandTextData)
        {
            var returnResponse = new RequestResponseNewApi<bool>();
            returnResponse.Success = false;

            string physicalpath = string.Empty;
            string filepath = "";
                ARCOSLMSetting = new ARCOSLogManagerSettings();
            if (filepath == "")
            {
                physicalpath = ARCOSLMSetting.BackupFolderPath;
            }
            else
            {
                physicalpath = filepath;
            }
            
            await Task.Run(() =>
            {
                try
                {
                    if (CommandTextData == null)
                    {
                        returnResponse.Success = false;
                        returnResponse.ErrorCode = 103 + "-CC-SCSL";
                        returnResponse.ErrorMessage = "Input parameter is null For SessionId:" + CommandTextData.SessionId.ToString();
                    }
                    else if (!ModelState.IsValid)
                    {
                        returnResponse.Success = false;
                        string messages = string.Empty;
                        List<string> allErrors = new List<string>();
                        foreach (var error in ModelState.Values)
                        {
                            foreach (var errObj in error.Errors)
                            {
                                if (errObj != null)
                                {
                                    if (errObj.Exception != null)
                                    {
                                        allErrors.Add(errObj.Exception.Message);
                                    }
                                    else if (errObj.ErrorMessage != null)
                                    {
                                        allErrors.Add(errObj.ErrorMessage);
                                    }
                                }
                            }
                        }
                        if (allErrors.Count > 0)
                        {
                            messages = string.Join(", ", allErrors);
                        }
                        returnResponse.ErrorCode = 201 + "-CC-SCSL";
                        returnResponse.ErrorMessage = "Validation error occurred - " + messages + " For SessionId:" + CommandTextData.SessionId.ToString();
                    }
                    else
                    {
                        bool writestatus = false;

                        string RemoteIP = "";
                        if (cmdBLL.IsSessionIDExist(CommandTextData.SessionId, out RemoteIP))
                        {

                            if (!CommandTextData.isFile)
                            {
                                writestatus = cmdBLL.SetCommandSessionTextToDB(new List<CommandTextData>() { CommandTextData });
                            }
                            else
                            {
                                physicalpath = physicalpath.TrimEnd('\\');

                                physicalpath = System.IO.Path.Combine(physicalpath, "CommandSessionLog");
                                if (!System.IO.Directory.Exists(physicalpath))
                                {
                                    System.IO.Directory.CreateDirectory(physicalpath);

                                }   
                                string directorypath = System.IO.Path.Combine(physicalpath, CommandTextData.SessionId.ToString());
                                 if (!System.IO.Directory.Exists(directorypath))
                                {
                                    System.IO.Directory.CreateDirectory(directorypath);
                                }

                                string targetFile = System.IO.Path.Combine(directorypath, CommandTextData.SessionId.ToString() + "_" + CommandTextData.SequenceId.ToString());

                                System.IO.File.WriteAllText(targetFile, CommandTextData.CommandResponse);
                                CommandTextData.CommandResponse = null;
                                CommandTextData.FileName = CommandTextData.SequenceId.ToString() + ".txt";
                                LogSecurity.SetFileSecurity(targetFile);
                               

                                writestatus = true;
                            }
                        }

                        if (writestatus)
                        {
                            returnResponse.Result = true;
                            returnResponse.Success = true;
                            returnResponse.Message = "Session command log Inserted Successfully";
                        }
                        else
                        {
                            returnResponse.Success = false;
                            returnResponse.ErrorMessage = "System error has occurred";
                            returnResponse.ErrorCode = 902 + "-CC-SCSL- Data was not inserted.";
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError("CommandController WriteCommandDataToDatabase..", (ex.Message).ToString());
                    returnResponse.Success = false;
                    returnResponse.ErrorMessage = "System error has occurred For SessionId:" + CommandTextData.SessionId.ToString();
                    returnResponse.ErrorCode = 902 + "-CC-SCSL";
                }
            });

            return returnResponse;
        }
    }
}
