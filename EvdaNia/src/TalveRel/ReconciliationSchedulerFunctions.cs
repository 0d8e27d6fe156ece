/*
 * Wraps the stored procedure usp_GetORSetSchedulerReconConfig behind two static calls. Each call
 * takes a parameter array from the shared USPSqlParameterMaster, fills slots by their ERPTools
 * enum index from the action type and ReconciliationScheduler fields, and runs the procedure. The
 * read returns the whole table; the write returns its first cell as an int.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvdaNia;

namespace TalveRel
{
    public class ReconciliationSchedulerFunctions
    {
        /// <summary>
        /// One instance shared by every call through the static methods.
        /// </summary>
        static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();
        
        public static DataTable GetReconciliationScheduler(string ActionType, ReconciliationScheduler pValue)
        {
            try
            {
                SqlParameter[] SParams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSchedulerReconConfig();
                // Only the action type, ID, scheduler ID and last date time are set here; other
                // slots keep the values the parameter master returned them with.
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pActionType].Value = ActionType;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pID].Value = pValue.Properties.ID;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pSchedulerID].Value = pValue.SchedulerID;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pLastDateTime].Value = pValue.LastDateTime;
                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetSchedulerReconConfig", SParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        public static int SetServiceReconciliationScheduleConfig(string ActionType, ReconciliationScheduler pValue,string OperationBy)
        {
            try
            {
                SqlParameter[] SParams = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetSchedulerReconConfig();
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pActionType].Value = ActionType;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pID].Value = pValue.Properties.ID;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pLOBID].Value = pValue.LOBID;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pServiceGroupIds].Value = pValue.ServiceGroupIds;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pProtocolIds].Value = pValue.ProtocolIds;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pDescription].Value = pValue.Description;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pSchedulerID].Value = pValue.SchedulerID;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pScheduleType].Value = pValue.ScheduleType;
                // IsActive is converted by CommonFunctions.GetBitValue before it is passed.
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pIsActive].Value = CommonFunctions.GetBitValue(pValue.Properties.IsActive);
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pEmailToID].Value = pValue.EmailToID;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pEmailSubject].Value = pValue.EmailSubject;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pEmailBody].Value = pValue.EmailBody;
                SParams[(int)ERPTools.usp_GetORSetSchedulerReconConfig.pLastOperationBy].Value = OperationBy;
                // Reads row 0, column 0 of the result as a string and converts it with
                // GetInt32Value. An empty result table makes Rows[0] throw, and any exception is
                // rethrown to the caller by the catch.
                return CommonFunctions.GetInt32Value(CommonFunctions.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetSchedulerReconConfig", SParams).Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
