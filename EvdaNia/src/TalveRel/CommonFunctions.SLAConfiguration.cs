/*
 * Wraps the stored procedure usp_GetORSetSLAConfig for SLA configuration records. One call reads
 * rows for a line of business, one writes an ARCOSSLAConfig entity and returns an integer result,
 * and one turns a result row back into an entity. Both database calls get their parameter array
 * from the shared USPSqlParameterMaster and fill slots by the positions in
 * USPSqlParameterMaster.usp_GetORSetSLAConfig.Param, so that enum and the array order must agree.
 * What the procedure does is chosen by the action type string the caller passes. These methods add
 * no checks of their own and rethrow every error.
 */
using TalveRel;
using EllaVex;
using DraraRel;
using EvdaNia;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace TalveRel
{
    public class SLAConfiguration
    {
        /// <summary>
        /// Shared by the static methods below; each database call asks it for the
        /// usp_GetORSetSLAConfig parameter array before filling the slots it needs.
        /// </summary>
        static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();
        /// <summary>
        /// to Get SLA Configuration details.
        /// </summary>
        /// <param name="pActionType">action to perform</param>
        /// <param name="pLOBID">line of business id</param>
        /// <param name="pSqlConnection"> Sql connection object</param>
        public static DataTable GetARCOSSLAConfig(string pActionType,string pLOBID,SqlConnection pSqlConnection)
        {
            
            try
            {
                // Only the action type and line-of-business slots are filled here; the remaining
                // slots keep whatever values the parameter master gives them.
                SqlParameter[] sqlParameters = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSLAConfig();
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.pActionType].Value = pActionType;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.plob_id].Value = pLOBID;
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetSLAConfig", sqlParameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// to Insert or Update SLA Configuration details.
        /// </summary>
        /// <param name="pActionType">action to perform</param>
        /// <param name="pValue">enitity Object</param>
        /// <param name="OperationBy">user performing the operation</param>
        public static int  SetARCOSSLAConfig(string pActionType,ARCOSSLAConfig pValue,string OperationBy)
        {
            try
            {
                // Every writable field of pValue is copied to its slot, ID included; whether the
                // row is inserted or updated is decided by the procedure from the action type and
                // ID, not here.
                SqlParameter[] sqlParameters = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSLAConfig();
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.pActionType].Value = pActionType;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_id].Value = pValue.ID;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.plob_id].Value = pValue.LOBID;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_description].Value = pValue.Description;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_servicetype_id].Value = pValue.ServiceTypeID;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_duration].Value = pValue.SLADuration;
                // Booleans go through CommonFunctionsUtils.GetBitValue before being sent, as
                // IsActive does below, rather than passing the bool itself.
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_is_specific_time].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificTime);
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.pspecific_timefrom].Value = pValue.SpecificTimeFrom;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.pspecific_timeTo].Value = pValue.SpecificTimeTo;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.pspecific_days].Value = pValue.SpecificTimeDays;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield2].Value = pValue.FreeField2;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield3].Value = pValue.FreeField3;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield4].Value = pValue.FreeField4;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield5].Value = pValue.FreeField5;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield6].Value = pValue.FreeField6;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield7].Value = pValue.FreeField7;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_freefield8].Value = pValue.FreeField8;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.psla_isactive].Value = CommonFunctionsUtils.GetBitValue(pValue.IsActive);
                sqlParameters[(int)USPSqlParameterMaster.usp_GetORSetSLAConfig.Param.pOperateby].Value = OperationBy;
                // The result is the first column of the first returned row, parsed by
                // CommonFunctionsUtils.GetInt32Value; for example, a single-cell result "42"
                // returns 42. If the procedure returns no rows, Rows[0] throws and the catch
                // passes it to the caller.
                return CommonFunctionsUtils.GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetSLAConfig", sqlParameters).Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Maps one result row to an ARCOSSLAConfig. Every column named below must exist in the
        /// row, since the DataRow indexer throws for an unknown name and the catch rethrows it.
        /// Values are read through ToString, so a database null reaches the converters as an empty
        /// string.
        /// </summary>
        public static ARCOSSLAConfig GetARCOSSLAConfig_EntityObject(DataRow pDataRow)
        {
            try
            {
                ARCOSSLAConfig lstData = new ARCOSSLAConfig();
                lstData.ID = CommonFunctionsUtils.GetInt32Value(pDataRow["sla_id"].ToString());
                lstData.Description = pDataRow["sla_description"].ToString();
                // LOBID is filled from the column sla_sls_id.
                lstData.LOBID = CommonFunctionsUtils.GetInt32Value(pDataRow["sla_sls_id"].ToString());
                lstData.ServiceTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["sla_service_type_id"].ToString());
                lstData.ServiceType = pDataRow["service_type"].ToString();
                lstData.SLADuration = CommonFunctionsUtils.GetInt32Value(pDataRow["sla_duration"].ToString());
                lstData.IsActive = CommonFunctionsUtils.GetBooleanValue(pDataRow["sla_isactive"].ToString());
                lstData.IsSpecificTime = CommonFunctionsUtils.GetBooleanValue(pDataRow["sla_is_specific_time"].ToString());
                lstData.SpecificTimeFrom = CommonFunctionsUtils.ConvertToDateTime(pDataRow["sla_specific_time_from"].ToString());
                lstData.SpecificTimeTo = CommonFunctionsUtils.ConvertToDateTime(pDataRow["sla_specific_time_to"].ToString());
                lstData.SpecificTimeDays = pDataRow["sla_days"].ToString();
                // FreeField2 to FreeField8 are always set to empty strings, whatever the row
                // holds, so values written for them through SetARCOSSLAConfig do not come back
                // through this mapper.
                lstData.FreeField2 = "";
                lstData.FreeField3 = "";
                lstData.FreeField4 ="";
                lstData.FreeField5 = "";
                lstData.FreeField6 = "";
                lstData.FreeField7 = "";
                lstData.FreeField8 = "";
                // The creator name and creation time go into CommonDetails rather than onto the
                // entity itself.
                lstData.CommonDetails.CreatedBy= pDataRow["sla_created_by"].ToString();
                lstData.CommonDetails.CreatedOn= CommonFunctionsUtils.ConvertToDateTime(pDataRow["sla_created_on"].ToString());
                return lstData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
