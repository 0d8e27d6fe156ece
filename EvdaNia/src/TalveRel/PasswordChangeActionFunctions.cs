/*
 * Static data access for password change actions, all through the usp_GetORSetPasswordChangeAction
 * procedure. GetSqlParameter_usp_GetORSetPasswordChangeAction builds a fresh 42-entry parameter
 * array each time, with @Output and @LOBID at the end. Of the methods that build an array, each
 * fills only the positions it needs, by fixed index, and runs it on the caller's connection.
 * GetPasswordChangeAction_EntityObject maps a result row back into a PasswordChangeAction and
 * decrypts the password that SetPasswordChangeAction encrypts. Every built array picks up the
 * shared SelectedLOBID, so it has to be set before those calls. Errors are rethrown to the caller.
 */
using System;
using ARCOSDataAccess;
using EvdaNia;
using TalveRel;
using System.Data.SqlClient;
using System.Data;


namespace TalveRel
{
    public static class PasswordChangeActionFunctions
    {
      public static string SelectedLOBID = "0";

        public static SqlParameter[] GetSqlParameter_usp_GetORSetPasswordChangeAction()
        {
            try
            {

                SqlParameter[] sqlParameters = { 
												new SqlParameter("@ActionType", SqlDbType.VarChar,100),
                                                new SqlParameter("@pcc_id", SqlDbType.BigInt),
												new SqlParameter("@pcc_ss_service_id", SqlDbType.BigInt),						
												new SqlParameter("@ppc_description", SqlDbType.VarChar,255),
												new SqlParameter("@pcc_ppc_type_id", SqlDbType.BigInt),						
												new SqlParameter("@pcc_ppm_id", SqlDbType.BigInt),
                                                new SqlParameter("@ppc_etm_id", SqlDbType.BigInt),
												new SqlParameter("@ppc_etm_pwd", SqlDbType.VarChar,100),
												new SqlParameter("@pcc_ss_service_id1", SqlDbType.BigInt),						
												new SqlParameter("@pcc_ss_service_id2", SqlDbType.BigInt),
												new SqlParameter("@pcc_file1_path", SqlDbType.VarChar),
												new SqlParameter("@pcc_file1_identify_old_pwd", SqlDbType.Bit),						
												new SqlParameter("@pcc_file1_lineno", SqlDbType.VarChar,100),
                                                new SqlParameter("@pcc_file1_charfrom", SqlDbType.VarChar,100),
												new SqlParameter("@pcc_file1_charto", SqlDbType.VarChar,100),						
												new SqlParameter("@pcc_file2_path", SqlDbType.VarChar,100),
												new SqlParameter("@pcc_file2_identify_old_pwd", SqlDbType.Bit),						
												new SqlParameter("@pcc_file2_lineno", SqlDbType.VarChar,255),
                                                new SqlParameter("@pcc_file2_charfrom", SqlDbType.VarChar,100),
												new SqlParameter("@pcc_file2_charto", SqlDbType.VarChar,100),									

												new SqlParameter("@ppc_email_to", SqlDbType.VarChar,100),
												new SqlParameter("@ppc_email_subject", SqlDbType.VarChar,100),
												new SqlParameter("@ppc_email_body", SqlDbType.VarChar,1000),
												new SqlParameter("@pcc_config_value1", SqlDbType.VarChar,1000),
												new SqlParameter("@pcc_config_value2", SqlDbType.VarChar,1000),						
												new SqlParameter("@pcc_config_value3", SqlDbType.VarChar,1000),
                                                new SqlParameter("@pcc_config_value4", SqlDbType.VarChar,1000),
												new SqlParameter("@pcc_config_value5", SqlDbType.VarChar,1000),						
												new SqlParameter("@pcc_config_value6", SqlDbType.VarChar,1000),
												new SqlParameter("@pcc_config_value7", SqlDbType.VarChar,1000),						
											    new SqlParameter("@pcc_config_value8", SqlDbType.VarChar,1000),

												new SqlParameter("@pcc_isactive", SqlDbType.Bit),
                                                new SqlParameter("@OperationBy", SqlDbType.VarChar,1000),
                                                new SqlParameter("@pcc_networkpath", SqlDbType.VarChar,1000),
                                                new SqlParameter("@pcc_networkDrive", SqlDbType.VarChar,1000),

                                                new SqlParameter("@pcc_filepathkey", SqlDbType.VarChar,1000),
                                                new SqlParameter("@pcc_filepathvalue", SqlDbType.VarChar,1000),

                                                new SqlParameter("@pcc_serviceName", SqlDbType.VarChar,1000),
                                                 new SqlParameter("@pcc_websiteName", SqlDbType.VarChar,1000),

                                                 new SqlParameter("@IsApptoApp", SqlDbType.Bit),

                                                new SqlParameter("@Output", SqlDbType.VarChar,1000),
                                                new SqlParameter("@LOBID", SqlDbType.BigInt),
                                             };
                // Both are found from the end, so they stay correct if the list grows. An entry
                // inserted before them, though, shifts the fixed indexes that the other methods in
                // this class use.
                sqlParameters[sqlParameters.Length - 2].Direction = ParameterDirection.Output;
                // A string is assigned to a BigInt parameter, and ADO.NET converts it when the
                // command runs, so a non-numeric SelectedLOBID fails at that point.
                sqlParameters[sqlParameters.Length - 1].Value = SelectedLOBID;
                return sqlParameters;
            }
            catch (Exception EX)
            {
                throw EX;
            }
        }


 

        public static DataTable GetPasswordChangeAction(string pActionType, string pServiceID, SqlConnection pSqlConnection)
        {
            try
            {
                SqlParameter[] spPasswordChangeAction = GetSqlParameter_usp_GetORSetPasswordChangeAction();

                spPasswordChangeAction[0].Value = pActionType;
                // pServiceID goes into a BigInt parameter as a string and is converted when the
                // command runs.
                spPasswordChangeAction[2].Value = pServiceID;
                   

                return SqlHelper.ExecuteDataset(pSqlConnection, CommandType.StoredProcedure, "usp_GetORSetPasswordChangeAction", spPasswordChangeAction).Tables[0];
            }
            catch (Exception pException)
            {
                throw pException;
            }
        }

        /// <summary>
        /// Runs the given command text or procedure name with no parameters and returns its first
        /// table. SelectedLOBID does not apply here because no parameter array is built.
        /// </summary>
        public static DataTable GetApptoAppActionType(SqlConnection pSqlConnection, CommandType commandType, string CommandText)
        {
            try
            {                                                                

                return SqlHelper.ExecuteDataset(pSqlConnection, commandType, CommandText).Tables[0];
            }
            catch (Exception pException)
            {
                throw pException;
            }
        }

        public static int SetPasswordChangeAction(string pActionType, PasswordChangeAction pValue, string OperationBy, SqlConnection pSqlConnection)
        {
            try
            {
                SqlParameter[] spPasswordChangeAction = GetSqlParameter_usp_GetORSetPasswordChangeAction();
               
                spPasswordChangeAction[0].Value = pActionType;
                spPasswordChangeAction[1].Value = pValue.ID;                
                spPasswordChangeAction[2].Value = pValue.ServiceID;
                spPasswordChangeAction[3].Value = pValue.Description;
                spPasswordChangeAction[4].Value = pValue.PasswordChangeTypeID;
                spPasswordChangeAction[5].Value = pValue.PasswordChangeActionTypeID;
                spPasswordChangeAction[6].Value = pValue.EncryptionTypeID;
                // Stored encrypted; GetPasswordChangeAction_EntityObject decrypts it with
                // CommonFunctionsUtils.DecryptText on the way back.
                spPasswordChangeAction[7].Value = CommonFunctionsUtils.EncryptText(pValue.EncryptionPassword);

                spPasswordChangeAction[8].Value = pValue.ServiceID1;
                spPasswordChangeAction[9].Value = pValue.ServiceID2;
                spPasswordChangeAction[10].Value = pValue.File1Path;
                // The boolean flags at positions 11, 16 and 31 go through GetBitValue for their
                // Bit parameters, while IsApptoApp at position 39 is assigned as it is.
                spPasswordChangeAction[11].Value = CommonFunctionsUtils.GetBitValue(pValue.IsFile1IdentifyOLDPassword);
                spPasswordChangeAction[12].Value = pValue.File1LineNo;
                spPasswordChangeAction[13].Value = pValue.File1CharFrom;
                spPasswordChangeAction[14].Value = pValue.File1CharTo;
                spPasswordChangeAction[15].Value = pValue.File2Path;
                spPasswordChangeAction[16].Value = CommonFunctionsUtils.GetBitValue(pValue.IsFile2IdentifyOLDPassword);
                spPasswordChangeAction[17].Value = pValue.File2LineNo;
                spPasswordChangeAction[18].Value = pValue.File2CharFrom;
                spPasswordChangeAction[19].Value = pValue.File2CharTo;

                spPasswordChangeAction[20].Value = pValue.EmailTo;
                spPasswordChangeAction[21].Value = pValue.EmailSubject;
                spPasswordChangeAction[22].Value = pValue.EmailBody;
                spPasswordChangeAction[23].Value = pValue.ConfigValue1;
                spPasswordChangeAction[24].Value = pValue.ConfigValue2;
                spPasswordChangeAction[25].Value = pValue.ConfigValue3;
                spPasswordChangeAction[26].Value = pValue.ConfigValue4;
                spPasswordChangeAction[27].Value = pValue.ConfigValue5;
                spPasswordChangeAction[28].Value = pValue.ConfigValue6;
                spPasswordChangeAction[29].Value = pValue.ConfigValue7;
                spPasswordChangeAction[30].Value = pValue.ConfigValue8;
                spPasswordChangeAction[31].Value = CommonFunctionsUtils.GetBitValue(pValue.IsActive);
                spPasswordChangeAction[32].Value = OperationBy;
                spPasswordChangeAction[33].Value = pValue.networkpath;
                spPasswordChangeAction[34].Value = pValue.networkDrive;
                spPasswordChangeAction[35].Value = pValue.filepathkey;
                spPasswordChangeAction[36].Value = pValue.filepathvalue;
                spPasswordChangeAction[37].Value = pValue.serviceName;
                spPasswordChangeAction[38].Value = pValue.iisWebsiteName;
                spPasswordChangeAction[39].Value = pValue.IsApptoApp;

                // Throws if the procedure returns no table or no row, and the exception passes to
                // the caller.
                return  CommonFunctionsUtils.GetInt32Value(SqlHelper.ExecuteDataset(pSqlConnection, CommandType.StoredProcedure, "usp_GetORSetPasswordChangeAction", spPasswordChangeAction).Tables[0].Rows[0][0].ToString());
                
            }
            catch (Exception pException)
            {
                throw pException;
            }
        }

        /// <summary>
        /// Every listed column has to exist in the row, or the indexer throws. Numbers go through
        /// GetInt32Value, flags through GetBooleanValue and the created date through
        /// ConvertToDateTime. Other text is copied as the row value's string form, so DBNull
        /// becomes an empty string.
        /// </summary>
        public static PasswordChangeAction GetPasswordChangeAction_EntityObject(DataRow pDataRow)
        {
            try
            {

                PasswordChangeAction pObjPasswordChangeAction = new PasswordChangeAction();

                pObjPasswordChangeAction.ID = CommonFunctionsUtils.GetInt32Value(pDataRow["pcc_id"].ToString());                
                pObjPasswordChangeAction.ServiceID = CommonFunctionsUtils.GetInt32Value(pDataRow["pcc_ss_service_id"].ToString());
                pObjPasswordChangeAction.Description = pDataRow["ppc_description"].ToString();
                pObjPasswordChangeAction.PasswordChangeTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["pcc_ppc_type_id"].ToString());
                pObjPasswordChangeAction.PasswordChangeActionTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["pcc_ppm_id"].ToString());
                pObjPasswordChangeAction.EncryptionTypeID = CommonFunctionsUtils.GetInt32Value(pDataRow["ppc_etm_id"].ToString());
                // Reverses the EncryptText applied by SetPasswordChangeAction at index 7.
                pObjPasswordChangeAction.EncryptionPassword =  CommonFunctionsUtils.DecryptText(pDataRow["ppc_etm_pwd"].ToString());
                // ppm_type_description has no entry in the parameter array, so it is read here but
                // never written by SetPasswordChangeAction.
                pObjPasswordChangeAction.PasswordChangeActionTypeDescription = pDataRow["ppm_type_description"].ToString();
                
                pObjPasswordChangeAction.ServiceID1 = CommonFunctionsUtils.GetInt32Value(pDataRow["pcc_ss_service_id1"].ToString());
                pObjPasswordChangeAction.ServiceID2 = CommonFunctionsUtils.GetInt32Value(pDataRow["pcc_ss_service_id2"].ToString());
                pObjPasswordChangeAction.File1Path = pDataRow["pcc_file1_path"].ToString();
                pObjPasswordChangeAction.IsFile1IdentifyOLDPassword = CommonFunctionsUtils.GetBooleanValue(pDataRow["pcc_file1_identify_old_pwd"].ToString());
                pObjPasswordChangeAction.File1LineNo = pDataRow["pcc_file1_lineno"].ToString();
                pObjPasswordChangeAction.File1CharFrom = pDataRow["pcc_file1_charfrom"].ToString();
                pObjPasswordChangeAction.File1CharTo = pDataRow["pcc_file1_charto"].ToString();
                pObjPasswordChangeAction.File2Path = pDataRow["pcc_file2_path"].ToString();
                pObjPasswordChangeAction.IsFile2IdentifyOLDPassword = CommonFunctionsUtils.GetBooleanValue(pDataRow["pcc_file2_identify_old_pwd"].ToString());
                pObjPasswordChangeAction.File2LineNo = pDataRow["pcc_file2_lineno"].ToString();
                pObjPasswordChangeAction.File2CharFrom = pDataRow["pcc_file2_charfrom"].ToString();
                pObjPasswordChangeAction.File2CharTo = pDataRow["pcc_file2_charto"].ToString();

                pObjPasswordChangeAction.EmailTo = pDataRow["ppc_email_to"].ToString();
                pObjPasswordChangeAction.EmailSubject = pDataRow["ppc_email_subject"].ToString();
                pObjPasswordChangeAction.EmailBody = pDataRow["ppc_email_body"].ToString();
                pObjPasswordChangeAction.ConfigValue1 = pDataRow["pcc_config_value1"].ToString();
                pObjPasswordChangeAction.ConfigValue2 = pDataRow["pcc_config_value2"].ToString();
                pObjPasswordChangeAction.ConfigValue3 = pDataRow["pcc_config_value3"].ToString();
                pObjPasswordChangeAction.ConfigValue4 = pDataRow["pcc_config_value4"].ToString();
                pObjPasswordChangeAction.ConfigValue5 = pDataRow["pcc_config_value5"].ToString();
                pObjPasswordChangeAction.ConfigValue6 = pDataRow["pcc_config_value6"].ToString();
                pObjPasswordChangeAction.ConfigValue7 = pDataRow["pcc_config_value7"].ToString();
                pObjPasswordChangeAction.ConfigValue8 = pDataRow["pcc_config_value8"].ToString();
                pObjPasswordChangeAction.IsActive = CommonFunctionsUtils.GetBooleanValue(pDataRow["pcc_isactive"].ToString());
                // Writes into CommonDetails, so that object has to exist on a new
                // PasswordChangeAction, or this line throws.
                pObjPasswordChangeAction.CommonDetails.CreatedBy = pDataRow["pcc_created_by"].ToString();
                pObjPasswordChangeAction.CommonDetails.CreatedOn = CommonFunctionsUtils.ConvertToDateTime(pDataRow["pcc_created_on"].ToString());
                pObjPasswordChangeAction.IsApptoApp = CommonFunctionsUtils.GetBooleanValue(pDataRow["IsApptoApp"].ToString());

                pObjPasswordChangeAction.networkpath = pDataRow["pcc_networkpath"].ToString();
                pObjPasswordChangeAction.networkDrive = pDataRow["pcc_networkDrive"].ToString();
                pObjPasswordChangeAction.filepathkey = pDataRow["pcc_filepathkey"].ToString();
                pObjPasswordChangeAction.filepathvalue = pDataRow["pcc_filepathvalue"].ToString();
                pObjPasswordChangeAction.serviceName = pDataRow["pcc_serviceName"].ToString();
                pObjPasswordChangeAction.iisWebsiteName = pDataRow["pcc_websiteName"].ToString();

                
                return pObjPasswordChangeAction;
            }
            catch (Exception pException)
            {
                throw pException;
            }
        }

        public static DataTable GetApptoAPPPowerShellScript(string pActionType, int id,  SqlConnection pSqlConnection)
        {
            try
            {
                SqlParameter[] spPasswordChangeAction = GetSqlParameter_usp_GetORSetPasswordChangeAction();

                spPasswordChangeAction[0].Value = pActionType;
                spPasswordChangeAction[5].Value = id;
                
                return SqlHelper.ExecuteDataset(pSqlConnection, CommandType.StoredProcedure, "usp_GetORSetPasswordChangeAction", spPasswordChangeAction).Tables[0];
            }
            catch (Exception pException)
            {
                throw pException;
            }
        }
    }
}
