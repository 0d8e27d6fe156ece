using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using APP_BLL;
using APP_Common;
using APP_Entity.CustomeModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;


namespace OfflineAPI.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ActivityLogsController : Controller
    {
        private ILogger<ActivityLogsController> _Logger;
        private readonly ActivityLogsBLL _ActivityLogsBLL;

        /// <summary>
        /// Constructor for ActivityLogs Controller
        /// </summary>
        /// <param name="logger"></param>
        public ActivityLogsController(ILogger<ActivityLogsController> logger)
        {
            _Logger = logger;
            _ActivityLogsBLL = new ActivityLogsBLL();
       
        }

        [HttpPost]
        [Route("InsertSSMLogs")]
        public async Task<RequestResponseNewApi<AccessControlResponse>> InsertSSMLogs(SsmData _SsmData)
        {
            var returnResponse = new RequestResponseNewApi<AccessControlResponse>();
            try
            {
                
                if (_SsmData != null)
                { 
                    foreach(var Ssmdt in _SsmData.logData)
                    {
 
                        if (Ssmdt.processImage == true)
                        {
                            Bitmap bm = null;

                            bm = new Bitmap(new MemoryStream(Ssmdt.Image));
                            if (Ssmdt.BoundingBoxData.Left != 0 && Ssmdt.BoundingBoxData.Top != 0 && Ssmdt.BoundingBoxData.Width != 0 && Ssmdt.BoundingBoxData.Height != 0)
                            {
                                Pen boundPacket = new Pen(Color.Red, 2);
                                Rectangle rectangle = new Rectangle(Ssmdt.BoundingBoxData.Left, Ssmdt.BoundingBoxData.Top, Ssmdt.BoundingBoxData.Width, Ssmdt.BoundingBoxData.Height);
                                using (Graphics k = Graphics.FromImage(bm))
                                {
                                    k.DrawRectangle(boundPacket, rectangle);
                                }
                            }
                            Bitmap cropImage = new Bitmap(Ssmdt.windowRect.Right - Ssmdt.windowRect.Left, Ssmdt.windowRect.Bottom - Ssmdt.windowRect.Top);
                            using (Graphics g = Graphics.FromImage(cropImage))
                            {
                                g.DrawImage(bm, new Rectangle(0, 0, Ssmdt.windowRect.Right - Ssmdt.windowRect.Left, Ssmdt.windowRect.Bottom - Ssmdt.windowRect.Top), new Rectangle(Ssmdt.windowRect.Left, Ssmdt.windowRect.Top, Ssmdt.windowRect.Right - Ssmdt.windowRect.Left, Ssmdt.windowRect.Bottom - Ssmdt.windowRect.Top), GraphicsUnit.Pixel);
                            }

                            var ms = new MemoryStream();
                            cropImage.Save(ms, ImageFormat.Jpeg);
                            Ssmdt.Image = ms.ToArray();
                        }

                        if (Ssmdt.ClickedObjectText != "")
                        {
                            AccessControlLogData _AccessControlLogData = new AccessControlLogData()
                            {
                                PsrMouseKeys = Ssmdt.ClickedObjectText,
                                PsrKeyboardKeys = "",
                                PsrApplication = Ssmdt.windowtitle,
                                PsrActivity_Details = Ssmdt.MouseLeftOrRight + "(" + Ssmdt.ClickedObjectText + ")",
                            };

                            DateTime dateTimeSSM = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                            dateTimeSSM = dateTimeSSM.AddSeconds(Ssmdt.DateTimeInMillisecond);
                            _AccessControlLogData.PsrActivity_Timestamp = dateTimeSSM.ToString("yyyy-MM-dd HH:mm:ss.FFF");
                            _AccessControlLogData.SessionId = _SsmData.SessionID;
                            _AccessControlLogData.ImageCounter = Ssmdt.ImageCount;
                            _AccessControlLogData.ImageX = Ssmdt.windowRect.Left;
                            _AccessControlLogData.ImageY = Ssmdt.windowRect.Top;
                            _AccessControlLogData.ImageWidth = Ssmdt.windowRect.Right - Ssmdt.windowRect.Left;
                            _AccessControlLogData.ImageHeight = Ssmdt.windowRect.Bottom - Ssmdt.windowRect.Top;
                            AccessControlLogData _AccessControls = _AccessControlLogData;
                            _AccessControls.FreeField2 = _AccessControls.ImageName;
                            AccessControlLogData _AccessControlLogData1 = _AccessControls;

                            long num = _AccessControls.ImageCounter;
                            _AccessControlLogData1.FreeField3 = num.ToString();


                            var controller = new ActivityLogsBLL();
                            AccessControlResponse sessionResponse = controller.PsrInsertLogs(_AccessControls)[0].res;
                            returnResponse.Result = sessionResponse;
                        }

                        bool writesucess = false;
                            var arcossessionlog = new ImageSessionLog()
                            {
                                SessionID = _SsmData.SessionID.ToString(),
                                ParameterEncryption = false,
                                CommandTyped = "SSM",
                                IsCommandLogData = false,
                                ImageLog = Ssmdt.Image,
                                LogNo = Ssmdt.ImageCount.ToString(),
                                IsSSM = true,
                                ImageFileName = Ssmdt.ImageFileName,
                                DateTimeInMillisecond = Ssmdt.DateTimeInMillisecond
                            };
                            var logImageBL = new LogImageBLL();
                            if (arcossessionlog.ImageLog != null && arcossessionlog.ImageLog.Length != 0 && !String.IsNullOrEmpty(arcossessionlog.SessionID))
                            {
                                writesucess = await logImageBL.CreateImageLog_BL(arcossessionlog);
                                returnResponse.Success = true;
                            }
                    }
                }
                else
                {

                    returnResponse = new RequestResponseNewApi<AccessControlResponse>();
                    returnResponse.Success = false;
                    returnResponse.ErrorCode = "";
                    returnResponse.ErrorMessage = "Object not fount";
                }

                return returnResponse;
            }
            catch (Exception ex)
            {
                returnResponse.Success = false;
                returnResponse.ErrorCode = 903 + "-SDC-GetChildServiceFieldData";
                returnResponse.ErrorMessage = "System error has occurred";
                _Logger.LogError("activityLogController GetKeyGenerateStatus..", ex.ToString());
                return returnResponse;
            }
        }

    }
}
