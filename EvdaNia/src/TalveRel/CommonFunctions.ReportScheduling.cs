/*
 * Maps database rows into entity objects and writes entity fields to stored procedures for several
 * configuration areas: critical commands, server monitoring, door access authentication, profile
 * password and command policies, report schedules and scheduled reports. Reads pass an action
 * string to a stored procedure and return the first result table. Writes fill a positional
 * parameter array from objUSPSqlParameterMaster and parse the first cell of the result as an
 * integer. Feature switches call GetARCOSConfig and read aps_defaultvalue as 1 or 0. The row
 * mappers return null when any column read or conversion throws, so callers must check the result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Management;
using System.Security.Cryptography;
using System.Web;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using EvdaNia;
using ARCOSDataAccess;
using GartaTro;

namespace TalveRel
{
    public static partial class CommonFunctions
    {        
        #region "Common Methods"

        /// <summary>
        /// Copies one row's acc_ columns into a new entity, parsing numbers, flags and dates from
        /// their string forms through the shared helpers. A missing column or a failed conversion
        /// makes it return null. The finally block only clears the local variable: the return value
        /// is already taken, so the caller still gets the filled object.
        /// </summary>
        public static ServiceCriticalCommands GetServiceCriticalCommands_EntityObject(DataRow pDataRow)
        {
            ServiceCriticalCommands objServiceCriticalCommands = new ServiceCriticalCommands();

            try
            {
                // The ID, active flag and audit fields go into the Properties sub-object, and the
                // command-specific values go on the entity itself.
                objServiceCriticalCommands.Properties.ID =  GetInt32Value(pDataRow["acc_id"].ToString());
                objServiceCriticalCommands.ACTID = GetInt32Value(pDataRow["acc_act_id"].ToString());
                objServiceCriticalCommands.ServiceTypeID = GetInt32Value(pDataRow["acc_service_type_id"].ToString());
                // The display text comes from a tbv_ column, not an acc_ column, so the row must
                // carry that column too or the whole mapping returns null.
                objServiceCriticalCommands.ServiceType = pDataRow["tbv_description"].ToString();
                objServiceCriticalCommands.Command = pDataRow["acc_command"].ToString();
                objServiceCriticalCommands.Description = pDataRow["acc_description"].ToString();
                objServiceCriticalCommands.DescriptionReason = pDataRow["acc_description_reason"].ToString();
                objServiceCriticalCommands.Properties.IsActive = GetBooleanValue(pDataRow["acc_isactive"].ToString());
                objServiceCriticalCommands.IsSystemDefined = GetBooleanValue(pDataRow["acc_issystem_defined"].ToString());
                objServiceCriticalCommands.Properties.CreatedBy = pDataRow["acc_created_by"].ToString();
                // Dates are converted from the cell's string form, so the result depends on how
                // ConvertToDateTime reads that text.
                objServiceCriticalCommands.Properties.CreatedOn = ConvertToDateTime(pDataRow["acc_created_on"].ToString());
                objServiceCriticalCommands.Properties.ModifiedBy = pDataRow["acc_modified_by"].ToString();
                objServiceCriticalCommands.Properties.ModifiedOn = ConvertToDateTime(pDataRow["acc_modified_on"].ToString());
                objServiceCriticalCommands.IsAskUserConfirmation = GetBooleanValue(pDataRow["acc_ask_user_confirmation"].ToString());
                return objServiceCriticalCommands;
            }
            catch
            {
                // Any exception in the mapping lands here and is turned into a null result, not
                // rethrown.
                objServiceCriticalCommands = null;
                return objServiceCriticalCommands;
            }
            finally
            {
                objServiceCriticalCommands = null;
            }
        }

        #region "Server Monitoring System - 2016"

        /// <summary>
        /// Reports whether the server monitoring check is switched on. A null or empty
        /// configuration table counts as off. Only the first row's aps_defaultvalue is read, as 1
        /// or 0. Errors from the configuration read are rethrown to the caller.
        /// </summary>
        public static bool IsServerMonitoringSystemConfigured()
        {
            try
            {
                DataTable odtblConfigurationDetails;
                // The three switch readers in this file pass the same first and third arguments
                // and differ only in the second (46, 47 and 52).
                odtblConfigurationDetails = GetARCOSConfig("", "46", "0");

                if (odtblConfigurationDetails != null)
                {
                    if (odtblConfigurationDetails.Rows.Count > 0)
                    {
                        // Only the first row is consulted, even if the query returns more than
                        // one.
                        return GetBooleanFrom1OR0(odtblConfigurationDetails.Rows[0]["aps_defaultvalue"].ToString());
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
        /// Sets only the action slot. Every other parameter keeps whatever the parameter master
        /// gave it, and the first table of the result set is returned.
        /// </summary>
        public static DataTable GetSMonSysConfiguration(string ActionType)
        {
            try
            {
                SqlParameter[] ParamMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServerMonitoringSystem();
                ParamMST[0].Value = ActionType;

                // If the procedure returns no result set, Tables[0] throws, and the exception
                // reaches the caller.
                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetServerMonitoringSystem", ParamMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills all sixteen slots of the monitoring-procedure parameters in the order the
        /// parameter master builds them, so moving any assignment changes which column receives the
        /// value. It returns the integer in the first cell of the first returned row.
        /// </summary>
        public static int CreateUpdateSMonSysConfiguration(string ActionType, ServerMonitoringSystem pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServerMonitoringSystem();

                paramMST[0].Value = ActionType;
                paramMST[1].Value = pValue.Properties.ID;
                paramMST[2].Value = pValue.Description;
                paramMST[3].Value = pValue.URL;
                // The three validation flags are sent through GetBitValue. The mapper below reads
                // them back with GetBooleanValue.
                paramMST[4].Value = GetBitValue(pValue.IsValidateLOBProfile);
                paramMST[5].Value = GetBitValue(pValue.IsValidateServiceType);
                paramMST[6].Value = GetBitValue(pValue.IsValidateUserName);
                paramMST[7].Value = pValue.FreeField1;
                paramMST[8].Value = pValue.FreeField2;
                paramMST[9].Value = pValue.FreeField3;
                paramMST[10].Value = pValue.FreeField4;
                paramMST[11].Value = pValue.FreeField5;
                paramMST[12].Value = pValue.FreeField6;
                paramMST[13].Value = pValue.FreeField7;
                paramMST[14].Value = pValue.FreeField8;
                paramMST[15].Value = OperationBy;

                // An empty result table makes Rows[0] throw. A non-numeric cell is handled by
                // whatever GetInt32Value does with it.
                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetServerMonitoringSystem", paramMST).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the monitoring entity from ams_ columns. Only the created-by and created-on audit
        /// fields are read here, with no modified fields. Any failure returns null, as with the
        /// other mappers.
        /// </summary>
        public static ServerMonitoringSystem GetSMonSysConfiguration_EntityObject(DataRow pDataRow)
        {
            ServerMonitoringSystem objServerMonitoringSystem = new ServerMonitoringSystem();
            try
            {
                objServerMonitoringSystem.Properties.ID = GetInt32Value(pDataRow["ams_id"].ToString());
                objServerMonitoringSystem.Description = pDataRow["ams_description"].ToString();
                objServerMonitoringSystem.URL = pDataRow["ams_url"].ToString();
                objServerMonitoringSystem.IsValidateLOBProfile = GetBooleanValue(pDataRow["ams_IsValidateLOBProfile"].ToString());
                objServerMonitoringSystem.IsValidateServiceType = GetBooleanValue(pDataRow["ams_IsValidateServiceType"].ToString());
                objServerMonitoringSystem.IsValidateUserName = GetBooleanValue(pDataRow["ams_IsValidateUserName"].ToString());
                objServerMonitoringSystem.FreeField1 = pDataRow["ams_freefield1"].ToString();
                objServerMonitoringSystem.FreeField2 = pDataRow["ams_freefield2"].ToString();
                objServerMonitoringSystem.FreeField3 = pDataRow["ams_freefield3"].ToString();
                objServerMonitoringSystem.FreeField4 = pDataRow["ams_freefield4"].ToString();
                objServerMonitoringSystem.FreeField5 = pDataRow["ams_freefield5"].ToString();
                objServerMonitoringSystem.FreeField6 = pDataRow["ams_freefield6"].ToString();
                objServerMonitoringSystem.FreeField7 = pDataRow["ams_freefield7"].ToString();
                objServerMonitoringSystem.FreeField8 = pDataRow["ams_freefield8"].ToString();
                objServerMonitoringSystem.Properties.CreatedBy = pDataRow["ams_created_by"].ToString();
                objServerMonitoringSystem.Properties.CreatedOn = ConvertToDateTime(pDataRow["ams_created_on"].ToString());
                return objServerMonitoringSystem;
            }
            catch
            {
                objServerMonitoringSystem = null;
                return objServerMonitoringSystem;
            }
            finally
            {
                objServerMonitoringSystem = null;
            }
        }

        /// <summary>
        /// Decides whether a service may proceed under server monitoring. When the switch is off it
        /// returns true at once, so nothing is checked. Otherwise it loads the stored
        /// configuration, takes the first row only, and asks the remote API to validate using that
        /// row's URL and its three validation flags.
        /// </summary>
        public static bool IsServiceValidatedSMonSys(string LOBProfileName, string pIPAddress, string pHostName, string pServiceType, string pServerUserName)
        {
            try
            {
                if (IsServerMonitoringSystemConfigured() == false)
                {
                    return true;
                }

                // The select_all action is assumed to return the configuration rows. The two
                // checks below turn a null or empty table into an exception rather than a pass.
                DataTable odtbl = GetSMonSysConfiguration("select_all");

                if (odtbl == null)
                    throw new Exception("Error! In Server Monitoring System Configuration, Data No Found.");

                if(odtbl.Rows.Count <= 0)
                    throw new Exception("Error! In Server Monitoring System Configuration, Data No Found.");

                // If this row fails to map, the mapper returns null, and the property reads in the
                // remote call throw NullReferenceException to the caller.
                ServerMonitoringSystem objHPMonSysCfg = GetSMonSysConfiguration_EntityObject(odtbl.Rows[0]);

                // objIARCOSWebAPI is a shared static field. It is created on the first call that
                // needs it, from SyneTroDTURL and SyneTroDTWHO, and every later call reuses that
                // instance.
                if (objIARCOSWebAPI == null)
                    objIARCOSWebAPI = new SyneTro.IARCOSWebAPI(new Uri(SyneTroDTURL), SyneTroDTWHO);

                // The caller's five service values are passed unchanged, followed by the
                // configured URL, a literal dash, and the LOB-profile, service-type and user-name
                // flags in that order.
                return objIARCOSWebAPI.IsServiceValidatedSMonSys(LOBProfileName, pIPAddress, pHostName, pServiceType, pServerUserName, objHPMonSysCfg.URL, "-", objHPMonSysCfg.IsValidateLOBProfile, objHPMonSysCfg.IsValidateServiceType, objHPMonSysCfg.IsValidateUserName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "UDAA - Configuration - 2019"

        /// <summary>
        /// Same switch pattern as the monitoring check, but with 47 as the second argument. A
        /// missing or empty table counts as off.
        /// </summary>
        public static bool IsUDAAConfigured()
        {
            try
            {
                DataTable odtblConfigurationDetails;

                odtblConfigurationDetails = GetARCOSConfig("", "47", "0");

                if (odtblConfigurationDetails != null)
                {
                    if (odtblConfigurationDetails.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(odtblConfigurationDetails.Rows[0]["aps_defaultvalue"].ToString());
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
        /// Reads door-access configuration through usp_GetORSetUDAA, setting only the action slot
        /// and returning the first result table.
        /// </summary>
        public static DataTable GetUDAAConfiguration(string ActionType)
        {
            try
            {
                SqlParameter[] ParamMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetUDAA();
                ParamMST[0].Value = ActionType;
              
                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetUDAA", ParamMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills fifteen slots of the door-access parameters, from action type through operator, in
        /// the procedure's positional order. It returns the first cell of the first result row as
        /// an integer.
        /// </summary>
        public static int CreateUpdateUDAAConfiguration(string ActionType, UserDoorAccessAuthentication pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetUDAA();

                paramMST[0].Value = ActionType;
                paramMST[1].Value = pValue.Properties.ID;
                // ServiceTypeID and ServiceID are taken as the entity holds them. The mapper fills
                // both from string cells.
                paramMST[2].Value = pValue.ServiceTypeID;
                paramMST[3].Value = pValue.ServiceID;
                paramMST[4].Value = pValue.Description;
                paramMST[5].Value = pValue.URL;
                paramMST[6].Value = pValue.Value1;
                paramMST[7].Value = pValue.Value2;
                paramMST[8].Value = pValue.Value3;
                paramMST[9].Value = pValue.Value4;
                paramMST[10].Value = pValue.Value5;
                paramMST[11].Value = pValue.Value6;
                paramMST[12].Value = pValue.Value7;
                paramMST[13].Value = pValue.Value8;
                paramMST[14].Value = OperationBy;

                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetUDAA", paramMST).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the door-access entity from daa_ columns. The service ID comes from
        /// daa_sso_services_id, and the eight config values map in order to Value1 through Value8.
        /// Any failure returns null.
        /// </summary>
        public static UserDoorAccessAuthentication GetUDAAConfiguration_EntityObject(DataRow pDataRow)
        {
            UserDoorAccessAuthentication objUserDoorAccessAuthentication = new UserDoorAccessAuthentication();
            try
            {
                objUserDoorAccessAuthentication.Properties.ID = GetInt32Value(pDataRow["daa_id"].ToString());
                objUserDoorAccessAuthentication.ServiceTypeID = pDataRow["daa_service_type_id"].ToString();
                objUserDoorAccessAuthentication.ServiceID = pDataRow["daa_sso_services_id"].ToString();
                objUserDoorAccessAuthentication.Description = pDataRow["daa_description"].ToString();
                objUserDoorAccessAuthentication.URL = pDataRow["daa_url"].ToString();
                objUserDoorAccessAuthentication.Value1 = pDataRow["daa_config_value1"].ToString();
                objUserDoorAccessAuthentication.Value2 = pDataRow["daa_config_value2"].ToString();
                objUserDoorAccessAuthentication.Value3 = pDataRow["daa_config_value3"].ToString();
                objUserDoorAccessAuthentication.Value4 = pDataRow["daa_config_value4"].ToString();
                objUserDoorAccessAuthentication.Value5 = pDataRow["daa_config_value5"].ToString();
                objUserDoorAccessAuthentication.Value6 = pDataRow["daa_config_value6"].ToString();
                objUserDoorAccessAuthentication.Value7 = pDataRow["daa_config_value7"].ToString();
                objUserDoorAccessAuthentication.Value8 = pDataRow["daa_config_value8"].ToString();
                objUserDoorAccessAuthentication.Properties.CreatedBy = pDataRow["daa_created_by"].ToString();
                objUserDoorAccessAuthentication.Properties.CreatedOn = ConvertToDateTime(pDataRow["daa_created_on"].ToString());
                return objUserDoorAccessAuthentication;
            }
            catch
            {
                objUserDoorAccessAuthentication = null;
                return objUserDoorAccessAuthentication;
            }
            finally
            {
                objUserDoorAccessAuthentication = null;
            }
        }

        #endregion

        #region "Password Policy Configuration - 2016"

        /// <summary>
        /// Writes a password policy for one LOB profile through usp_GetOrSetServiceParam. It sets
        /// slots 0, 3–10, 12–15, 18 and 20. Slots 1, 2, 11, 16, 17 and 19 keep the values the
        /// parameter master gave them, so FreeField4 is not sent. The operator name goes in slot 18
        /// and the profile ID in slot 20.
        /// </summary>
        public static int SetLOBProfilePasswordPolicy(ServersParameters pValue, string ActionType, string LOBProfileID, string OperationBy)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                paramMST[0].Value = ActionType;
                paramMST[3].Value = pValue.AllowPasswordChange;
                paramMST[4].Value = pValue.MinimumPasswordAge;
                paramMST[5].Value = pValue.MaximumPasswordAge;
                paramMST[6].Value = pValue.UseGlobalPasswordPolicy;
                paramMST[7].Value = pValue.PasswordPolicyToUse;
                paramMST[8].Value = pValue.FreeField1;
                paramMST[9].Value = pValue.FreeField2;
                paramMST[10].Value = pValue.FreeField3;                
                paramMST[12].Value = pValue.FreeField5;
                paramMST[13].Value = pValue.FreeField6;
                paramMST[14].Value = pValue.FreeField7;
                paramMST[15].Value = pValue.FreeField8;

                paramMST[18].Value = OperationBy;
                paramMST[20].Value = LOBProfileID;

                // ReturnDataTable runs the procedure. The first cell of its first row is parsed as
                // the returned integer, and an empty table throws.
                return GetInt32Value(ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST).Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs the service-parameter procedure twice with the same parameter array. The first run
        /// uses the fixed action UNMAPCMDProfileTouserGroup, and the second uses the caller's
        /// action, whose first cell becomes the result. The order matters because the second run
        /// must follow the first. Unlike the password-policy setter, the operator ID goes in slot
        /// 1.
        /// </summary>
        public static int SetLOBProfileToUserGroup(ServersParameters pValue, string ActionType, string LOBProfileID, string OperationByID)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();

                paramMST[0].Value = ActionType;
                paramMST[1].Value = OperationByID;

                paramMST[3].Value = pValue.AllowPasswordChange;
                paramMST[4].Value = pValue.MinimumPasswordAge;
                paramMST[5].Value = pValue.MaximumPasswordAge;
                paramMST[6].Value = pValue.UseGlobalPasswordPolicy;
                paramMST[7].Value = pValue.PasswordPolicyToUse;
                paramMST[8].Value = pValue.FreeField1;
                paramMST[9].Value = pValue.FreeField2;
                paramMST[10].Value = pValue.FreeField3;                
                paramMST[12].Value = pValue.FreeField5;
                paramMST[13].Value = pValue.FreeField6;
                paramMST[14].Value = pValue.FreeField7;
                paramMST[15].Value = pValue.FreeField8;
                paramMST[20].Value = LOBProfileID;

                // Overwrites the action set above. Every other slot keeps the caller's values, so
                // the first run sees the same profile and policy fields.
                paramMST[0].Value = "UNMAPCMDProfileTouserGroup";
                // Only the procedure's side effects are wanted here. The reader is opened and
                // disposed at once, and its rows are never read. The using blocks dispose both the
                // reader and the connection.
                using (var sqlConnection = GetSqlConnection())
                using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection, CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST))
                {
                }

                // Restores the caller's action before the second run, so the two runs differ only
                // in slot 0.
                paramMST[0].Value = ActionType;
                return GetInt32Value(ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST).Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns a policy preview table for one profile. FreeField7 always goes to slot 14.
        /// FreeField8 goes to slot 15 only when the action is exactly lobpp_preview_log: the
        /// comparison is case-sensitive, and for any other action slot 15 keeps its prepared value.
        /// </summary>
        public static DataTable GetLOBProfilePasswordPolicyPreview(ServersParameters pValue, string LOBProfileID, string ActionType)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                paramMST[0].Value = ActionType;
                paramMST[14].Value = pValue.FreeField7;
                if (ActionType == "lobpp_preview_log")
                {
                    paramMST[15].Value = pValue.FreeField8;
                }
                paramMST[20].Value = LOBProfileID;

                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets only the fixed action lobpp_preview_all. No profile ID or free field is sent, so
        /// every other slot keeps its prepared value.
        /// </summary>
        public static DataTable GetLOBProfilePasswordPolicyPreview_All()
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                paramMST[0].Value = "lobpp_preview_all";
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Like the password preview but with the fixed action lobcp_preview. Only FreeField7 and
        /// the profile ID are sent.
        /// </summary>
        public static DataTable GetLOBProfileCommandPolicyPreview(ServersParameters pValue, string LOBProfileID)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                paramMST[0].Value = "lobcp_preview";
                paramMST[14].Value = pValue.FreeField7;
                paramMST[20].Value = LOBProfileID;
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same slots as the command preview, but the caller chooses the action and FreeField8 is
        /// always sent in slot 15.
        /// </summary>
        public static DataTable GetLOBProfileCommandPolicy(String srtActionType, ServersParameters pValue, string LOBProfileID)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();
                paramMST[0].Value = srtActionType;
                paramMST[14].Value = pValue.FreeField7;
                paramMST[15].Value = pValue.FreeField8;
                paramMST[20].Value = LOBProfileID;
                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", paramMST);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region "Arcos Report Scheduler - 2016"

        /// <summary>
        /// Shorthand for the action-taking overload with select_all.
        /// </summary>
        public static DataTable GetScheduleMaster()
        {
            try
            {
                return GetScheduleMaster("select_all");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads schedule rows through usp_SchedulerMaster, setting only the action slot and
        /// returning the first table.
        /// </summary>
        public static DataTable GetScheduleMaster(string ActionType)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_SchedulerMaster();
                paramMST[0].Value = ActionType;
                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_SchedulerMaster", paramMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes a schedule into twenty-eight positional slots. The schedule type is sent as its
        /// enum integer in text, so a type valued 4 becomes "4". That is the string
        /// GetScheduleMaster_EntityObject compares against when it reads the row back.
        /// </summary>
        public static int SetScheduleMaster(string ActionType, Schedule pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_SchedulerMaster();

                paramMST[0].Value = ActionType;
                paramMST[1].Value = pValue.ID;
                paramMST[2].Value = ((int)pValue.Type).ToString();
                paramMST[3].Value = pValue.Name;
                paramMST[4].Value = pValue.Description;
                paramMST[5].Value = pValue.StartTime;
                paramMST[6].Value = pValue.NextInvokeTime;
                paramMST[7].Value = pValue.ExpiryDate;
                paramMST[8].Value = GetBitValue(pValue.IsExpiryDate);
                // Slot 9 also receives StartTime, the same value as slot 5.
                paramMST[9].Value = pValue.StartTime;
                paramMST[10].Value = pValue.WorkingWeekDays;
                paramMST[11].Value = pValue.Interval;
                // TimeSpan.ToString gives the constant format. For example, 8 hours 30 minutes
                // becomes 08:30:00, which TimeSpan.Parse in the mapper reads back to the same
                // span.
                paramMST[12].Value = pValue.BetweenFromTime.ToString();
                paramMST[13].Value = pValue.BetweenToTime.ToString();
                paramMST[14].Value = pValue.MonthlyMonthsString;
                paramMST[15].Value = pValue.RecurringDays;
                paramMST[16].Value = pValue.MonthlyDatesString;
                paramMST[17].Value = pValue.MonthlyWeekDaysString;
                paramMST[18].Value = pValue.MonthlyDaysString;
                paramMST[19].Value = GetBitValue(pValue.MonthlyIsDays);
                paramMST[20].Value = GetBitValue(pValue.MonthlyIsWeeks);
                // Active is written with Get1OR0FromBoolean and read back with GetBooleanFrom1OR0.
                // The bit flags around it use GetBitValue on write and GetBooleanValue on read.
                paramMST[21].Value = Get1OR0FromBoolean(pValue.Active);
                // Enabled is an integer on the entity and is sent as is. The mapper reads it back
                // with GetInt32Value.
                paramMST[22].Value = pValue.Enabled;
                paramMST[23].Value = pValue.FreeField1;
                paramMST[24].Value = pValue.FreeField2;
                paramMST[25].Value = pValue.FreeField3;
                paramMST[26].Value = pValue.FreeField4;
                paramMST[27].Value = OperationBy;

                // Returns the first cell of the first result row as an integer, and an empty
                // result throws.
                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_SchedulerMaster", paramMST).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Rebuilds a schedule from one row by choosing the concrete type from asm_scheduletype: 1
        /// one-time, 2 daily, 3 weekly, 4 interval, 5 monthly. The checks are independent ifs, so
        /// only the matching one runs. Any other type leaves the object null, so the first common
        /// assignment throws and the method returns null. A blank or malformed time column also
        /// ends in null.
        /// </summary>
        public static Schedule GetScheduleMaster_EntityObject(DataRow pDataRow)
        {
            Schedule objSchedule = null;

            try
            {
                if (pDataRow["asm_scheduletype"].ToString() == "1")
                {
                    // The one-time, daily and weekly constructors take the same four values: name,
                    // start, description and stop time.
                    objSchedule = new OneTimeSchedule(pDataRow["asm_schedulename"].ToString(), ConvertToDateTime(pDataRow["asm_starttime"].ToString()), pDataRow["asm_description"].ToString(), ConvertToDateTime(pDataRow["asm_stoptime"].ToString()));
                }

                // Interval schedules store asm_interval in hours, and the constructor takes
                // seconds, so the value is multiplied by 3,600; for example, 2 hours becomes
                // 7,200 s.
                if (pDataRow["asm_scheduletype"].ToString() == "4") //Interval
                {
                    //Here Convert 1 hour to Seconds
                    objSchedule = new IntervalSchedule(pDataRow["asm_schedulename"].ToString(), ConvertToDateTime(pDataRow["asm_starttime"].ToString()), pDataRow["asm_description"].ToString(), ConvertToDateTime(pDataRow["asm_stoptime"].ToString()), (GetInt32Value(pDataRow["asm_interval"].ToString()) * 3600), TimeSpan.Parse(pDataRow["asm_fromtime"].ToString()), TimeSpan.Parse(pDataRow["asm_totime"].ToString()));
                }

                if (pDataRow["asm_scheduletype"].ToString() == "2")
                {
                    objSchedule = new DailySchedule(pDataRow["asm_schedulename"].ToString(), ConvertToDateTime(pDataRow["asm_starttime"].ToString()), pDataRow["asm_description"].ToString(), ConvertToDateTime(pDataRow["asm_stoptime"].ToString()));
                }
                if (pDataRow["asm_scheduletype"].ToString() == "3")
                {
                    // The weekly constructor gets no weekday list. The weekdays come later from
                    // asm_workingweekdays, which is assigned for every type.
                    objSchedule = new WeeklySchedule(pDataRow["asm_schedulename"].ToString(), ConvertToDateTime(pDataRow["asm_starttime"].ToString()), pDataRow["asm_description"].ToString(), ConvertToDateTime(pDataRow["asm_stoptime"].ToString()));
                }
                if (pDataRow["asm_scheduletype"].ToString() == "5")
                {
                    // Monthly schedules also take the months, dates, week-sequence and month-day
                    // strings as stored. The constructor gets them as raw text.
                    objSchedule = new MonthlySchedule(pDataRow["asm_schedulename"].ToString(), ConvertToDateTime(pDataRow["asm_starttime"].ToString()), pDataRow["asm_description"].ToString(), ConvertToDateTime(pDataRow["asm_stoptime"].ToString()), pDataRow["asm_months"].ToString(), pDataRow["asm_dates"].ToString(), pDataRow["asm_weeksequence"].ToString(), pDataRow["asm_month_days"].ToString());
                }

                // From here on the fields are set on the base type for every schedule type. Start
                // and stop are assigned again after construction, and the stored next invocation
                // time from asm_nexttime replaces whatever the constructor set.
                objSchedule.StartTime = ConvertToDateTime(pDataRow["asm_starttime"].ToString());
                objSchedule.NextInvokeTime = ConvertToDateTime(pDataRow["asm_nexttime"].ToString());
                objSchedule.ExpiryDate = ConvertToDateTime(pDataRow["asm_stoptime"].ToString());
                // TimeSpan.Parse throws on an empty or malformed cell, for example a null
                // asm_fromtime. The catch then turns that into a null schedule.
                objSchedule.BetweenFromTime = TimeSpan.Parse(pDataRow["asm_fromtime"].ToString());
                objSchedule.BetweenToTime = TimeSpan.Parse(pDataRow["asm_totime"].ToString());
                objSchedule.WorkingWeekDays = pDataRow["asm_workingweekdays"].ToString();
                objSchedule.ID = GetInt32Value(pDataRow["asm_id"].ToString());
                objSchedule.Enabled = GetInt32Value(pDataRow["asm_enabled"].ToString());
                // Active is stored as 1 or 0, while the monthly and stop flags below go through
                // GetBooleanValue, matching how SetScheduleMaster writes each one.
                objSchedule.Active = GetBooleanFrom1OR0(pDataRow["asm_active"].ToString());
                objSchedule.RecurringDays = GetInt32Value(pDataRow["asm_recurringday"].ToString());
                objSchedule.FreeField1 = pDataRow["asm_freefield1"].ToString();
                objSchedule.FreeField2 = pDataRow["asm_freefield2"].ToString();
                objSchedule.FreeField3 = pDataRow["asm_freefield3"].ToString();
                objSchedule.FreeField4 = pDataRow["asm_freefield4"].ToString();

                objSchedule.MonthlyIsDays = GetBooleanValue(pDataRow["asm_month_isdays"].ToString());
                objSchedule.MonthlyIsWeeks = GetBooleanValue(pDataRow["asm_month_isweeks"].ToString());
                objSchedule.IsExpiryDate = GetBooleanValue(pDataRow["asm_isstop"].ToString());

                // Schedule audit fields live on CommonDetails, not on the Properties object the
                // other entities in this file use.
                objSchedule.CommonDetails.CreatedBy = pDataRow["asm_created_by"].ToString();
                objSchedule.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["asm_created_on"].ToString());
                return objSchedule;
            }
            catch
            {
                // Every failure, including an unknown schedule type, ends here with a null result.
                objSchedule = null;
                return objSchedule;
            }
            finally
            {
                objSchedule = null;
            }
        }
        #endregion

        #region "Report Configuration - 2016"
        /// <summary>
        /// The PIN mailer PDF password switch, read like the other switches but with 52 as the
        /// second argument. A missing or empty configuration counts as false.
        /// </summary>
        public static bool IsPinMailerAutoGeneratePasswordForPDF()
        {
            try
            {
                DataTable odtblConfigurationDetails;
                odtblConfigurationDetails = GetARCOSConfig("", "52", "0");

                if (odtblConfigurationDetails != null)
                {
                    if (odtblConfigurationDetails.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(odtblConfigurationDetails.Rows[0]["aps_defaultvalue"].ToString());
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
        /// Delegates with parent report ID "0".
        /// </summary>
        public static DataTable GetARCOSReportMaster(string ActionType)
        {
            try
            {
                return GetARCOSReportMaster(ActionType, "0");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The parent report ID goes in slot 1 of the usp_GetARCOSReport parameters, and the first
        /// result table is returned.
        /// </summary>
        public static DataTable GetARCOSReportMaster(string ActionType, string pParentReportID)
        {
            try
            {
                SqlParameter[] ParamMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetARCOSReport();
                ParamMST[0].Value = ActionType;
                ParamMST[1].Value = pParentReportID;
                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetARCOSReport", ParamMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Uses the same procedure and slot 1 as the report-master read, but fixes the action to
        /// selectreportcontrols and sends a report ID in that slot instead of a parent ID.
        /// </summary>
        public static DataTable GetARCOSReportControls(string ReportID)
        {
            try
            {
                SqlParameter[] ParamMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetARCOSReport();
                ParamMST[0].Value = "selectreportcontrols";
                ParamMST[1].Value = ReportID;
                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetARCOSReport", ParamMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Delegates to the three-argument overload with "0" for both the report ID and the parent
        /// ID.
        /// </summary>
        public static DataTable GetScheduledReports(string ActionType)
        {
            try
            {
                return GetScheduledReports(ActionType, "0","0");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Filters by scheduler: the scheduler master ID goes in slot 17, the same slot
        /// SetScheduledReports uses for SchedulerID.
        /// </summary>
        public static DataTable GetScheduledReports(string ActionType, string pSchedulerMasterID)
        {
            try
            {
                SqlParameter[] ParamMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetScheduledReports();
                ParamMST[0].Value = ActionType;
                ParamMST[17].Value = pSchedulerMasterID;

                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetScheduledReports", ParamMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Only the report ID is sent, in slot 1. pReportParentID is not assigned to any parameter.
        /// </summary>
        public static DataTable GetScheduledReports(string ActionType, string pReportID, string pReportParentID)
        {
            try
            {
                SqlParameter[] ParamMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetScheduledReports();
                ParamMST[0].Value = ActionType;
                ParamMST[1].Value = pReportID;

                DataTable oDataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetScheduledReports", ParamMST).Tables[0];
                return oDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes a scheduled report into thirty-two positional slots of
        /// usp_GetORSetScheduledReports, in the order the parameter master defines. It returns the
        /// first cell of the first result row as an integer.
        /// </summary>
        public static int SetScheduledReports(string ActionType, ScheduleReports pValue, string OperationBy)
        {
            try
            {
                SqlParameter[] paramMST = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetScheduledReports();
                paramMST[0].Value = ActionType;
                paramMST[1].Value = pValue.CommonDetails.ID;
                paramMST[2].Value = pValue.ReportParentID;
                paramMST[3].Value = pValue.ReportID;
                paramMST[4].Value = pValue.ScheduledReportName;
                paramMST[5].Value = pValue.LOBID;
                // DateFrom goes through Convert.ToDateTime and then the shared formatter. A null
                // value converts to DateTime.MinValue, and unparsable text throws FormatException,
                // which is rethrown to the caller.
                paramMST[6].Value = CommonFunctionsUtils.GetFormatedDateAsString(System.Convert.ToDateTime(pValue.DateFrom));
                // Each date is followed by its same-day flag, sent as a bit, and that flag's
                // companion _Pre value. DateTo below uses the same three-slot pattern.
                paramMST[7].Value = GetBitValue(pValue.DateFrom_SameDay);
                paramMST[8].Value = pValue.DateFrom_SameDay_Pre;
                paramMST[9].Value = CommonFunctionsUtils.GetFormatedDateAsString(System.Convert.ToDateTime(pValue.DateTo));
                paramMST[10].Value = GetBitValue(pValue.DateTo_SameDay);
                paramMST[11].Value = pValue.DateTo_SameDay_Pre;
                paramMST[12].Value = pValue.UserGroupID;
                paramMST[13].Value = pValue.ServiceGroupID;
                paramMST[14].Value = pValue.UserID;
                paramMST[15].Value = pValue.Service;
                paramMST[16].Value = pValue.ServiceType;
                // SchedulerID links this report to a schedule-master row. The two-argument
                // GetScheduledReports reads that same slot back as a filter.
                paramMST[17].Value = pValue.SchedulerID;
                paramMST[18].Value = GetBitValue(pValue.IsActive);
                paramMST[19].Value = pValue.EmailToUserID;
                paramMST[20].Value = pValue.EmailToID;
                paramMST[21].Value = pValue.EmailSubject;
                paramMST[22].Value = pValue.EmailBody;
                paramMST[23].Value = pValue.FreeField1;
                paramMST[24].Value = pValue.FreeField2;
                paramMST[25].Value = pValue.FreeField3;
                paramMST[26].Value = pValue.FreeField4;
                paramMST[27].Value = pValue.FreeField5;
                paramMST[28].Value = pValue.FreeField6;
                paramMST[29].Value = pValue.FreeField7;
                paramMST[30].Value = pValue.FreeField8;
                paramMST[31].Value = OperationBy;
                return GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetORSetScheduledReports", paramMST).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #endregion
    }
}
