/*
 * Static helpers on the shared CommonFunctions class that run stored procedures for several areas:
 * onboarding domain configuration, linked domains, service types, user-to-server mapping uploads,
 * server and LOB-wise configuration, password reset failure alerts and API mapping. A few helpers
 * read single settings through GetARCOSConfig. Most methods take a parameter array from
 * objUSPSqlParameterMaster, fill it by index in the order the procedure expects, and run it
 * through SqlHelper on GetSqlConnection or through ReturnDataTable and ExecuteNonQuery. Error
 * handling differs from method to method: some rethrow, some return null, 0 or -1, and some show a
 * message box. The mapping methods share the static MstFileID. A successful upload sets it from
 * slot 17 of its parameters, and every later mapping call sends it back in slot 14.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ARCOSDataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalveRel
{
    public static partial class CommonFunctions
    {
        #region "Onboarding Configuration"

        /// <summary>
        /// Writes one onboarding configuration row. It copies all 26 fields of the parameter object
        /// into the procedure's parameter array and runs usp_GetOrSetUserServiceOnboardingConfig
        /// without reading any result.
        /// </summary>
        public static int ModifyUserServiceOnboardingConfig(global::EvdaNia.ARCOSOnBoardingConfigParameter configParameter)
        {
            try
            {
                // Values are set by position, so slots 0 through 25 must stay in the same order as
                // the array returned by this builder. Adding or moving a field means changing both
                // places together.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOnBoardingConfigData();
                sqlparameter[0].Value = configParameter.ActionType;
                sqlparameter[1].Value = configParameter.ConfigID;
                sqlparameter[2].Value = configParameter.Domain;
                sqlparameter[3].Value = configParameter.UserExtension;
                sqlparameter[4].Value = configParameter.UserGroupExtension;
                sqlparameter[5].Value = configParameter.ServerGroupExt;
                sqlparameter[6].Value = configParameter.Separator;
                sqlparameter[7].Value = configParameter.LOB;
                sqlparameter[8].Value = configParameter.Freefield1;
                sqlparameter[9].Value = configParameter.Freefield2;
                sqlparameter[10].Value = configParameter.Freefield3;
                sqlparameter[11].Value = configParameter.Freefield4;
                sqlparameter[12].Value = configParameter.Freefield5;
                sqlparameter[13].Value = configParameter.IsActive;
                sqlparameter[14].Value = configParameter.IsPrefix;
                sqlparameter[15].Value = configParameter.OperationBy;
                sqlparameter[16].Value = configParameter.ServiceType;
                sqlparameter[17].Value = configParameter.Parameter1;
                sqlparameter[18].Value = configParameter.Parameter2;
                sqlparameter[19].Value = configParameter.Parameter3;
                sqlparameter[20].Value = configParameter.Parameter4;
                sqlparameter[21].Value = configParameter.OnBoardingType;
                sqlparameter[22].Value = configParameter.UserGroups;
                sqlparameter[23].Value = configParameter.ServerGroups;
                sqlparameter[24].Value = configParameter.UserName;
                sqlparameter[25].Value = configParameter.Password;

                // The method returns 1 whenever the call does not throw, whatever the row count
                // is. Any exception is rethrown to the caller.
                SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetOrSetUserServiceOnboardingConfig", sqlparameter);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only ActionType is set. Every other field of the parameter object keeps its default when
        /// it is passed to GetUserServiceOnboardingConfig, so the action alone selects what comes
        /// back.
        /// </summary>
        public static DataTable GetOnboardingConfig(string pActionType)
        {
            try
            {
                global::EvdaNia.ARCOSOnBoardingConfigParameter configParameter = new global::EvdaNia.ARCOSOnBoardingConfigParameter();
                configParameter.ActionType = pActionType;
                DataTable dataTable = CommonFunctions.GetUserServiceOnboardingConfig(configParameter);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when the first cell of the first row, parsed by GetInt32Value, is
        /// greater than zero. A null table or an empty table gives false, and any exception gives
        /// true.
        /// </summary>
        public static bool IsDomainNameConfigAllreadyAvailable(string DomainName, string ID)
        {
            try
            {
                global::EvdaNia.ARCOSOnBoardingConfigParameter configParameter = new global::EvdaNia.ARCOSOnBoardingConfigParameter();
                configParameter.ActionType = "IsDomainNameConfigAllreadyAvailable";
                configParameter.Domain = DomainName;
                // ID is converted with Convert.ToInt32. A null string becomes 0, while a
                // non-numeric string such as "abc" throws a FormatException, which the catch below
                // turns into true.
                configParameter.OnBoardingType = System.Convert.ToInt32(ID);
                DataTable dataTable = CommonFunctions.GetUserServiceOnboardingConfig(configParameter);

                if (dataTable != null)
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        // For example, a first cell of "2" returns true, and "0" or a negative
                        // count returns false.
                        if (GetInt32Value(dataTable.Rows[0][0].ToString()) > 0)
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any failure, such as a database error or a bad ID, is reported as "already
                // available" rather than as false.
                return true;
            }
        }

        /// <summary>
        /// Dispatches on strOperation. For "insert", it writes the row and then returns the value
        /// found by the availability lookup. For "update", it writes the row, including ConfigID,
        /// and returns 1. Any other operation, or any exception, returns -1.
        /// </summary>
        public static int CreateUpdateDomainConfig(global::EvdaNia.ConfigMapping pValue, string strOperation)
        {
            try
            {


                // The comparison is exact and case-sensitive, so "Insert" or "UPDATE" falls
                // through to the -1 at the end.
                if (strOperation == "insert")
                {
                    global::EvdaNia.ARCOSOnBoardingConfigParameter configParameter = new global::EvdaNia.ARCOSOnBoardingConfigParameter();
                    configParameter.ActionType = "insert";
                    configParameter.Domain = pValue.Domain;
                    configParameter.UserExtension = pValue.UserExt;
                    configParameter.UserGroupExtension = pValue.UserGroupExt;
                    configParameter.ServerGroupExt = pValue.ServerGroupExt;
                    configParameter.LOB = pValue.LOB;
                    configParameter.Separator = pValue.Separator;
                    configParameter.Freefield1 = pValue.Freefield1;
                    configParameter.Freefield2 = pValue.Freefield2;
                    configParameter.Freefield3 = pValue.Freefield3;
                    configParameter.Freefield4 = pValue.Freefield4;
                    configParameter.Freefield5 = pValue.Freefield5;
                    configParameter.IsPrefix = pValue.IsPrefix;
                    configParameter.IsActive = pValue.IsActive;
                    configParameter.OperationBy = pValue.OperationBy;
                    configParameter.ServiceType = pValue.ServiceType;
                    configParameter.Parameter1 = pValue.Parameter1;
                    configParameter.Parameter2 = pValue.Parameter2;
                    configParameter.Parameter3 = pValue.Parameter3;
                    configParameter.Parameter4 = pValue.Parameter4;
                    configParameter.OnBoardingType = pValue.OnBoardingType;
                    configParameter.UserGroups = pValue.UserGroups;
                    configParameter.ServerGroups = pValue.ServerGroups;
                    configParameter.UserName = pValue.UserName;
                    configParameter.Password = pValue.Password;
                    // The return value of ModifyUserServiceOnboardingConfig is ignored. If it
                    // rethrows, control goes to the catch below, and the method returns -1.
                    ModifyUserServiceOnboardingConfig(configParameter);

                    // After the insert, a fresh parameter object re-runs the availability action
                    // for the same domain and onboarding type, so the caller gets whatever value
                    // the procedure reports for that pair.
                    configParameter = new global::EvdaNia.ARCOSOnBoardingConfigParameter();
                    configParameter.ActionType = "IsDomainNameConfigAllreadyAvailable";
                    configParameter.Domain = pValue.Domain;
                    configParameter.OnBoardingType = pValue.OnBoardingType;
                    DataTable dataTable = CommonFunctions.GetUserServiceOnboardingConfig(configParameter);

                    // If the lookup returns no rows, Rows[0] throws. The catch then turns that
                    // into -1, even though the insert itself already ran.
                    return GetInt32Value(dataTable.Rows[0][0].ToString());
                }
                else if (strOperation == "update")
                {
                    global::EvdaNia.ARCOSOnBoardingConfigParameter configParameter = new global::EvdaNia.ARCOSOnBoardingConfigParameter();
                    configParameter.ActionType = "update";
                    configParameter.Domain = pValue.Domain;
                    configParameter.UserExtension = pValue.UserExt;
                    configParameter.UserGroupExtension = pValue.UserGroupExt;
                    configParameter.ServerGroupExt = pValue.ServerGroupExt;
                    configParameter.LOB = pValue.LOB;
                    configParameter.Separator = pValue.Separator;
                    configParameter.Freefield1 = pValue.Freefield1;
                    configParameter.Freefield2 = pValue.Freefield2;
                    configParameter.Freefield3 = pValue.Freefield3;
                    configParameter.Freefield4 = pValue.Freefield4;
                    configParameter.Freefield5 = pValue.Freefield5;
                    configParameter.IsPrefix = pValue.IsPrefix;
                    configParameter.IsActive = pValue.IsActive;
                    configParameter.OperationBy = pValue.OperationBy;
                    configParameter.ServiceType = pValue.ServiceType;
                    configParameter.Parameter1 = pValue.Parameter1;
                    configParameter.Parameter2 = pValue.Parameter2;
                    configParameter.Parameter3 = pValue.Parameter3;
                    configParameter.Parameter4 = pValue.Parameter4;
                    configParameter.OnBoardingType = pValue.OnBoardingType;
                    configParameter.UserGroups = pValue.UserGroups;
                    configParameter.ServerGroups = pValue.ServerGroups;
                    configParameter.UserName = pValue.UserName;
                    configParameter.Password = pValue.Password;
                    // ConfigID is set only on the update path, so an insert sends ConfigID at its
                    // default value.
                    configParameter.ConfigID = pValue.ConfigID;
                    ModifyUserServiceOnboardingConfig(configParameter);
                    return 1;
                }
                // Reached only when strOperation is neither "insert" nor "update".
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        #endregion "Onboarding Configuration"

        #region

        /// <summary>
        /// Asks GetSelectData for the "GetPrivelegedAccountServers" action with sad_isactive set to
        /// 1. Exceptions are rethrown.
        /// </summary>
        public static DataTable GetPrivelegedAccountServers()
        {
            try
            {
                global::EvdaNia.ARCOSCommonSelectParameter selectparameter = new global::EvdaNia.ARCOSCommonSelectParameter();
                selectparameter.ActionType = "GetPrivelegedAccountServers";
                selectparameter.sad_isactive = 1;
                DataTable dataTable = GetSelectData(selectparameter);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "Service Configuration Steup"

        /// <summary>
        /// Get Session Title Configuration
        /// </summary>
        public static string GetSessionTitleConfiguiration()
        {
            // This default list is returned when the setting has no rows, when the table is null,
            // or when reading it fails.
            string tName = "IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE";
            try
            {
                // The session title format is the aps_defaultvalue of the first row returned for
                // key "160". Only the first row is used.
                DataTable m_dtSessionTitle = CommonFunctions.GetARCOSConfig("", "160", "1");
                if (m_dtSessionTitle != null)
                {
                    if (m_dtSessionTitle.Rows.Count > 0)
                    {
                        return m_dtSessionTitle.Rows[0]["aps_defaultvalue"].ToString();
                    }
                    else
                    {
                        return tName;
                    }
                }
                else
                {
                    return tName;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a message box instead of propagating, and the
                // method still returns the default list.
                MessageBox.Show(ex.Message, "Error-Session Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return tName;
            }
        }
        /// <summary>
        /// Each read of this property queries GetARCOSConfig for key "197", because nothing is
        /// cached. It returns the first row's aps_defaultvalue as an int, or 0 when there are no
        /// rows or the query fails.
        /// </summary>
        public static int BiometricFingerPrintDevice
        {
            get
            {
                int sts = 0;
                try
                {
                    DataTable m_dtBioMatric = CommonFunctions.GetARCOSConfig("", "197", "1");
                    if (m_dtBioMatric != null)
                        if (m_dtBioMatric.Rows.Count > 0)
                        {
                            return GetInt32Value(m_dtBioMatric.Rows[0]["aps_defaultvalue"].ToString());
                        }
                    return sts;
                }
                catch (Exception exp)
                {
                    // ShowDatabaseError reports the failure. The property then returns 0 rather
                    // than throwing.
                    ShowDatabaseError(exp);
                    return sts;
                }
            }
        }

        /// <summary>
        /// To get whether user needs to onboard-ARCOS Active Users
        /// </summary>
        public static bool ARCOSDomainOnBoarding()
        {
            try
            {

                // Reads key "161". GetBooleanFrom1OR0 turns the stored value into a bool, and a
                // missing table or missing row gives false.
                DataTable m_dtARCOSDomainOnBoarding = CommonFunctions.GetARCOSConfig("", "161", "1");
                if (m_dtARCOSDomainOnBoarding != null)
                    if (m_dtARCOSDomainOnBoarding.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(m_dtARCOSDomainOnBoarding.Rows[0]["aps_defaultvalue"].ToString());
                    }
                return false;

            }
            catch (Exception exp)
            {
                ShowDatabaseError(exp);
                return false;
            }

        }

        /// <summary>
        /// To get whether debug logs are enabled
        /// </summary>
        public static bool ARCOSIsDebugLogsEnabled()
        {
            try
            {

                // This follows the same pattern as the onboarding flag above, using key "162".
                DataTable m_dtIsDebugLogsEnabled = CommonFunctions.GetARCOSConfig("", "162", "1");
                if (m_dtIsDebugLogsEnabled != null)
                    if (m_dtIsDebugLogsEnabled.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(m_dtIsDebugLogsEnabled.Rows[0]["aps_defaultvalue"].ToString());
                    }
                return false;

            }
            catch (Exception exp)
            {
                ShowDatabaseError(exp);
                return false;
            }

        }

        /// <summary>
        /// To get the debug log file path
        /// </summary>
        public static string ARCOSDebugLogFilePath()
        {
            try
            {

                // Reads key "163" as a plain string with no conversion.
                DataTable m_dtDebugLogFilePath = CommonFunctions.GetARCOSConfig("", "163", "1");
                if (m_dtDebugLogFilePath != null)
                    if (m_dtDebugLogFilePath.Rows.Count > 0)
                    {
                        return m_dtDebugLogFilePath.Rows[0]["aps_defaultvalue"].ToString();
                    }
                return "C://";

            }
            catch (Exception exp)
            {
                ShowDatabaseError(exp);
                return "C://";
            }

        }

        #endregion "Service Configuration Steup"

        /// <summary>
        /// To Get Password Change Queue Log
        /// </summary>
        public static DataTable GetPasswordChangeLog(global::EvdaNia.ViewPasswordChangeLogParams pvalue)
        {
            try
            {
                // Slots 0 and 1 are fixed at 1 and 0 on every call. Only the FilterFrom and
                // FilterTo values from the caller vary.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetAllPasswordChangeQueueLog();
                sqlparameter[0].Value = 1;
                sqlparameter[1].Value = 0;
                sqlparameter[2].Value = pvalue.FilterFrom;
                sqlparameter[3].Value = pvalue.FilterTo;
                DataSet dataSet = SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetAllPasswordChangeQueueLog", sqlparameter);
                // Only the first result set is returned. If the procedure yields none, the index
                // throws, and the error is rethrown.
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds its two parameters inline rather than through objUSPSqlParameterMaster. It calls
        /// usp_GetSelectData with the fixed action "GetLinkedDomain" and the given sad_id.
        /// </summary>
        public static System.Data.DataTable GetLinkedDomain(int domain)
        {
            try
            {
                SqlParameter[] sqlparameter = new SqlParameter[]{ 
                new SqlParameter("@ActionType",SqlDbType.VarChar,100),
                new SqlParameter("@sad_id", SqlDbType.Int)};
                sqlparameter[0].Value = "GetLinkedDomain";
                sqlparameter[1].Value = domain;
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetSelectData", sqlparameter).Tables[0];
            }
            catch (System.Exception)
            {
            }
            // Any exception is swallowed, so null covers both a failed call and a call that could
            // not run.
            return null;
        }

        /// <summary>
        /// Modify linked domain details
        /// </summary>
        public static int SetLinkedDomainDetails(global::EvdaNia.ARCOSLinkedDomainParameter linkedDomainParameter)
        {
            try
            {
                // Fills the same ten slots, in the same order, as GetLinkedDomainDetails. The two
                // methods differ only in whether a result table is read.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetorSetLinkedDomain();
                sqlparameter[0].Value = linkedDomainParameter.ActionType;
                sqlparameter[1].Value = linkedDomainParameter.Domain;
                sqlparameter[2].Value = linkedDomainParameter.LinkedDomain;
                sqlparameter[3].Value = linkedDomainParameter.IsActive;
                sqlparameter[4].Value = linkedDomainParameter.FreeField1;
                sqlparameter[5].Value = linkedDomainParameter.FreeField2;
                sqlparameter[6].Value = linkedDomainParameter.FreeField3;
                sqlparameter[7].Value = linkedDomainParameter.FreeField4;
                sqlparameter[8].Value = linkedDomainParameter.FreeField5;
                sqlparameter[9].Value = linkedDomainParameter.OperationBy;
                SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetorSetLinkedDomain", sqlparameter);
                // Returns 1 on success and 0 on any exception. No error detail reaches the caller.
                return 1;
            }
            catch (System.Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Get linked domain information
        /// </summary>
        public static System.Data.DataTable GetLinkedDomainDetails(global::EvdaNia.ARCOSLinkedDomainParameter linkedDomainParameter)
        {
            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetorSetLinkedDomain();
                sqlparameter[0].Value = linkedDomainParameter.ActionType;
                sqlparameter[1].Value = linkedDomainParameter.Domain;
                sqlparameter[2].Value = linkedDomainParameter.LinkedDomain;
                sqlparameter[3].Value = linkedDomainParameter.IsActive;
                sqlparameter[4].Value = linkedDomainParameter.FreeField1;
                sqlparameter[5].Value = linkedDomainParameter.FreeField2;
                sqlparameter[6].Value = linkedDomainParameter.FreeField3;
                sqlparameter[7].Value = linkedDomainParameter.FreeField4;
                sqlparameter[8].Value = linkedDomainParameter.FreeField5;
                sqlparameter[9].Value = linkedDomainParameter.OperationBy;
                // Returns the first result table. A failure gives null, because the exception is
                // swallowed.
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetorSetLinkedDomain", sqlparameter).Tables[0];
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// get info to export session details
        /// </summary>
        public static DataTable GetSessionDetailsForExport(string actionType, long sessionID)
        {
            try
            {
                // The action and the session ID are the only inputs. Any failure, including a
                // missing result set, ends in null.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetSessionDetailsForExport();
                sqlparameter[0].Value = actionType;
                sqlparameter[1].Value = sessionID;
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetSessionDetailsForExport", sqlparameter).Tables[0];
            }
            catch
            {
            }
            return null;
        }

        #region

        public static DataTable GetAllServiceTypes(string actionType)
        {
            try
            {
                // Reuses the create/update parameter set with only the action filled, so a listing
                // action shares the procedure used for writes.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateServiceType();
                sqlparameter[0].Value = actionType;
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_CreateUpdateServiceType", sqlparameter).Tables[0];
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Maps one row with columns tbv_id, tbv_code and tbv_description into a ServiceTypes
        /// object. It returns null if any column is missing or tbv_id is not an integer, for
        /// example when it is DBNull, which becomes "" and fails to parse.
        /// </summary>
        public static global::EvdaNia.ServiceTypes GetUsersEntityObject_ServiceType(DataRow pDataRow)
        {
            global::EvdaNia.ServiceTypes pResult = new global::EvdaNia.ServiceTypes();
            try
            {
                pResult.TBVID = Convert.ToInt32(pDataRow["tbv_id"].ToString());
                pResult.TbvCode = pDataRow["tbv_code"].ToString();
                pResult.TbvDescription = pDataRow["tbv_description"].ToString();
                return pResult;
            }
            catch
            {
                pResult = null;
                return pResult;
            }
            finally
            {
                pResult = null;
            }
        }

        public static global::EvdaNia.ServiceTypes GetUsersEntityObject_ServiceType_CommaneProfile(DataRow pDataRow)
        {
            global::EvdaNia.ServiceTypes pResult = new global::EvdaNia.ServiceTypes();
            try
            {
                pResult.TBVID = Convert.ToInt32(pDataRow["tbv_id"].ToString());
                // Unlike the mapper above, TbvCode is filled from the tbv_IsCommandProfiler column
                // rather than tbv_code.
                pResult.TbvCode = pDataRow["tbv_IsCommandProfiler"].ToString();
                pResult.TbvDescription = pDataRow["tbv_description"].ToString();
                return pResult;
            }
            catch
            {
                pResult = null;
                return pResult;
            }
            finally
            {
                pResult = null;
            }
        }

        public static int CreateUpdateServiceType(global::EvdaNia.ServiceTypes pValue)
        {
            try
            {
                // Only slots 0, 1, 3 and 6 are set here: the action, the ID, the code and the
                // creator. The other slots keep whatever the builder gives them.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateServiceType();
                sqlparameter[0].Value = pValue.ActionType;
                sqlparameter[1].Value = pValue.TBVID;
                sqlparameter[3].Value = pValue.TbvCode;
                sqlparameter[6].Value = pValue.CommonDetails.CreatedBy;
                // ExecuteScalar returns the first column of the first row. Convert.ToInt32 maps a
                // null result to 0, while a DBNull result throws and ends in -1.
                object objectid = SqlHelper.ExecuteScalar(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_CreateUpdateServiceType", sqlparameter);
                return Convert.ToInt32(objectid);
            }
            catch (Exception exp)
            {
                // Failures, including a null CommonDetails, are shown in a message box, and the
                // method returns -1.
                MessageBox.Show(exp.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        public static int CreateUpdateServiceTypeDescription(global::EvdaNia.ServiceTypes pValue)
        {
            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateServiceType();
                sqlparameter[0].Value = pValue.ActionType;
                sqlparameter[1].Value = pValue.TBVID;
                // This method matches CreateUpdateServiceType except that slot 4 carries the
                // description and slot 3 is left unset.
                sqlparameter[4].Value = pValue.TbvDescription;
                sqlparameter[6].Value = pValue.CommonDetails.CreatedBy;
                object objectid = SqlHelper.ExecuteScalar(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_CreateUpdateServiceType", sqlparameter);
                return Convert.ToInt32(objectid);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }
        #endregion
        #region mapping

        /// <summary>
        /// Process-wide file ID held in the static _MstFileID. It is written after a successful
        /// upload and read by every mapping parameter build.
        /// </summary>
        public static long MstFileID
        {
            get { return CommonFunctions._MstFileID; }
            set { CommonFunctions._MstFileID = value; }
        }

        public static DataSet GetUsersAndServerAndGroup()
        {

            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUsersServicesGroupsMapping();
                // The only set parameter is an empty string. The whole DataSet is returned, so
                // callers pick out its tables by position.
                sqlparameter[0].Value = "";
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetUsersServicesGroupsMapping", sqlparameter);

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        /// <summary>
        /// Builds the shared parameter array for usp_RecordUserServerMappingDetails. The action
        /// selects the operation, slots 1 to 13 and 15 to 16 come from the mapping object, and slot
        /// 14 comes from the shared MstFileID.
        /// </summary>
        private static SqlParameter[] UserServerMappingParameter(UserServerMapping objUserServerMapping, string ActionType)
        {
            try
            {
                SqlParameter[] sqlparameter = null;
                sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_RecordUserServerMappingDetails();
                sqlparameter[0].Value = Convert.ToString(ActionType);
                sqlparameter[1].Value = objUserServerMapping.FileName;
                sqlparameter[2].Value = objUserServerMapping.Created_by;
                sqlparameter[3].Value = objUserServerMapping.UserID;
                sqlparameter[4].Value = objUserServerMapping.UserName;
                sqlparameter[5].Value = objUserServerMapping.UserGroup_Id;
                sqlparameter[6].Value = objUserServerMapping.UserGroup_Name;
                sqlparameter[7].Value = objUserServerMapping.Service_ID;
                sqlparameter[8].Value = objUserServerMapping.Server_IP;
                sqlparameter[9].Value = objUserServerMapping.ServiceUserName;
                sqlparameter[10].Value = objUserServerMapping.ServerGroup_ID;
                sqlparameter[11].Value = objUserServerMapping.ServerGroupName;
                sqlparameter[12].Value = objUserServerMapping.Remarks;
                sqlparameter[13].Value = objUserServerMapping.Status;
                // Slot 14 comes from the static MstFileID, not from the object. Every action
                // therefore targets the file recorded by the most recent successful upload.
                sqlparameter[14].Value = MstFileID;
                sqlparameter[15].Value = objUserServerMapping.Valid_Remarks;
                sqlparameter[16].Value = objUserServerMapping.Valid_Status;
                return sqlparameter;

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        /// <summary>
        /// Runs the "Upload" action. If at least one row is affected, it stores the file ID from
        /// slot 17 into MstFileID for the calls that follow. It returns the affected-row count, or
        /// -1 on any exception.
        /// </summary>
        public static int UpldFile_UserServerMapping(UserServerMapping objUserServerMapping)
        {

            try
            {
                SqlParameter[] sqlparameter = UserServerMappingParameter(objUserServerMapping, "Upload");
                int sts = SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_RecordUserServerMappingDetails", sqlparameter);
                if (sts > 0)
                {
                    // Slot 17 is never filled by the builder and is read only after execution. It
                    // is read only when sts > 0, so a zero or negative count leaves the previous
                    // MstFileID in place.
                    MstFileID = Convert.ToInt64(sqlparameter[17].Value);
                }
                return sts;

            }
            catch (Exception)
            {

                return -1;

            }
        }

        public static int ImportFile_UserServerMapping(UserServerMapping objUserServerMapping)
        {

            try
            {
                SqlParameter[] sqlparameter = UserServerMappingParameter(objUserServerMapping, "Import");
                // This runs like the upload call except that no ID is read back and errors become
                // -1. The validate and mapping calls below rethrow instead.
                return SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_RecordUserServerMappingDetails", sqlparameter);

            }
            catch (Exception)
            {

                return -1;

            }
        }

        public static DataTable GetUserServerMappingDetails(UserServerMapping objUserServerMapping)
        {

            try
            {
                SqlParameter[] sqlparameter = UserServerMappingParameter(objUserServerMapping, "Select");
                // The "Select" action returns the first result table for the current MstFileID and
                // the given mapping fields.
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_RecordUserServerMappingDetails", sqlparameter).Tables[0];

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        public static int ValidateUserServiceDetails(UserServerMapping objUserServerMapping)
        {

            try
            {
                SqlParameter[] sqlparameter = UserServerMappingParameter(objUserServerMapping, "Validate");
                // Returns the affected-row count from the "Validate" action. Exceptions are
                // rethrown.
                return SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_RecordUserServerMappingDetails", sqlparameter);

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        public static int UserServiceMapping(UserServerMapping objUserServerMapping)
        {

            try
            {
                SqlParameter[] sqlparameter = UserServerMappingParameter(objUserServerMapping, "Mapping");
                // Returns the affected-row count from the "Mapping" action. Exceptions are
                // rethrown.
                return SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_RecordUserServerMappingDetails", sqlparameter);

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        public static DataTable CheckMappingDone()
        {

            try
            {
                // A new, empty mapping object is used, so apart from the "CheckMap" action only
                // MstFileID carries state from earlier calls.
                UserServerMapping objUserServerMapping = new UserServerMapping();
                SqlParameter[] sqlparameter = UserServerMappingParameter(objUserServerMapping, "CheckMap");
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_RecordUserServerMappingDetails", sqlparameter).Tables[0];

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        /// <summary>
        /// Returns a new table whose rows are in the order of the DataView sort expression. For
        /// example, colName "Name DESC" gives rows sorted by Name, descending.
        /// </summary>
        public static DataTable Sort(DataTable dt, string colName)
        {
            // string.Format with "{0}" yields colName unchanged, or an empty string when colName
            // is null.
            string strcol = string.Format("{0}", colName);
            // Setting the sort on the input table's DefaultView also leaves that table's default
            // view sorted, which is a visible side effect for the caller.
            dt.DefaultView.Sort = strcol;
            // ToTable copies the rows in view order into a new table. The caller's original table
            // keeps its own row order.
            dt = dt.DefaultView.ToTable();
            return dt;
        }
        #endregion

        #region "CommandControlCenter - ServerConfig"

        /// <summary>
        /// Create or Update Server Configuration in database
        /// </summary>
        public static int CreateUpdateARCOSServerConfig(string ActionType, string ServerConfigValue, string OperationBy)
        {
            try
            {
                // Only slot 0 (the action), slot 5 (the value) and slot 10 (the operator) are set.
                // The returned DataSet is discarded, and the method returns 1 unless the call
                // throws.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetARCOSServerConfiguration();
                sqlparameter[0].Value = ActionType;
                sqlparameter[5].Value = ServerConfigValue;
                sqlparameter[10].Value = OperationBy;
                SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetARCOSServerConfiguration", sqlparameter);
                return 1;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Get Server Configuration from database
        /// </summary>
        public static DataTable GetARCOSServerConfig(string ActionType)
        {
            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetARCOSServerConfiguration();
                sqlparameter[0].Value = ActionType;
                // Only the action is set. The first result table is returned, and errors are
                // rethrown.
                return SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetARCOSServerConfiguration", sqlparameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// convert string (12:30:00 PM) to Timespan (12:30:00)
        /// </summary>
        public static System.TimeSpan ConvertStringToTimespan(string strValue)
        {
            try
            {
                // Example: "1:30:00 PM" splits into "1", "30" and "00 PM".
                string[] strArrayValue = strValue.Split(':');
                // The AM/PM marker is read from the last segment, with or without a seconds part,
                // as in "1:30 PM" or "1:30:00 PM". 12 AM is changed to 0.
                string strMarker = strArrayValue[strArrayValue.Length - 1];
                // In that example, the marker contains PM and the hour 1 is not 12, so the hour
                // becomes 13. A PM hour of 12 stays 12.
                if (strMarker.Contains("PM") && Convert.ToInt32(strArrayValue[0].ToString()) != 12)
                    strArrayValue[0] = Convert.ToString(Convert.ToInt32(strArrayValue[0]) + 12);
                else if (strMarker.Contains("AM") && Convert.ToInt32(strArrayValue[0].ToString()) == 12)
                    strArrayValue[0] = "0";
                // Only the first two characters of the minutes segment are used, so seconds are
                // dropped. "13" plus "30" parses as 13:30:00, and "12:15 AM" becomes "0:15", which
                // is 00:15:00.
                return System.TimeSpan.Parse(strArrayValue[0] + ":" + strArrayValue[1].Substring(0, 2));
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                // On any parse failure, such as a one-digit minutes segment, the error is shown,
                // and the current time of day is returned instead of throwing.
                return DateTime.Now.TimeOfDay;
            }
        }

        #endregion "CommandControlCenter - ServerConfig"

        #region "CommandControlCenter - LOBServerConfig"

        /// <summary>
        /// Create or Update LOB wise global configuration in database
        /// </summary>
        public static int CreateLobWiseGlobalConfig(global::EvdaNia.ARCOSLobWiseGlobalConfiguration pSetting, string ActionType)
        {
            try
            {
                // Fills all 14 slots by position, from ConfigID through OperationOn. The result
                // DataSet is discarded, and the method returns 1 unless the call throws.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetARCOSLobWiseConfig();
                sqlparameter[0].Value = ActionType;
                sqlparameter[1].Value = pSetting.ConfigID;
                sqlparameter[2].Value = pSetting.LOBID;
                sqlparameter[3].Value = pSetting.DefaultValue;
                sqlparameter[4].Value = pSetting.LOBName;
                sqlparameter[5].Value = pSetting.IsActive;
                sqlparameter[6].Value = pSetting.FreeField1;
                sqlparameter[7].Value = pSetting.FreeField2;
                sqlparameter[8].Value = pSetting.FreeField3;
                sqlparameter[9].Value = pSetting.FreeField4;
                sqlparameter[10].Value = pSetting.FreeField5;
                sqlparameter[11].Value = pSetting.OperationBy;
                sqlparameter[12].Value = pSetting.OperationByID;
                sqlparameter[13].Value = pSetting.OperationOn;
                SqlHelper.ExecuteDataset(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "usp_GetOrSetARCOSLobWiseGlobalConfig", sqlparameter);
                return 1;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Get LOB wise global configuration from database
        /// </summary>
        public static DataTable GetLobWiseGlobalConfig(string pActionType, global::EvdaNia.ARCOSLobWiseGlobalConfiguration pValue)
        {
            try
            {
                // For reads, only the action, ConfigID and LOBID are sent. The other slots are
                // left as the builder returns them.
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetARCOSLobWiseConfig();
                sqlparameter[0].Value = pActionType;
                sqlparameter[1].Value = pValue.ConfigID;
                sqlparameter[2].Value = pValue.LOBID;
                DataTable dataTable = ReturnDataTable(System.Data.CommandType.StoredProcedure, "usp_GetOrSetARCOSLobWiseGlobalConfig", sqlparameter);
                return dataTable;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion "CommandControlCenter - LOBServerConfig"

        #region "Alert Configuration"

        public static DataTable GetManualPasswordResetFailureAlert(string pActionType, int PasswordHistoryID, string pOperationType)
        {
            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetPasswordResetFailure();
                sqlparameter[0].Value = pActionType;
                sqlparameter[1].Value = PasswordHistoryID;
                // An operation type of exactly "update" runs the procedure as a non-query and
                // returns null. Any other value, such as "select", returns the result table.
                if (pOperationType == "update")
                {
                    ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "usp_CreatePasswordHistoryLogAlert", sqlparameter);
                    return null;
                }
                else
                {
                    DataTable dataTable = ReturnDataTable(System.Data.CommandType.StoredProcedure, "usp_CreatePasswordHistoryLogAlert", sqlparameter);
                    return dataTable;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Loads the alert recipients for the history ID. For each row, it records one alert email
        /// through usp_CreatePasswordHistoryLogAlert, then returns 1. Exceptions are rethrown.
        /// </summary>
        public static int SetPasswordResetFailureAlertEmail(int PasswordHistoryID)
        {
            try
            {
                DataTable dt = GetManualPasswordResetFailureAlert("GetEmailIDForPasswordAlert", PasswordHistoryID, "select");
                foreach (DataRow dr in dt.Rows)
                {
                    // A fresh parameter array is built for each row so that values from the
                    // previous recipient never carry over.
                    SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetPasswordResetFailure();
                    sqlparameter[0].Value = "CreatePasswordHistoryLogAlertEmail";
                    sqlparameter[1].Value = PasswordHistoryID;

                    // Encrypted is compared as lowercase text, so a boolean column whose text is
                    // "True" also matches.
                    if (dr["Encrypted"].ToString().ToLower() == "true")
                    {
                        sqlparameter[7].Value = DecryptText(dr["aca_alertto_email"].ToString());
                        // A recipient whose decrypted address is empty is skipped, and no alert
                        // row is written for it.
                        if (sqlparameter[7].Value.ToString() == "")
                        {
                            continue;
                        }
                    }
                    else
                    {
                        sqlparameter[7].Value = dr["aca_alertto_email"].ToString();
                    }
                    sqlparameter[8].Value = dr["aca_alertto_id"].ToString();
                    // Slot 8 carries the recipient ID and slot 10 the server group ID of the row.
                    // Both are sent as strings.
                    sqlparameter[10].Value = Convert.ToString(dr["Server_GroupID"].ToString());
                    ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "usp_CreatePasswordHistoryLogAlert", sqlparameter);
                }
                return 1;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        private static DateTime AdjustDateTimeYear(DateTime datetime)
        {
            // A year whose first two digits are "19" is moved forward by 100 years. For example,
            // 1925-03-01 becomes 2025-03-01, and years from 2000 onward are returned unchanged.
            if (datetime.Year.ToString().Substring(0, 2) == "19")
            {
                datetime = datetime.AddYears(100);
            }

            return datetime;
        }

        #endregion "Alert Configuration"

        #region " Check 1CLICK Access"

        /// <summary>
        /// Get 1 Click URL And APIKEY from Generic Config
        /// </summary>
        public static DataTable GetAPIDetails(string ActionType, string APIType)
        {
            try
            {
                // Passes ActionType and APIType straight to GetARCOSConfig with "0" as the third
                // argument, unlike the "1" used by the single-setting readers. Errors are
                // rethrown.
                return GetARCOSConfig(ActionType, APIType, "0");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion " Check 1CLICK Access"

        #region "User-AD Mapping"

        public static int GetorSetAPIMapping(global::EvdaNia.APIReferenceMapping pValue)
        {
            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_ups_SSO_API_SERVICE_PROCESS();
                sqlparameter[0].Value = pValue.ActionType;
                sqlparameter[1].Value = pValue.ISEnabled;
                sqlparameter[2].Value = pValue.APIMappingTag;
                sqlparameter[3].Value = pValue.APIURL;
                sqlparameter[4].Value = pValue.Param1;
                sqlparameter[5].Value = pValue.Param2;
                sqlparameter[6].Value = pValue.Param3;
                sqlparameter[7].Value = pValue.Param4;
                // Returns the affected-row count reported by ExecuteNonQuery rather than a fixed
                // success code.
                return SqlHelper.ExecuteNonQuery(GetSqlConnection(), System.Data.CommandType.StoredProcedure, "ups_SSO_API_SERVICE_PROCESS", sqlparameter);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public static DataTable GetAPIMappingDetails(global::EvdaNia.APIReferenceMapping pValue)
        {
            try
            {
                SqlParameter[] sqlparameter = objUSPSqlParameterMaster.GetSqlParameter_ups_SSO_API_SERVICE_PROCESS();
                sqlparameter[0].Value = pValue.ActionType;
                sqlparameter[1].Value = pValue.ISEnabled;
                sqlparameter[2].Value = pValue.APIMappingTag;
                sqlparameter[3].Value = pValue.APIURL;
                sqlparameter[4].Value = pValue.Param1;
                sqlparameter[5].Value = pValue.Param2;
                sqlparameter[6].Value = pValue.Param3;
                sqlparameter[7].Value = pValue.Param4;
                // Sends the same eight slots as GetorSetAPIMapping but reads the result as a table
                // through ReturnDataTable.
                return ReturnDataTable(System.Data.CommandType.StoredProcedure, "ups_SSO_API_SERVICE_PROCESS", sqlparameter);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion "User-AD Mapping"

        #region "Password Reset Failure Alert"

        /// <summary>
        /// Record Password QueueFailure
        /// </summary>
        public static void insertAlert(EllaVex.ServerConnectionProperties lcpTemp, int PasswordHistoryLogID)
        {
            try
            {
                // Any exception from CreatePasswordHistoryIDAlert is swallowed, so the caller gets
                // no sign of whether the alert was recorded.
                CreatePasswordHistoryIDAlert(lcpTemp, PasswordHistoryLogID);
            }
            catch (Exception)
            {
            }
        }

        #endregion "Password Reset Failure Alert"
    }
}
