/*
 * Fetches service parameter configuration by calling usp_GetOrSetServiceParam with an action type
 * and two values taken from a ServersParameters object. The parameter array comes from a shared
 * USPSqlParameterMaster and is filled by enum position; any error is rethrown to the caller.
 */
using TalveRel;
using EllaVex;
using DraraRel;
using EvdaNia;

using System;
using System.Data;
using System.Data.SqlClient;

namespace TalveRel
{
    public class ServicesParamConfigFunctions
    {
        private static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();

        public static DataTable GetServicesParamConfig(ServersParameters pValue, string ActionType)
        {
            try
            {
                SqlParameter[] sqlParameters = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetServiceParam();

                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetServiceParam.Param.pActionType].Value = ActionType;
                // FreeField1 of the argument fills the service id slot and FreeField2 fills the
                // spc_freefield2 slot; all other slots stay as the parameter master provides them.
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetServiceParam.Param.pserv_id].Value = pValue.FreeField1;
                sqlParameters[(int)USPSqlParameterMaster.usp_GetOrSetServiceParam.Param.pspc_freefield2].Value = pValue.FreeField2;

                return CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetServiceParam", sqlParameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
