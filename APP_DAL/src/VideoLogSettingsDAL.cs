/*
 * Builds a VideoLogSetting for one service from flag strings supplied by the caller and from rows
 * of sso_table_values and sso_services_param_config. A flag string counts as on only when it
 * equals "1". Recording and SSM fields are filled only when the global "rdp_csr" row with value
 * "1" exists; otherwise only the image fields may be set. The service-type name from
 * getServiceTypeDescription feeds IsSSHORTelnetTypeService, which picks the recording rule that
 * applies.
 */
using APP_DAL.EFModels;
using APP_Common;
using APP_Entity.CustomeModels;
using log4net;
using System;
using System.Linq;

namespace APP_DAL
{
    public class VideoLogSettingsDAL
    {
        EncryptDecrypt encryptDecrypt;
        ILog Log = LogManager.GetLogger(typeof(VideoLogSettingsDAL));
        public VideoLogSetting GetVideoLogSettingsDAL(Int64 serviceTypeId, long serviceId, string IsVideoLogImageConfigEnabled, string IsRDPRecordCompression, string RDPImageWidthInDB, string RDPImageHeightInDB, string RDPRecordQuality, string IsSSHLogEnabled, string ARCOSWindowMinWidth, string ARCOSWindowMinHeight,string IsSsmEnabledStr)
        {
            
            VideoLogSetting vlog = new VideoLogSetting();
            try
            {
                using (DBContext dx = new DBContext())
                {
                    // Image size and quality strings are copied only when image configuration is
                    // enabled; otherwise they keep their defaults.
                    if (IsVideoLogImageConfigEnabled.Equals("1"))
                    {
                        vlog.IsRDPRecordCompression = isTrue(IsRDPRecordCompression);
                        vlog.RDPImageWidthInDB = RDPImageWidthInDB;
                        vlog.RDPImageHeightInDB = RDPImageHeightInDB;
                        vlog.RDPRecordQuality = RDPRecordQuality;
                    }
                    var tableV = dx.sso_table_values.FirstOrDefault(x => x.tbv_code.Equals("rdp_csr") && x.tbv_value.Equals("1"));

                    if (tableV != null)
                    {
                        // A global description of "1" turns recording on. When it is off, the
                        // per-service checks below are skipped and recording stays off.
                        bool isRDPCSRISEnabled = isTrue(tableV.tbv_description);
                        if (isRDPCSRISEnabled)
                        {
                            long[] appTypes = { 13, 4, 12, 8, 3 };
                            // SSH, Telnet and the listed type ids need IsSSHLogEnabled to be "1"
                            // before the per-service setting is read; without it, recording is
                            // off.
                            if ((IsSSHORTelnetTypeService(getServiceTypeDescription(serviceTypeId))) || appTypes.Contains(serviceTypeId))
                            {
                                if (IsSSHLogEnabled is "1")
                                {
                                    // Parameter 2 works inversely: a value of "1" turns recording
                                    // off, any other value turns it on, and a missing row keeps
                                    // the global setting on. Example: IsSSHLogEnabled "1" with
                                    // spc_value "0" gives true.
                                    var spcRecordIsEnable = dx.sso_services_param_config.FirstOrDefault(x => x.spc_sso_services_id == serviceId && x.spc_spm_id == 2);
                                    if (spcRecordIsEnable != null)
                                    {
                                        if (spcRecordIsEnable.spc_value == "1")
                                        {
                                            isRDPCSRISEnabled=false;
                                        }
                                        else
                                        {
                                            isRDPCSRISEnabled=true;
                                        }
                                    }
                                }
                                else
                                {
                                    isRDPCSRISEnabled=false;
                                }

                            }
                            else
                            {
                                // Other service types skip the IsSSHLogEnabled gate and apply
                                // parameter 2 directly.
                                var spcRecordIsEnable = dx.sso_services_param_config.FirstOrDefault(x => x.spc_sso_services_id == serviceId && x.spc_spm_id == 2);
                                if (spcRecordIsEnable != null)
                                {
                                    if (spcRecordIsEnable.spc_value == "1")
                                    {
                                        isRDPCSRISEnabled=false;
                                    }
                                    else
                                    {
                                        isRDPCSRISEnabled=true;
                                    }
                                }
                            }
                        }
                        bool SsmEnabled = false;
                        // Parameter 6 decides SSM when its row is present ("1" is on, anything
                        // else is off); only a missing row falls back to IsSsmEnabledStr.
                        var spcSSmEnable = dx.sso_services_param_config.FirstOrDefault(x => x.spc_sso_services_id == serviceId && x.spc_spm_id == 6);
                        if (spcSSmEnable != null)
                        {
                            if (spcSSmEnable.spc_value == "1")
                            {
                                SsmEnabled = true;
                            }
                            else
                            {
                                SsmEnabled = false;
                            }
                        }
                        else if (IsSsmEnabledStr == "1")
                        {
                            SsmEnabled = true;
                        }
                        else
                        {
                            SsmEnabled = false;
                        }
                        vlog.RDPRecordIsEnabled = isRDPCSRISEnabled;
                        vlog.IsSsmEnabled = SsmEnabled;
                        // The log interval comes from the description of the rdp_csr row whose
                        // value is "0", and that row must exist here.
                        var tbval = dx.sso_table_values.FirstOrDefault(x => x.tbv_code.Equals("rdp_csr") && x.tbv_value.Equals("0"));
                        vlog.RDPSessionLogInterval = tbval.tbv_description;
                        vlog.ARCOSWindowMinWidth = ARCOSWindowMinWidth;
                        vlog.ARCOSWindowMinHeight = ARCOSWindowMinHeight;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("VideoLogSettingsDAL  GetVideoLogSettingsDAL Called..", ex);
                throw;
            }
            // Reached after the context is disposed; when an exception occurs nothing is returned,
            // because the catch rethrows.
            return vlog;
            
        }
        /// <summary>
        /// An exact, case-sensitive match: only "1" is true, so "true" or " 1" is false.
        /// </summary>
        public static bool isTrue(string a)
        {
            if (a.Equals("1"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Enum.GetName returns null when no ServiceType member has this value.
        /// </summary>
        public static string getServiceTypeDescription(Int64 serviceTypeId)
        {
            return Enum.GetName(typeof(ServiceType), serviceTypeId);
        }
        /// <summary>
        /// A case-insensitive substring test: for example, "Telnet" lowercases to "telnet" and
        /// matches. A null name makes ToLowerInvariant throw, and the catch logs and rethrows it.
        /// </summary>
        public bool IsSSHORTelnetTypeService(string serviceType)
        {
            try
            {
                if (serviceType.ToLowerInvariant().IndexOf("ssh") >= 0)
                    return true;

                if (serviceType.ToLowerInvariant().IndexOf("telnet") >= 0)
                    return true;
            }
            catch (Exception ex)
            {
                Log.Error(902.ToString() + "-VLD-ISTTS-", ex);
                throw;
            }
            return false;
        }
    }
}
