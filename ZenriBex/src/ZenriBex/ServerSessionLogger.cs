using System;
using System.Data;
using System.Data.SqlClient;
using EvdaNia;

namespace ZenriBex
{
    /// <summary>
    /// Writes the session's real-time monitoring row (usp_GetORSetServiceLogRealTime) through
    /// CommonFunctionsCM's own connection: registration with the StreamAgent's port, its refresh,
    /// its removal, freeze-state changes, the last command and the end of the session. A failed
    /// write is logged to the ARCOS log file and does not stop the session.
    /// </summary>
    public class ServerSessionLogger
    {
        private static readonly TalveRel.USPSqlParameterMaster objUSPSqlParameterMaster = new TalveRel.USPSqlParameterMaster();

        public void AddSessionToRealTimeLog(ServiceLogRealTime pValue)
        {
            AddSessionToRealTimeLog("insert", pValue);
        }

        public void AddSessionToRealTimeLog(string pActionType, ServiceLogRealTime pValue)
        {
            SqlParameter[] sqlParam = GetParameters(pActionType, pValue.ServiceSessionID.ToString());
            sqlParam[1].Value = pValue.ID;
            sqlParam[3].Value = pValue.UserSessionID;
            sqlParam[4].Value = pValue.ServiceID;
            sqlParam[5].Value = pValue.UserID;
            sqlParam[8].Value = pValue.IPAddressLan;
            sqlParam[9].Value = pValue.IPAddressNAT;
            sqlParam[10].Value = pValue.Port1;
            sqlParam[11].Value = pValue.Port2;
            sqlParam[12].Value = pValue.State;
            sqlParam[16].Value = pValue.IsRealTimeSessionMonitoringActive.ToString();
            Execute("AddSessionToRealTimeLog", sqlParam);
        }

        public void DeleteSessionToRealTimeLog(ServiceLogRealTime pValue)
        {
            Execute("DeleteSessionToRealTimeLog", GetParameters("delete", pValue.ServiceSessionID.ToString()));
        }

        public void UpdateServiceLogRealTimeSessionsStaus(ServiceLogRealTime pValue)
        {
            SqlParameter[] sqlParam = GetParameters("update_state", pValue.ServiceSessionID.ToString());
            sqlParam[12].Value = pValue.State;
            sqlParam[13].Value = pValue.FreezedByUserSessionID;
            sqlParam[14].Value = pValue.FreezedByUserID;
            sqlParam[15].Value = pValue.FreezedMessage;
            Execute("UpdateServiceLogRealTimeSessionsStaus", sqlParam);
        }

        public void CommandSessionLog(string pCommand, string pSource, string pSessionID)
        {
            SqlParameter[] sqlParam = GetParameters("update_last_command", pSessionID);
            sqlParam[6].Value = pCommand;
            sqlParam[16].Value = pSource;
            Execute("CommandSessionLog", sqlParam);
        }

        public void EndSessionDB(string pSessionID, string pReason)
        {
            SqlParameter[] sqlParam = GetParameters("end_session", pSessionID);
            sqlParam[16].Value = pReason;
            Execute("EndSessionDB", sqlParam);
        }

        /// <summary>
        /// [0] @ActionType, [2] @slr_ssl_log_id (the service session), [39] @OperationBy.
        /// </summary>
        private static SqlParameter[] GetParameters(string pActionType, string pServiceSessionID)
        {
            SqlParameter[] sqlParam = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetServiceLogRealTime();
            sqlParam[0].Value = pActionType;
            sqlParam[2].Value = CommonFunctionsCM.GetInt32Value(pServiceSessionID);
            sqlParam[39].Value = CommonFunctionsCM.UserID;
            return sqlParam;
        }

        private static void Execute(string pWhere, SqlParameter[] pSqlParam)
        {
            try
            {
                CommonFunctionsCM.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetServiceLogRealTime", pSqlParam);
            }
            catch (Exception ex)
            {
                CommonFunctionsCM.WriteARCOSLogInFile("ServerSessionLogger." + pWhere, ex);
            }
        }
    }
}
