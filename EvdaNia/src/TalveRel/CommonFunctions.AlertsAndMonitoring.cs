/*
 * Maps database rows into alert, message board, dual-factor IP range and SMS gateway entity
 * objects, and wraps stored procedure calls that read or write those settings, real-time session
 * monitoring state and critical service commands. Most database methods take a positional
 * SqlParameter array from objUSPSqlParameterMaster, put an action name in slot 0 and fill the
 * slots that action uses. They then run the procedure through
 * ARCOSDataAccess.SqlHelper.ExecuteDataset and return either the first table or its first cell as
 * an int. The *_EntityObject methods turn one DataRow into an entity and return null when any
 * column read or conversion fails. Fingerprint images are written and read with direct SQL against
 * sso_users_dualfactor_bfp, converting between Image and JPEG bytes, while several configuration
 * checks read aps_defaultvalue from GetARCOSConfig and fall back to a fixed value when no row
 * comes back.
 */
using EvdaNia;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace TalveRel
{
    public static partial class CommonFunctions
    {
        /// <summary>
        /// Creates Entity Object of AlertNotificationConfiguration
        /// </summary>
        /// <param name="pDataRow">DataRow containing Alert Notification Configuration</param>
        /// <returns>Object of AlertNotificationConfiguration</returns>
        public static AlertNotificationConfig GetAlertNotificationConfig_EntityObject(DataRow pDataRow)
        {
            // The object is created before the try so the catch can discard it; a missing column
            // or a failed conversion anywhere below sends control to the catch, and the caller
            // gets null rather than a partly filled object.
            AlertNotificationConfig objAlertNotificationConfig = new AlertNotificationConfig();
            try
            {
                objAlertNotificationConfig.Properties.ID = GetInt32Value(pDataRow["aca_id"].ToString());
                // AlertNotificationMaster is filled from aca_ columns and from anm_name and
                // anm_description, so the row must carry both sets of column names or the indexer
                // throws and null is returned.
                objAlertNotificationConfig.AlertNotificationMaster.ID = GetInt32Value(pDataRow["aca_anm_id_master"].ToString());
                // Mode is taken from aca_anm_id, while the master ID above comes from
                // aca_anm_id_master; the int is cast to AlertNotificationMode without a range
                // check, so an undefined number still becomes an enum value.
                objAlertNotificationConfig.AlertNotificationMaster.Mode = (AlertNotificationMode)GetInt32Value(pDataRow["aca_anm_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.Name = pDataRow["anm_name"].ToString();
                objAlertNotificationConfig.AlertNotificationMaster.Description = pDataRow["anm_description"].ToString();
                objAlertNotificationConfig.AlertNotificationMaster.ObjectType = GetInt32Value(pDataRow["aca_aot_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.OperationType = GetInt32Value(pDataRow["aca_aoo_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.ServiceType = GetInt32Value(pDataRow["aca_service_type_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.LOBProfile = GetInt32Value(pDataRow["aca_sls_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.UserGroup = GetInt32Value(pDataRow["aca_usr_group_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.ServiceGroup = GetInt32Value(pDataRow["aca_srv_group_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.Users = GetInt32Value(pDataRow["aca_ssu_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.Services = GetInt32Value(pDataRow["aca_service_id"].ToString());
                objAlertNotificationConfig.AlertNotificationMaster.Command = pDataRow["aca_command"].ToString();
                // AlertToID and AlertToEmail sit on the configuration object itself, not on its
                // master.
                objAlertNotificationConfig.AlertToID = GetInt32Value(pDataRow["aca_alertto_id"].ToString());
                objAlertNotificationConfig.AlertToEmail = pDataRow["aca_alertto_email"].ToString();
                objAlertNotificationConfig.Properties.IsActive = GetBooleanValue(pDataRow["aca_isactive"].ToString());
                objAlertNotificationConfig.Properties.CreatedBy = pDataRow["aca_created_by"].ToString();
                objAlertNotificationConfig.Properties.CreatedOn = ConvertToDateTime(pDataRow["aca_created_on"].ToString());
                objAlertNotificationConfig.FromTime = ConvertToDateTime(pDataRow["aca_fromtime"].ToString());
                objAlertNotificationConfig.Totime = ConvertToDateTime(pDataRow["aca_Totime"].ToString());
                // The send-to-group-admin flag goes on Properties here, whereas the master mapper
                // below stores it on the master object.
                objAlertNotificationConfig.Properties.IsSendToGroupAdmin = GetBooleanValue(pDataRow["aca_SendToGroupAdmin"].ToString());
                // Convert.ToString turns DBNull into an empty string, so a NULL or empty threshold
                // becomes 0. Any other text must parse as a long: "250" gives 250, while "abc"
                // throws FormatException and the whole method returns null.
                objAlertNotificationConfig.AlertNotificationMaster.ThresholdValue = string.IsNullOrEmpty(Convert.ToString(pDataRow["aca_Threshold"])) == true ? 0 : Convert.ToInt64(Convert.ToString(pDataRow["aca_Threshold"]));
                // Interval follows the same rule as the threshold: NULL or empty gives 0, and
                // non-numeric text makes the method return null.
                objAlertNotificationConfig.AlertNotificationMaster.Interval = string.IsNullOrEmpty(Convert.ToString(pDataRow["aca_Interval"])) == true ? 0 : Convert.ToInt64(Convert.ToString(pDataRow["aca_Interval"]));
                return objAlertNotificationConfig;
            }
            catch
            {
                // The exception is swallowed without logging, so callers must test the result for
                // null.
                objAlertNotificationConfig = null;
                return objAlertNotificationConfig;
            }
            finally
            {
                // The return value has already been taken when the finally runs, so clearing the
                // local here does not change what the caller receives.
                objAlertNotificationConfig = null;
            }
        }

        /// <summary>
        /// Create AlertNotificationMaster Object
        /// </summary>
        /// <param name="pDataRow"></param>
        /// <returns></returns>
        public static AlertNotificationMaster GetAlertNotificationMaster_EntityObject(DataRow pDataRow)
        {
            // Uses the same pattern as the configuration mapper, but reads only the anm_ columns
            // of a master row.
            AlertNotificationMaster objAlertNotificationMaster = new AlertNotificationMaster();
            try
            {
                objAlertNotificationMaster.ID = GetInt32Value(pDataRow["anm_id"].ToString());
                objAlertNotificationMaster.Name = pDataRow["anm_name"].ToString();
                objAlertNotificationMaster.Description = pDataRow["anm_description"].ToString();
                objAlertNotificationMaster.Mode = (AlertNotificationMode)GetInt32Value(pDataRow["anm_anm_id"].ToString());
                objAlertNotificationMaster.ObjectType = GetInt32Value(pDataRow["anm_aot_id"].ToString());
                objAlertNotificationMaster.OperationType = GetInt32Value(pDataRow["anm_aoo_id"].ToString());
                objAlertNotificationMaster.ServiceType = GetInt32Value(pDataRow["anm_service_type_id"].ToString());
                objAlertNotificationMaster.LOBProfile = GetInt32Value(pDataRow["anm_sls_id"].ToString());
                objAlertNotificationMaster.UserGroup = GetInt32Value(pDataRow["anm_usr_group_id"].ToString());
                objAlertNotificationMaster.ServiceGroup = GetInt32Value(pDataRow["anm_srv_group_id"].ToString());
                objAlertNotificationMaster.Users = GetInt32Value(pDataRow["anm_ssu_id"].ToString());
                objAlertNotificationMaster.Services = GetInt32Value(pDataRow["anm_service_id"].ToString());
                objAlertNotificationMaster.Command = pDataRow["anm_command"].ToString();
                // Unlike the other numeric fields, the time window uses Convert.ToInt32 directly,
                // so an empty or NULL anm_fromtime or anm_totime throws FormatException and the
                // method returns null.
                objAlertNotificationMaster.Fromtime = Convert.ToInt32(pDataRow["anm_fromtime"].ToString());
                objAlertNotificationMaster.Totime = Convert.ToInt32(pDataRow["anm_totime"].ToString());
                // Convert.ToBoolean on a string accepts only "True" or "False" in any letter case.
                // A bit column filled through ADO.NET arrives as a bool and prints as one of
                // those, but text such as "1" throws, and the method then returns null.
                objAlertNotificationMaster.IsSendToGroupAdmin = Convert.ToBoolean(Convert.ToString(pDataRow["anm_SendToGroupAdmin"]));
                objAlertNotificationMaster.ThresholdValue = string.IsNullOrEmpty(Convert.ToString(pDataRow["anm_Threshold"])) == true ? 0 : Convert.ToInt64(Convert.ToString(pDataRow["anm_Threshold"]));
                objAlertNotificationMaster.Interval = string.IsNullOrEmpty(Convert.ToString(pDataRow["anm_Interval"])) == true ? 0 : Convert.ToInt64(Convert.ToString(pDataRow["anm_Interval"]));
                return objAlertNotificationMaster;
            }
            catch
            {
                // Any failure gives null instead of a partly filled master.
                objAlertNotificationMaster = null;
                return objAlertNotificationMaster;
            }
            finally
            {
                objAlertNotificationMaster = null;
            }
        }

        /// <summary>
        /// Converts a byte array to System.Drawing.Bitmap
        /// </summary>
        /// <param name="ImageByte">Image bytes</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap ByteToBitmap(byte[] ImageByte)
        {
            // Create conversion object - Start
            System.ComponentModel.TypeConverter tc = TypeDescriptor.GetConverter(typeof(System.Drawing.Bitmap));
            // The converter registered for Bitmap builds an image from the byte array. Invalid
            // image data makes the conversion throw, and the cast throws InvalidCastException if
            // the converter yields an Image that is not a Bitmap.
            System.Drawing.Bitmap bmp = (Bitmap)tc.ConvertFrom(ImageByte); // pass the image byte to the BitmapConverter
            return bmp;
        }

        /// <summary>
        /// Converts an image to a byte array in the given image format
        /// </summary>
        /// <param name="imageToConvert"></param>
        /// <param name="formatOfImage"></param>
        /// <returns></returns>
        public static byte[] ConvertImageToByteArray(Image imageToConvert, System.Drawing.Imaging.ImageFormat formatOfImage)
        {
            byte[] functionReturnValue;

            try
            {
                // The MemoryStream is disposed once ToArray has copied its contents, so the
                // returned array does not depend on the stream.
                using (MemoryStream ms = new MemoryStream())
                {
                    // The image is re-encoded in formatOfImage whatever format it was loaded from;
                    // for example, a PNG saved with ImageFormat.Jpeg becomes JPEG bytes. A null
                    // image throws NullReferenceException here.
                    imageToConvert.Save(ms, formatOfImage);
                    functionReturnValue = ms.ToArray();
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so any encoding error reaches the caller.
                throw;
            }

            return functionReturnValue;
        }



        /// <summary>
        /// Create User FingerPrint
        /// </summary>
        /// <param name="pValue"></param>
        /// <param name="pFingerPosition"></param>
        /// <param name="OperationBy"></param>
        /// <returns></returns>
        public static int CreateUserBiometricFingerPrint(UserSecuritySettings pValue, int pFingerPosition, string OperationBy, int pBiometricFingerPrintDevice, int pSetGlobalOrUserValue, int ImageType)
        {
            try
            {
                // Deleting first replaces any earlier print for the same user and finger position,
                // so repeated enrolments do not pile up rows for the reader, which uses only the
                // first row. The delete and the insert are separate commands with no transaction,
                // so if the insert fails the old print is already gone.
                SqlCommand objDeleteCommand = new SqlCommand("delete from sso_users_dualfactor_bfp where udf_user_id=@udf_user_id and udf_fingerposition=@udf_fingerposition", GetSqlConnection());
                // The user ID and finger position are bound as BigInt to match the insert below.
                objDeleteCommand.Parameters.Add("@udf_user_id", System.Data.SqlDbType.BigInt).Value = pValue.UserID;
                objDeleteCommand.Parameters.Add("@udf_fingerposition", System.Data.SqlDbType.BigInt).Value = pFingerPosition;
                objDeleteCommand.ExecuteNonQuery();

                SqlCommand objSqlCommand = new SqlCommand("insert into sso_users_dualfactor_bfp(udf_user_id, udf_fingerprint, udf_fingerposition,udf_created_by,udf_created_on,udf_bdm_id,udf_choice,udf_imagetype) " +
                                                          " values(@udf_user_id, @udf_fingerprint, @udf_fingerposition, @udf_created_by, getdate(),@udf_bdm_id,@udf_choice,@udf_imagetype)", GetSqlConnection());
                objSqlCommand.Parameters.Add("@udf_user_id", System.Data.SqlDbType.BigInt).Value = pValue.UserID;

                // The photo is always stored as JPEG bytes whatever the ImageType argument says;
                // that argument is only saved in udf_imagetype. A null Photo throws here, after
                // the delete has already run.
                objSqlCommand.Parameters.Add("@udf_fingerprint", System.Data.SqlDbType.Image).Value = ConvertImageToByteArray(pValue.Photo, System.Drawing.Imaging.ImageFormat.Jpeg);

                objSqlCommand.Parameters.Add("@udf_fingerposition", System.Data.SqlDbType.BigInt).Value = pFingerPosition;

                // The creator name is bound as VarChar with a size of 1000, while the creation
                // time comes from getdate() on the server.
                objSqlCommand.Parameters.Add("@udf_created_by", System.Data.SqlDbType.VarChar, 1000).Value = OperationBy;

                // The device ID and the global-or-user choice are stored as given, with no checks.
                objSqlCommand.Parameters.Add("@udf_bdm_id", System.Data.SqlDbType.BigInt).Value = pBiometricFingerPrintDevice;

                objSqlCommand.Parameters.Add("@udf_choice", System.Data.SqlDbType.BigInt).Value = pSetGlobalOrUserValue;

                objSqlCommand.Parameters.Add("@udf_imagetype", System.Data.SqlDbType.BigInt).Value = ImageType;

                objSqlCommand.ExecuteNonQuery();

                // Returns 1 on success; every failure is rethrown, so no other value is ever
                // returned.
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get User FingerPrint
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="pFingerPosition"></param>
        /// <returns></returns>
        public static Bitmap GetUserBiometricFingerPrint(string UserID, int pFingerPosition, out int imageType)
        {
            try
            {
                // Selects the image bytes and image type for one user and finger position; if
                // several rows match, only the first is used.
                string strSQLgetImage = "Select udf_fingerprint,udf_imagetype from sso_users_dualfactor_bfp where udf_user_id=@udf_user_id and udf_fingerposition=@udf_fingerposition";
                SqlCommand objSQLCmdgetImage = new SqlCommand(strSQLgetImage, GetSqlConnection());
                // The user ID is bound through AddWithValue, so its SQL type is inferred from the
                // string instead of being set to BigInt as in the insert.
                objSQLCmdgetImage.Parameters.AddWithValue("@udf_user_id", UserID);
                objSQLCmdgetImage.Parameters.Add("@udf_fingerposition", System.Data.SqlDbType.BigInt).Value = pFingerPosition;
                DataTable robj = new DataTable();
                SqlDataAdapter myadapter = new SqlDataAdapter(objSQLCmdgetImage);
                // Fill opens and closes the command's connection itself if it is not already open.
                myadapter.Fill(robj);

                // A missing print is reported as a null bitmap with imageType 0 rather than as an
                // exception; the out parameter has to be assigned on every return path.
                if (robj == null || robj.Rows.Count == 0)
                {
                    imageType = 0;
                    return null;
                }

                // The stream is never disposed. A Bitmap built from a stream needs that stream to
                // stay open for the bitmap's lifetime, so the stream is left to the garbage
                // collector together with the bitmap.
                MemoryStream ms = new MemoryStream();

                // The as cast leaves dataphoto null when the column holds DBNull, and that case is
                // handled the same way as a missing row.
                byte[] dataphoto = robj.Rows[0][0] as byte[];

                if (dataphoto == null)
                {
                    imageType = 0;
                    return null;
                }

                ms.Write(dataphoto, 0, dataphoto.Length);
                // A NULL or empty udf_imagetype gives 0; otherwise the boxed column value is
                // unboxed as an int.
                imageType = string.IsNullOrEmpty(Convert.ToString(robj.Rows[0][1])) == true ? 0 : (int)robj.Rows[0][1];

                //Convert Stream to Bitmap to Image
                Bitmap bm = new Bitmap(ms);
                return bm;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Get User BioMetricFingerPrintDetails
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="pFingerPosition"></param>
        /// <returns></returns>
        public static DataTable GetUserBioMetricFingerPrintDetails(string UserID, int pFingerPosition)
        {
            try
            {
                // The parameter array is positional: slot 0 picks the usp_ModifyData action, and
                // what slots 1 and 2 mean depends on that action.
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_ModifyData();

                objSqlParameter[0].Value = "GetBioMetricDeviceDetails";
                objSqlParameter[1].Value = UserID;
                objSqlParameter[2].Value = pFingerPosition;


                // Only the first result table is returned, so the procedure must return at least
                // one table or Tables[0] throws.
                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_ModifyData", objSqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Confirm BioMetric Device Status for User
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="pBioMEtricDeviceID"></param>
        /// <returns></returns>
        public static int UpdateBioMetricStatus(string UserID, int pBioMEtricDeviceID)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_ModifyData();

                objSqlParameter[0].Value = "UpdateConfirmStatusForBioMetricDevice";
                objSqlParameter[1].Value = UserID;
                // For this action slot 2 carries the device ID, the same slot that holds the
                // finger position in the details query above.
                objSqlParameter[2].Value = pBioMEtricDeviceID;

                // The first cell of the first table is the result. An empty table throws
                // IndexOutOfRangeException, which is rethrown.
                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_ModifyData", objSqlParameter).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Asks usp_GetORSetServiceLogRealTime for real-time session rows, passing the IP address
        /// and user name from pValue and pLOBID in the last parameter slot.
        /// </summary>
        public static DataTable GetServiceLogRealTimeSessions(ViewServiceLogParams pValue, int pLOBID)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServiceLogRealTime();

                // Only the action name, IP address, user name and LOB ID are set for this query.
                objSqlParameter[0].Value = "select_real_time_sessions";
                objSqlParameter[24].Value = pValue.IpAddress;
                objSqlParameter[25].Value = pValue.UserName;
                // The LOB ID goes in the final slot, found through Length - 1, so it follows the
                // array size instead of a fixed index.
                objSqlParameter[objSqlParameter.Length-1].Value = pLOBID;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetServiceLogRealTime", objSqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update ServiceLog RealTime Sessions Staus
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static int UpdateServiceLogRealTimeSessionsStaus(ServiceLogRealTime pValue)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServiceLogRealTime();

                // Sets only the session ID in slot 2 and the fields in slots 12 to 15: the new
                // state, the freezing user's session ID, the freezing user's ID and the freeze
                // message.
                objSqlParameter[0].Value = "update_realtime_status";
                objSqlParameter[2].Value = pValue.ServiceSessionID;
                objSqlParameter[12].Value = pValue.State;
                objSqlParameter[13].Value = pValue.FreezedByUserSessionID;
                objSqlParameter[14].Value = pValue.FreezedByUserID;
                objSqlParameter[15].Value = pValue.FreezedMessage;

                // Returns the procedure's first cell as an int; an empty result throws, and the
                // exception is rethrown.
                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetServiceLogRealTime", objSqlParameter).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Check for session active or non active
        /// </summary>
        /// <param name="pSessionID"></param>
        /// <returns></returns>
        public static bool IsLiveSessionActive(string pSessionID)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServiceLogRealTime();

                objSqlParameter[0].Value = "select_isactive";
                // Slot 2 holds the service session ID both for this check and for the status
                // update above.
                objSqlParameter[2].Value = pSessionID;

                DataTable objDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetServiceLogRealTime", objSqlParameter).Tables[0];

                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        // IsActive is read as a 1/0 text flag through GetBooleanFrom1OR0.
                        return GetBooleanFrom1OR0(objDataTable.Rows[0]["IsActive"].ToString());
                    }
                }

                // No table or no row means the session is not found, and it is reported as not
                // active.
                return false;
            }
            catch (Exception ex)
            {
                // A database error is shown to the user and the session is then reported as
                // active, so from the return value alone callers cannot tell an error from a live
                // session.
                ShowDatabaseError(ex);

                return true;
            }
        }


        /// <summary>
        /// Returns Port Number for Real Time Monitoring from Input String
        /// </summary>
        /// <param name="pStr"></param>
        /// <returns></returns>
        public static int GetPortForRealTimeMonitoring(String pStr)
        {
            return GetInt32Value(GetLastChars(pStr, 5));
        }

        /// <summary>
        /// Retrieve Last n Characters of String
        /// </summary>
        /// <param name="pStr"></param>
        /// <param name="pNoOfChars"></param>
        /// <returns></returns>
        public static string GetLastChars(string pStr, int pNoOfChars)
        {
            // If pNoOfChars is at least the string length the whole string comes back, so ("abc",
            // 5) returns "abc". A null pStr throws NullReferenceException, and a negative count
            // makes Substring throw ArgumentOutOfRangeException.
            return (pNoOfChars < pStr.Length) ? pStr.Substring(pStr.Length - pNoOfChars) : pStr;
        }



        /// <summary>
        /// Get Status of Real Time Session Configuration
        /// </summary>
        /// <returns></returns>
        public static bool IsRealTimeSessionMonitoringEnabled()
        {
            try
            {
                // Reads one setting row from GetARCOSConfig and treats its aps_defaultvalue as a
                // 1/0 flag.
                DataTable objDataTable = CommonFunctions.GetARCOSConfig("", "41", "5");

                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(objDataTable.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                // A missing setting counts as enabled.
                return true;
            }
            catch (Exception ex)
            {
                // An error is shown to the user and the feature is still reported as enabled.
                ShowDatabaseError(ex);

                return true;
            }
        }


        /// <summary>
        /// Get Status of Real Time Session Configuration with Freeze Session
        /// </summary>
        /// <returns></returns>
        public static bool IsRealTimeSessionMonitoringEnabledWithFreezeSession()
        {
            try
            {
                // Uses the same lookup and defaults as IsRealTimeSessionMonitoringEnabled, with a
                // different setting key.
                DataTable objDataTable = CommonFunctions.GetARCOSConfig("", "79", "5");

                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(objDataTable.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                // As above, a missing row and a database error both give true.
                return true;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);

                return true;
            }
        }

        /// <summary>
        /// Check LOB Based Real Time Session Monitoring is Enable in SELLERIXSetting
        /// </summary>
        /// <returns></returns>
        public static bool LOBWiseRealTimeSessionMonitoring_IsEnabled()
        {
            try
            {
                // Uses the same lookup pattern for the LOB-wise setting; missing rows and errors
                // both return true.
                DataTable objDataTable = CommonFunctions.GetARCOSConfig("", "123", "1");

                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(objDataTable.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ShowDatabaseError(ex);

                return true;
            }
        }

        /// <summary>
        /// Retrieve LogDuration Configured in ARCOSSetting
        /// </summary>
        /// <returns></returns>
        public static int GetLogDurationConfiguration()
        {
            try
            {
                // 90 is the fallback when no setting row exists; a row always replaces it with
                // whatever GetInt32Value makes of the stored text.
                int lInt32_RetVal = 90;
                DataTable objDataTable = GetARCOSConfig("", "170", "1");


                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        lInt32_RetVal = GetInt32Value(objDataTable.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                return lInt32_RetVal;
            }
            catch (Exception ex)
            {
                // Unlike the boolean checks above, errors here are rethrown instead of shown.
                throw ex;
            }
        }

        #region ARCOSMessageBoard

        /// <summary>
        /// Retrieves message board entries for the given action type
        /// </summary>
        /// <param name="ActionType"></param>
        /// <returns></returns>
        public static DataTable GetAMBConfiguration(string ActionType)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetARCOSMB();

                // The action type alone decides what the procedure returns; no other slot is set.
                objSqlParameter[0].Value = ActionType;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetARCOSMB", objSqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a message board entry for the given action type ("insert", "update" or "delete")
        /// </summary>
        /// <param name="ActionType"></param>
        /// <param name="pValue"></param>
        /// <param name="OperationBy"></param>
        /// <returns></returns>
        public static int CreateAMBConfiguration(string ActionType, ARCOSMessageBoard pValue, string OperationBy)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetARCOSMB();

                objSqlParameter[0].Value = ActionType;

                // ActionType is compared case-sensitively, so "Insert" matches no branch and the
                // method returns -1 without calling the database.
                if (ActionType == "insert")
                {
                    objSqlParameter[1].Value = pValue.Properties.ID;
                    // Boolean fields go through GetBitValue before they are sent.
                    objSqlParameter[2].Value = GetBitValue(pValue.Properties.IsActive);
                    objSqlParameter[3].Value = pValue.Message;
                    objSqlParameter[4].Value = pValue.FontSize;
                    objSqlParameter[5].Value = GetBitValue(pValue.IsSpecifiedTime);
                    objSqlParameter[6].Value = pValue.FromDateTime;
                    objSqlParameter[7].Value = pValue.ToDateTime;
                    objSqlParameter[8].Value = pValue.FreeField1;
                    objSqlParameter[9].Value = pValue.FreeField2;
                    objSqlParameter[10].Value = pValue.FreeField3;
                    objSqlParameter[11].Value = pValue.FreeField4;
                    objSqlParameter[12].Value = OperationBy;

                    // For inserts the procedure's first cell is returned as an int.
                    return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetARCOSMB", objSqlParameter).Tables[0].Rows[0][0].ToString());
                }
                else if (ActionType == "update" || ActionType == "delete")
                {
                    // For update and delete only OperationBy is set. It returns 1 whenever the
                    // call does not throw.
                    objSqlParameter[12].Value = OperationBy;

                    ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetARCOSMB", objSqlParameter);

                    return 1;
                }

                // Any other action type returns -1 and leaves the database untouched.
                return -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get AMB Configuration Entity Object
        /// </summary>
        /// <param name="pDataRow"></param>
        /// <returns></returns>
        public static ARCOSMessageBoard GetAMBConfiguration_EntityObject(DataRow pDataRow)
        {
            // Maps the amb_ columns of one message board row; any failed read or conversion gives
            // null.
            ARCOSMessageBoard objARCOSMessageBoard = new ARCOSMessageBoard();
            try
            {
                objARCOSMessageBoard.Properties.ID = GetInt32Value(pDataRow["amb_id"].ToString());
                objARCOSMessageBoard.Properties.IsActive = GetBooleanValue(pDataRow["amb_isactive"].ToString());
                objARCOSMessageBoard.Message = pDataRow["amb_message"].ToString();
                objARCOSMessageBoard.FontSize = GetInt32Value(pDataRow["amb_fontsize"].ToString());
                objARCOSMessageBoard.IsSpecifiedTime = GetBooleanValue(pDataRow["amb_isspecifiedtime"].ToString());
                // Both ends of the display window are read even when IsSpecifiedTime is false.
                objARCOSMessageBoard.FromDateTime = ConvertToDateTime(pDataRow["amb_fromdatetime"].ToString());
                objARCOSMessageBoard.ToDateTime = ConvertToDateTime(pDataRow["amb_todatetime"].ToString());
                objARCOSMessageBoard.FreeField1 = pDataRow["amb_freefield1"].ToString();
                objARCOSMessageBoard.FreeField2 = pDataRow["amb_freefield2"].ToString();
                objARCOSMessageBoard.FreeField3 = pDataRow["amb_freefield3"].ToString();
                objARCOSMessageBoard.FreeField4 = pDataRow["amb_freefield4"].ToString();
                objARCOSMessageBoard.Properties.CreatedBy = pDataRow["amb_created_by"].ToString();
                objARCOSMessageBoard.Properties.CreatedOn = ConvertToDateTime(pDataRow["amb_created_on"].ToString());
                return objARCOSMessageBoard;
            }
            catch
            {
                objARCOSMessageBoard = null;
                return objARCOSMessageBoard;
            }
            finally
            {
                objARCOSMessageBoard = null;
            }
        }

        #endregion

        #region DualAuthenticationIP

        /// <summary>
        /// Reads the dual-factor IP range setting as a 1/0 flag. A missing row gives false and
        /// errors are rethrown, unlike the monitoring checks, which default to true.
        /// </summary>
        public static bool IsDualFactorIPRangeConfigured()
        {
            try
            {
                DataTable objDataTable = CommonFunctions.GetARCOSConfig("", "45", "0");

                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(objDataTable.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the given action with the DualFactorTypeMaster value placed as is in slot 5, the
        /// slot that CreateUpdateDFIRConfiguration fills with the type as an int.
        /// </summary>
        public static DataTable GetDFIRConfiguration(string ActionType, DualFactorTypeMaster pValue)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetDualFactorIPR();

                objSqlParameter[0].Value = ActionType;
                objSqlParameter[5].Value = pValue;

                // Returns only the first result table.
                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetDualFactorIPR", objSqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills every slot whatever the action type, then returns the first cell of the first
        /// result table; this method does not branch on ActionType.
        /// </summary>
        public static int CreateUpdateDFIRConfiguration(string ActionType, DualFactorIPRange pValue, string OperationBy)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetDualFactorIPR();

                objSqlParameter[0].Value = ActionType;
                objSqlParameter[1].Value = pValue.Properties.ID;
                objSqlParameter[2].Value = pValue.Description;
                objSqlParameter[3].Value = pValue.FromIP;
                objSqlParameter[4].Value = pValue.ToIP;
                // DualFactorType is passed through GetInt32Value before it is sent.
                objSqlParameter[5].Value = GetInt32Value(pValue.DualFactorType);
                objSqlParameter[6].Value = GetBitValue(pValue.Properties.IsActive);
                objSqlParameter[7].Value = pValue.FreeField1;
                objSqlParameter[8].Value = pValue.FreeField2;
                objSqlParameter[9].Value = pValue.FreeField3;
                objSqlParameter[10].Value = pValue.FreeField4;
                objSqlParameter[11].Value = OperationBy;

                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetDualFactorIPR", objSqlParameter).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds a DualFactorIPRange from the dir_ columns and returns null if any read or
        /// conversion fails.
        /// </summary>
        public static DualFactorIPRange GetDFIRConfiguration_EntityObject(DataRow pDataRow)
        {
            DualFactorIPRange objDualFactorIPRange = new DualFactorIPRange();
            try
            {
                objDualFactorIPRange.Properties.ID = GetInt32Value(pDataRow["dir_id"].ToString());
                objDualFactorIPRange.Description = pDataRow["dir_description"].ToString();
                // The IP bounds are kept as the raw column text, without parsing.
                objDualFactorIPRange.FromIP = pDataRow["dir_fromip"].ToString();
                objDualFactorIPRange.ToIP = pDataRow["dir_toip"].ToString();
                objDualFactorIPRange.DualFactorType = GetInt32Value(pDataRow["dir_type"].ToString());
                // The type description is not in the row, so it is left empty here.
                objDualFactorIPRange.DualFactorTypeDescription = "";
                objDualFactorIPRange.Properties.IsActive = GetBooleanValue(pDataRow["dir_isactive"].ToString());
                objDualFactorIPRange.FreeField1 = pDataRow["dir_freefield1"].ToString();
                objDualFactorIPRange.FreeField2 = pDataRow["dir_freefield2"].ToString();
                objDualFactorIPRange.FreeField3 = pDataRow["dir_freefield3"].ToString();
                objDualFactorIPRange.FreeField4 = pDataRow["dir_freefield4"].ToString();
                objDualFactorIPRange.Properties.CreatedBy = pDataRow["dir_created_by"].ToString();
                objDualFactorIPRange.Properties.CreatedOn = ConvertToDateTime(pDataRow["dir_created_on"].ToString());
                return objDualFactorIPRange;
            }
            catch
            {
                objDualFactorIPRange = null;
                return objDualFactorIPRange;
            }
            finally
            {
                objDualFactorIPRange = null;
            }
        }

        #endregion

        #region SMS Gateway

        /// <summary>
        /// Returns the first table for the given action; only slot 0 is set.
        /// </summary>
        public static DataTable GetSMSGatewayConfiguration(string ActionType)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSMSGateway();

                objSqlParameter[0].Value = ActionType;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetSMSGateway", objSqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Maps an SMS gateway row. The sender ID, user name and password are decrypted with
        /// DecryptText, so the object holds the decrypted values, and CreateSMSConfiguration
        /// encrypts the same three fields on the way back.
        /// </summary>
        public static SMSGateway GetSMSGatewayConfiguration_EntityObject(DataRow pDataRow)
        {
            SMSGateway objSMSGateway = new SMSGateway();
            try
            {
                objSMSGateway.Properties.ID = GetInt32Value(pDataRow["asg_id"].ToString());
                objSMSGateway.IsEnabled = GetBooleanValue(pDataRow["asg_isenabled"].ToString());
                objSMSGateway.GatewayMethod = pDataRow["asg_method"].ToString();
                objSMSGateway.Description = pDataRow["asg_description"].ToString();
                objSMSGateway.URL = pDataRow["asg_url"].ToString();
                objSMSGateway.TAG_UserName = pDataRow["asg_tag_username"].ToString();
                objSMSGateway.TAG_Password = pDataRow["asg_tag_pwd"].ToString();
                objSMSGateway.TAG_MobileNo = pDataRow["asg_tag_mobileno"].ToString();
                objSMSGateway.TAG_Message = pDataRow["asg_tag_message"].ToString();
                objSMSGateway.TAG_SenderID = pDataRow["asg_tag_senderid"].ToString();
                objSMSGateway.TAG_SMSOTP = pDataRow["asg_tag_sms_otp"].ToString();
                objSMSGateway.SuccessFlag = pDataRow["asg_sucessflag"].ToString();
                objSMSGateway.SenderID = DecryptText(pDataRow["asg_senderid"].ToString());
                objSMSGateway.UserName = DecryptText(pDataRow["asg_username"].ToString());
                objSMSGateway.Password = DecryptText(pDataRow["asg_pwd"].ToString());
                // A non-numeric OTP length is handled by GetInt32Value, while a missing column
                // makes the method return null.
                objSMSGateway.SMSOTPLength = GetInt32Value(pDataRow["asg_sms_otp_length"].ToString());
                objSMSGateway.SMSOTPTemplate = pDataRow["asg_sms_otp_template"].ToString();
                objSMSGateway.Properties.IsActive = GetBooleanValue(pDataRow["asg_isactive"].ToString());
                // ErrorFlag is read from asg_freefield1, and CreateSMSConfiguration writes it back
                // in slot 19, the slot for the first free field.
                objSMSGateway.ErrorFlag = pDataRow["asg_freefield1"].ToString();
                objSMSGateway.FreeField2 = pDataRow["asg_freefield2"].ToString();
                objSMSGateway.FreeField3 = pDataRow["asg_freefield3"].ToString();
                objSMSGateway.FreeField4 = pDataRow["asg_freefield4"].ToString();
                objSMSGateway.Properties.CreatedBy = pDataRow["asg_created_by"].ToString();
                // CreatedOn is read from the column named asgr_created_on, unlike the asg_ prefix
                // of the other columns, so the row must carry that name.
                objSMSGateway.Properties.CreatedOn = ConvertToDateTime(pDataRow["asgr_created_on"].ToString());
                return objSMSGateway;
            }
            catch
            {
                objSMSGateway = null;
                return objSMSGateway;
            }
            finally
            {
                objSMSGateway = null;
            }
        }

        /// <summary>
        /// Branches like CreateAMBConfiguration: inserts fill every slot and return the first cell,
        /// update and delete set only OperationBy in slot 23 and return 1, and any other action
        /// type returns -1.
        /// </summary>
        public static int CreateSMSConfiguration(string ActionType, SMSGateway pValue, string OperationBy)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSMSGateway();

                objSqlParameter[0].Value = ActionType;

                if (ActionType == "insert")
                {
                    objSqlParameter[1].Value = pValue.Properties.ID;
                    objSqlParameter[2].Value = GetBitValue(pValue.IsEnabled);
                    objSqlParameter[3].Value = pValue.GatewayMethod;
                    objSqlParameter[4].Value = pValue.Description;
                    objSqlParameter[5].Value = pValue.URL;
                    objSqlParameter[6].Value = pValue.TAG_UserName;
                    objSqlParameter[7].Value = pValue.TAG_Password;
                    objSqlParameter[8].Value = pValue.TAG_MobileNo;
                    objSqlParameter[9].Value = pValue.TAG_Message;
                    objSqlParameter[10].Value = pValue.TAG_SenderID;
                    objSqlParameter[11].Value = pValue.TAG_SMSOTP;
                    objSqlParameter[12].Value = pValue.SuccessFlag;
                    // The sender ID, user name and password are encrypted with EncryptText before
                    // storage, matching the DecryptText calls in the mapper.
                    objSqlParameter[13].Value = EncryptText(pValue.SenderID);
                    objSqlParameter[14].Value = EncryptText(pValue.UserName);
                    objSqlParameter[15].Value = EncryptText(pValue.Password);
                    objSqlParameter[16].Value = pValue.SMSOTPLength;
                    objSqlParameter[17].Value = pValue.SMSOTPTemplate;
                    objSqlParameter[18].Value = GetBitValue(pValue.Properties.IsActive);
                    objSqlParameter[19].Value = pValue.ErrorFlag;
                    objSqlParameter[20].Value = pValue.FreeField2;
                    objSqlParameter[21].Value = pValue.FreeField3;
                    objSqlParameter[22].Value = pValue.FreeField4;
                    objSqlParameter[23].Value = OperationBy;
                    return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetSMSGateway", objSqlParameter).Tables[0].Rows[0][0].ToString());

                }
                else if (ActionType == "update" || ActionType == "delete")
                {
                    // Only the operator name is set for update and delete; the method returns 1
                    // whenever the call does not throw.
                    objSqlParameter[23].Value = OperationBy;
                    ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetSMSGateway", objSqlParameter);
                    return 1;
                }

                return -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Service Critical Commands

        /// <summary>
        /// Every slot is filled before the branch, so update and delete send the full record,
        /// unlike the message board and SMS writers.
        /// </summary>
        public static int CreateUpdateServiceCriticalCommands(string pActionType, ServiceCriticalCommands pValue, string OperationBy)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetCriticalCommands();

                objSqlParameter[0].Value = pActionType;
                objSqlParameter[1].Value = pValue.Properties.ID;
                objSqlParameter[2].Value = pValue.ACTID;
                objSqlParameter[3].Value = pValue.ServiceTypeID;
                objSqlParameter[4].Value = pValue.Command;
                objSqlParameter[5].Value = pValue.Description;
                objSqlParameter[6].Value = pValue.DescriptionReason;
                objSqlParameter[7].Value = GetBitValue(pValue.Properties.IsActive);
                // The system-defined and ask-confirmation flags go through GetBitValue like the
                // active flag.
                objSqlParameter[8].Value = GetBitValue(pValue.IsSystemDefined);
                objSqlParameter[9].Value = OperationBy;
                objSqlParameter[10].Value = GetBitValue(pValue.IsAskUserConfirmation);

                if (pActionType == "insert")
                {
                    // Insert returns the procedure's first cell as an int; update and delete
                    // return 1 whenever the call does not throw; other action types return -1
                    // without calling the database.
                    return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetCriticalCommands", objSqlParameter).Tables[0].Rows[0][0].ToString());
                }
                else if (pActionType == "update" || pActionType == "delete")
                {
                    ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetCriticalCommands", objSqlParameter);
                    return 1;
                }

                return -1;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload with "-1" as the service type ID.
        /// </summary>
        public static DataTable GetServiceCriticalCommands(string pActionType)
        {
            try
            {
                return GetServiceCriticalCommands(pActionType, "-1");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// select -> select_entries, select_single_entry, select_entries_for_validation
        /// </summary>
        /// <returns></returns>
        public static DataTable GetServiceCriticalCommands(string pActionType, string pServiceTypeID)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetCriticalCommands();

                objSqlParameter[0].Value = pActionType;
                // Only the action name and the service type ID are set; slot 3 is the same slot
                // that holds ServiceTypeID on writes.
                objSqlParameter[3].Value = pServiceTypeID;


                // Returns the first result table, which must exist or Tables[0] throws.
                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetORSetCriticalCommands", objSqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
