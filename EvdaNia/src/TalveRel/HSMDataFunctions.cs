/*
 * Data access for HSM device records and application settings through stored procedures. The HSM
 * methods call usp_sso_hsm_config with the array from GetSqlParameter_usp_HSMData, filled by
 * position with an action code and, for writes, with device fields encrypted by
 * CommonFunctions.EncryptText. GetHSMEntityObject reverses this with DecryptText when it reads a
 * row. No method here throws: each one maps errors to a fixed fallback value, which callers need
 * to check. GetorSetAppSettings uses a separate procedure and parameter array.
 */
using EvdaNia;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalveRel
{
    public class HSMDataFunctions
    {
        /// <summary>
        /// Sends the full encrypted device record with the given action and returns true when the
        /// first result table has any row. A failure also returns true, so an error reads the same
        /// as data already present.
        /// </summary>
        public bool IsHSMDataAvailable(string Action, HSMData pValue)
        {
            try
            {
                USPSqlParameterMaster uSPSqlParameterMaster = new USPSqlParameterMaster();
                SqlParameter[] sqlParameters = uSPSqlParameterMaster.GetSqlParameter_usp_HSMData();

                // Index order has to match the array from GetSqlParameter_usp_HSMData: action,
                // device ID, then name, IP, port, key label, slot and password.
                sqlParameters[0].Value = Action;
                sqlParameters[1].Value = pValue.HSMDeviceID;
                sqlParameters[2].Value = CommonFunctions.EncryptText(pValue.HSMDeviceName);
                sqlParameters[3].Value = CommonFunctions.EncryptText(pValue.HSMDeviceIP);
                sqlParameters[4].Value = CommonFunctions.EncryptText( pValue.HSMDevicePort);
                sqlParameters[5].Value = CommonFunctions.EncryptText( pValue.HSMDeviceKeyLabel);
                sqlParameters[6].Value = CommonFunctions.EncryptText( pValue.HSMDeviceSlotNo);
                sqlParameters[7].Value = CommonFunctions.EncryptText(pValue.HSMDevicePwd);

                DataSet ds = ARCOSDataAccess.SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure, "usp_sso_hsm_config", sqlParameters);

                if (ds.Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }

        }

        /// <summary>
        /// Takes the same parameters as IsHSMDataAvailable. The result is the first cell of the
        /// first row, converted by GetInt32Value, or -1 if the call fails or returns no rows.
        /// </summary>
        public int GetSetNewHSM(string Action, HSMData pValue)
        {
            try
            {
                USPSqlParameterMaster uSPSqlParameterMaster = new USPSqlParameterMaster();
                SqlParameter[] sqlParameters = uSPSqlParameterMaster.GetSqlParameter_usp_HSMData();

                sqlParameters[0].Value = Action;
                sqlParameters[1].Value = pValue.HSMDeviceID;
                sqlParameters[2].Value = CommonFunctions.EncryptText(pValue.HSMDeviceName);
                sqlParameters[3].Value = CommonFunctions.EncryptText(pValue.HSMDeviceIP);
                sqlParameters[4].Value = CommonFunctions.EncryptText(pValue.HSMDevicePort);
                sqlParameters[5].Value = CommonFunctions.EncryptText(pValue.HSMDeviceKeyLabel);
                sqlParameters[6].Value = CommonFunctions.EncryptText(pValue.HSMDeviceSlotNo);
                sqlParameters[7].Value = CommonFunctions.EncryptText(pValue.HSMDevicePwd);

                return CommonFunctions.GetInt32Value(ARCOSDataAccess.SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure, "usp_sso_hsm_config", sqlParameters).Tables[0].Rows[0][0].ToString());
            }
            catch
            {
                return -1;
            }

        }

        /// <summary>
        /// Only the action is set, so every other parameter keeps no value. Returns the first
        /// result table, or null on failure.
        /// </summary>
        public DataTable GetHSMData(string Action)
        {
            try
            {
                USPSqlParameterMaster uSPSqlParameterMaster = new USPSqlParameterMaster();
                SqlParameter[] sqlParameters = uSPSqlParameterMaster.GetSqlParameter_usp_HSMData();

                sqlParameters[0].Value = Action;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure, "usp_sso_hsm_config", sqlParameters).Tables[0];
            }
            catch
            {
                return null;
            }

        }

        public DataTable GetHSMData(string Action,string DeviceID)
        {
            try
            {
                USPSqlParameterMaster uSPSqlParameterMaster = new USPSqlParameterMaster();
                SqlParameter[] sqlParameters = uSPSqlParameterMaster.GetSqlParameter_usp_HSMData();

                sqlParameters[0].Value = Action;
                // A DeviceID that is not a whole number makes Convert.ToInt32 throw, and the catch
                // turns that into a null result.
                sqlParameters[1].Value = Convert.ToInt32(DeviceID);

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure, "usp_sso_hsm_config", sqlParameters).Tables[0];
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Maps one row to an HSMData and decrypts every text field. A missing column or a
        /// non-numeric ID returns null.
        /// </summary>
        public HSMData GetHSMEntityObject(DataRow pDataRow)
        {
            HSMData obj = new HSMData();

            try
            {
                obj.HSMDeviceID = Convert.ToInt32(pDataRow["ID"]);               
                obj.HSMDeviceName = CommonFunctions.DecryptText( pDataRow["HSMDeviceName"].ToString());
                obj.HSMDeviceIP =  CommonFunctions.DecryptText(pDataRow["IPAddress"].ToString());
                obj.HSMDevicePort =  CommonFunctions.DecryptText(pDataRow["Port"].ToString());
                obj.HSMDeviceKeyLabel =  CommonFunctions.DecryptText(pDataRow["KeyLabel"].ToString());
                obj.HSMDeviceSlotNo = CommonFunctions.DecryptText(pDataRow["SlotNo"].ToString());
                obj.HSMDevicePwd =  CommonFunctions.DecryptText(pDataRow["Password"].ToString());
                return obj;
            }
            catch
            {
                obj = null;
                return obj;
            }
            finally
            {
                // The return value is already taken when finally runs, so clearing the local does
                // not change what the caller receives.
                obj = null;
            }
        }

        /// <summary>
        /// Copies the AppSettings fields into the parameter array by position and runs
        /// usp_GetandSetAppSettings through CommonFunctionsDB.
        /// </summary>
        public DataTable GetorSetAppSettings(global::EvdaNia.AppSettings objApp)
        {
            DataTable dt = new DataTable();
            try
            {
                USPSqlParameterMaster uSPSqlParameterMaster = new USPSqlParameterMaster();
                SqlParameter[] sqlParameters = uSPSqlParameterMaster.GetSqlParameter_usp_GetandSetAppSettings();

                sqlParameters[0].Value = objApp.ActionType;
                sqlParameters[1].Value = objApp.ApplicationName;
                sqlParameters[2].Value = objApp.URL;
                sqlParameters[3].Value = objApp.UserName;
                sqlParameters[4].Value = objApp.id;
                sqlParameters[5].Value = objApp.IpAddress;
                sqlParameters[6].Value = objApp.Port1;
                sqlParameters[7].Value = objApp.Port2;
                sqlParameters[8].Value = objApp.IsSSL;
                sqlParameters[9].Value =  objApp.AppCode;
                sqlParameters[10].Value =objApp.IsActive;
                
                dt = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetandSetAppSettings", sqlParameters);
               }

            catch (Exception ex)
            {
                // On any error, the empty DataTable created up front is returned rather than null,
                // so callers can safely test Rows.Count.
                return dt;
            }
            // Both branches return the same table, so row count does not change the result.
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            else
            {
                return dt;
            }
        }

        




    }
}
