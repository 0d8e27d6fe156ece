/*
 * Builds the video log settings for a service. It first reads nine configuration values one at a
 * time through ConfigurationBLL, then hands them, along with the service type id and the service
 * id, to VideoLogSettingsDAL. Each configuration read creates a new APIConfiguration and a new
 * ConfigurationBLL, so one settings request makes nine separate configuration lookups. The first
 * error is logged and rethrown.
 */
using System;

using APP_Entity.CustomeModels;
using log4net;
using APP_DAL;

namespace APP_BLL
{
    public class VideoLogSettingsBLL
    {

        VideoLogSettingsDAL _vlsDAL;
        ILog Log = LogManager.GetLogger(typeof(VideoLogSettingsDAL));
        public VideoLogSettingsBLL()
        {
            _vlsDAL = new VideoLogSettingsDAL();
        }
        public VideoLogSetting GetVideoLogSettingsBl(long serviceTypeId, long serviceId)
        {
            try
            {
                // Each read uses sub id 1 and returns the entry's default value as a string. No
                // value, fps and height included, is converted here.
                var isActiveVideoLog = GetVideoLogDetails(74, 1);//Video Log  IS ACTIVE
                var otherDriveSuport = GetVideoLogDetails(77, 1);//other Drive Suport
                var fps = GetVideoLogDetails(75, 1);//Frames Per second
                var height = GetVideoLogDetails(76, 1);//Height
                var supportVideoServiceType = GetVideoLogDetails(78, 1);//Service type Supporting
                var DriveLetter = GetVideoLogDetails(48, 1); // Drive Letter
                var MinimumLogRecordTime = GetVideoLogDetails(99, 1); // MinimumLogRecordTime
                var videologtransferurl = GetVideoLogDetails(100, 1); //Videolog FTP transfer url

                var videologcompressionrate = GetVideoLogDetails(238, 1); //Videolog compression rate

                // A new VideoLogSettingsDAL is created for this call instead of using _vlsDAL. The
                // eleven arguments are positional, so their order must match the DAL signature
                // exactly.
                return new VideoLogSettingsDAL().GetVideoLogSettingsDAL(serviceTypeId, serviceId, isActiveVideoLog, otherDriveSuport, fps, height, supportVideoServiceType, DriveLetter, MinimumLogRecordTime, videologtransferurl, videologcompressionrate);
            }
            catch (Exception ax)
            {
                Log.Error("VideoLogSettingsBLL GetVideoLogSettingsBl Called..", ax);
                throw ax;
            }
        }

        /// <summary>
        /// Reads one configuration entry by id and sub id and returns its default value. Exceptions
        /// are not caught here, so during GetVideoLogSettingsBl they reach that method's catch
        /// block.
        /// </summary>
        public string GetVideoLogDetails(int aps_id, int aps_id_subid)
        {
            APIConfiguration _ObjAPIConfiguration = new APIConfiguration();
            _ObjAPIConfiguration.ArcosConfigId = aps_id;
            _ObjAPIConfiguration.ArcosConfigSubId = aps_id_subid;
            ConfigurationBLL _ObjConfigurationBLL = new ConfigurationBLL();
            // The returned object replaces the request object, and only its default value is read.
            _ObjAPIConfiguration = _ObjConfigurationBLL.GetArcosConfig(_ObjAPIConfiguration);
            return _ObjAPIConfiguration.ArcosConfigDefaultValue;
        }
    }
}
