/*
 * Workflow data access for the static CommonFunctions class. The setters that build their own
 * parameters take a positional SqlParameter array from an objUSPSqlParameterMaster factory, fill
 * it by index, run a stored procedure through SqlHelper or CommonFunctionsDB, and return the first
 * cell of the first result row as an integer. The direct getters return the first result table,
 * and the _EntityObject methods map single DataRows onto entity objects. The
 * IsARCOSWorkflowMatrixEnabled lookups chain these pieces: they query usp_GetOrSetWorkFlowMatrix
 * with request filters, map the first row, decrypt the approver e-mails, then load approver rows
 * by the matrix ID. Workflow-request and password-change-action members forward to
 * ARCOSWorkflowFunctions and PasswordChangeActionFunctions, and SelectedLOBID copies one LOB ID
 * into several static holders so that they share it.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using EvdaNia;
using ARCOSDataAccess;
using System.Drawing;
using System.Security.Principal;
using System.Net.Mail;

using Newtonsoft.Json;
using System.Security.Cryptography;

namespace TalveRel
{
    public static partial class CommonFunctions
    {
        #region ----WorkFlowMatrix----
        /// <summary>
        /// Writes one workflow matrix row through usp_GetOrSetWorkFlowMatrix, with pActionType sent
        /// in slot 0. Every value goes in by array position, so this order must match the array
        /// from GetSqlParameter_usp_GetOrSetWorkFlowMatrix. The lookups below reuse the same
        /// positions: 2 object type, 3 operation type, 6 LOB, 7 user group, 8 service group, 38 IP
        /// address, 40 account ID and 42 user ID. Each approver level takes three consecutive slots
        /// (ID, user, mode), from 9 to 11 for level 1 up to 21 to 23 for level 5.
        /// </summary>
        public static int SetARCOSWorkFlowMatrix(string pActionType, ARCOSWorkFlowMatrix pValue,string OperationBy)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkFlowMatrix();
                objSqlParameter[0].Value = pActionType;
                objSqlParameter[1].Value = pValue.ID;
                objSqlParameter[2].Value = pValue.ObjectTypeID;
                objSqlParameter[3].Value = pValue.OperationTypeID;
                objSqlParameter[4].Value = pValue.ApprovalLevels;
                // The active flag is turned into a bit value by the unqualified GetBitValue. The
                // rule flags further down go through CommonFunctionsUtils.GetBitValue instead.
                objSqlParameter[5].Value = GetBitValue(pValue.IsActive);
                objSqlParameter[6].Value = pValue.LOBID;
                objSqlParameter[7].Value = pValue.UserGroupID;
                objSqlParameter[8].Value = pValue.ServiceGroupID;
                objSqlParameter[9].Value = pValue.Approver1ID;
                objSqlParameter[10].Value = pValue.Approver1User;
                objSqlParameter[11].Value = pValue.Approver1Mode;
                objSqlParameter[12].Value = pValue.Approver2ID;
                objSqlParameter[13].Value = pValue.Approver2User;
                objSqlParameter[14].Value = pValue.Approver2Mode;
                objSqlParameter[15].Value = pValue.Approver3ID;
                objSqlParameter[16].Value = pValue.Approver3User;
                objSqlParameter[17].Value = pValue.Approver3Mode;
                objSqlParameter[18].Value = pValue.Approver4ID;
                objSqlParameter[19].Value = pValue.Approver4User;
                objSqlParameter[20].Value = pValue.Approver4Mode;
                objSqlParameter[21].Value = pValue.Approver5ID;
                objSqlParameter[22].Value = pValue.Approver5User;
                objSqlParameter[23].Value = pValue.Approver5Mode;
                objSqlParameter[24].Value = pValue.FreeField1;
                objSqlParameter[25].Value = pValue.FreeField2;
                objSqlParameter[26].Value = pValue.FreeField3;
                objSqlParameter[27].Value = pValue.FreeField4;
                objSqlParameter[28].Value = pValue.FreeField5;
                objSqlParameter[29].Value = pValue.FreeField6;
                objSqlParameter[30].Value = pValue.FreeField7;
                objSqlParameter[31].Value = pValue.FreeField8;
                objSqlParameter[32].Value = OperationBy;

                objSqlParameter[33].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificTime);
                // The comparison is exact and case-sensitive. For "delete", slots 34 and 35 are
                // not assigned and the time window is not converted. Any other spelling, such as
                // "Delete", takes the else branch.
                if (pActionType == "delete")
                {

                }
                else
                {
                    // Convert.ToDateTime runs on both bounds for every action other than "delete",
                    // so a value it cannot convert throws here and leaves through the catch. These
                    // lines read SpecificTimeFrom1 and SpecificTimeTo1, not the SpecificTimeFrom
                    // and SpecificTimeTo properties that GetARCOSWorkFlowMatrix_EntityObject
                    // fills.
                    objSqlParameter[34].Value = CommonFunctionsUtils.GetFormatedDateAsString(Convert.ToDateTime(pValue.SpecificTimeFrom1));
                    objSqlParameter[35].Value = CommonFunctionsUtils.GetFormatedDateAsString(Convert.ToDateTime(pValue.SpecificTimeTo1));
                }
                // From here on, values are sent whatever the action type, delete included.
                objSqlParameter[36].Value = pValue.SpecificTimeDays;
                objSqlParameter[37].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSpecificIPAddress);
                objSqlParameter[38].Value = pValue.SpecificIPAddress;
                objSqlParameter[39].Value =CommonFunctionsUtils.GetBitValue(pValue.IsSpecificAccountID);
                objSqlParameter[40].Value = pValue.SpecificAccountID;
                objSqlParameter[41].Value =CommonFunctionsUtils.GetBitValue(pValue.IsSpecificUserID);
                objSqlParameter[42].Value =pValue.SpecificUserID;
                objSqlParameter[43].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSendEmailNotificationsToRequester);
                objSqlParameter[44].Value = CommonFunctionsUtils.GetBitValue(pValue.IsSendSMSNotificationsToRequester);
                objSqlParameter[45].Value = pValue.SMSContent;

                // Slots 46 and 47 are not assigned in this method. The bulk-import flag is passed
                // as its own value rather than through a bit helper like the other flags.
                objSqlParameter[48].Value = pValue.IsUseForBulkImport;

                // The first cell of the first returned row is read as the integer result through
                // GetInt32Value. If the first table has no rows, Rows[0] throws and the exception
                // reaches the caller.
                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetWorkFlowMatrix", objSqlParameter);
                return GetInt32Value(objDataSet.Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {

                // Every method in this file with a try block rethrows from its catch except
                // GenerateARCOSWorkflowActionXML. Callers must therefore handle database and
                // mapping errors themselves.
                throw ex;
            }
        }

        /// <summary>
        /// Maps a row of a layout whose column names contain spaces ("User ID", "Approval Level")
        /// into an approver object. Only seven fields are set; Mobile, WorkflowType and the free
        /// fields keep whatever the constructor gives them. The DataRow indexer throws if a named
        /// column is missing. A DBNull cell becomes an empty string through ToString before
        /// GetInt32Value sees it.
        /// </summary>
        public static ARCOSApproverDetails GetPreviousARCOSApprovalDetails_EntityObject(DataRow pDataRow)
        {
            try
            {
                ARCOSApproverDetails pARCOSApproverDetails = new ARCOSApproverDetails();

                pARCOSApproverDetails.WorkflowConfigID = GetInt32Value(pDataRow["ConfigID"].ToString());
                pARCOSApproverDetails.UserID = GetInt32Value(pDataRow["User ID"].ToString());
                pARCOSApproverDetails.UserName = pDataRow["UserName"].ToString();
                pARCOSApproverDetails.UserDisplayName = pDataRow["UserDisplayName"].ToString();
                // The e-mail is stored exactly as read, with no DecryptText call. By contrast,
                // GetARCOSWorkFlowMatrix_EntityObject_EmailID decrypts the matrix approver
                // e-mails.
                pARCOSApproverDetails.Email = pDataRow["Email"].ToString();
                pARCOSApproverDetails.Mode = GetInt32Value(pDataRow["Mode"].ToString());
                pARCOSApproverDetails.ApprovalLevel = GetInt32Value(pDataRow["Approval Level"].ToString());

                return pARCOSApproverDetails;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Only slot 0, the action type, is set. Every other slot keeps the value from the
        /// approver-details factory. Only the first returned table is handed back.
        /// </summary>
        public static DataTable GetPreviousWorkflowConfig(string ActionType)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetApproverDetails();
                objSqlParameter[0].Value = ActionType;
                // As in the approver methods below, the array comes from the approver-details
                // factory, but the procedure run is usp_GetOrSetARCOSConfigApprovalDetails.
                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetARCOSConfigApprovalDetails", objSqlParameter);
                return objDataSet.Tables[0];
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Writes an approver entry through the config-approval procedure. The parameter array is
        /// built by the factory named for usp_GetOrSetApproverDetails, but it is run against
        /// usp_GetOrSetARCOSConfigApprovalDetails. Index 1 is never set. Index 3 is left unset
        /// here, and the level goes to 4 and the user fields from 5 onward, as in
        /// SetARCOSConfigApproverDetails.
        /// </summary>
        public static int SetPreviousWorkflowConfigDetails(string pActionType, ARCOSApproverDetails pValue)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetApproverDetails();
                objSqlParameter[0].Value = pActionType;

                // pValue must not be null, because every slot from 2 onward is read from it.
                // WorkflowConfigID goes to slot 2, the same slot that
                // GetARCOSConfigApproverDetails uses for the workflow ID.
                objSqlParameter[2].Value = pValue.WorkflowConfigID;
                objSqlParameter[4].Value = pValue.ApprovalLevel;
                objSqlParameter[5].Value = pValue.UserID;
                objSqlParameter[6].Value = pValue.UserName;
                objSqlParameter[7].Value = pValue.UserDisplayName;
                objSqlParameter[8].Value = pValue.Email;
                objSqlParameter[9].Value = pValue.Mobile;
                objSqlParameter[10].Value = pValue.Mode;
                objSqlParameter[11].Value = pValue.FreeField1;
                objSqlParameter[12].Value = pValue.FreeField2;
                objSqlParameter[13].Value = pValue.FreeField3;
                objSqlParameter[14].Value = pValue.FreeField4;
                objSqlParameter[15].Value = pValue.FreeField5;

                DataSet objDataset = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                   "usp_GetOrSetARCOSConfigApprovalDetails", objSqlParameter);
                return GetInt32Value(objDataset.Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Lists the approver entries of one workflow configuration, with the workflow ID in slot 2
        /// and the user ID in slot 5. With the default pUserID, the value 0 is still written, so
        /// the procedure receives 0 rather than the factory's value. The
        /// IsARCOSWorkflowMatrixEnabled lookups call this with "select" and the ID of the matched
        /// matrix, then map each row with GetARCOSApprovalDetails_EntityObject.
        /// </summary>
        public static DataTable GetARCOSConfigApproverDetails(string pActionType,int pWorkflowID,int pUserID=0)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetApproverDetails();
                objSqlParameter[0].Value = pActionType;
                objSqlParameter[2].Value = pWorkflowID;
                objSqlParameter[5].Value = pUserID;
                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                   "usp_GetOrSetARCOSConfigApprovalDetails", objSqlParameter);
                return objDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes approver entries through usp_GetOrSetARCOSConfigApprovalDetails. The level always
        /// comes from pApproverLevel, so pValue.ApprovalLevel is never read. When pValue is null,
        /// only the action, the workflow ID and the level are sent, and slots 3 and 5 to 15 keep
        /// the factory values. For example, SetARCOSConfigApproverDetails(action, 12) sends
        /// workflow 12 with level 0.
        /// </summary>
        public static int SetARCOSConfigApproverDetails(string pActionType, int pWorkflowID,int pApproverLevel=0, ARCOSApproverDetails pValue=null)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetApproverDetails();
                objSqlParameter[0].Value = pActionType;

                objSqlParameter[2].Value = pWorkflowID;
                objSqlParameter[4].Value = pApproverLevel;
                if (pValue != null)
                {
                  
                    // Slot 3 carries the workflow type only in this method;
                    // SetPreviousWorkflowConfigDetails leaves it unset.
                    objSqlParameter[3].Value = pValue.WorkflowType;
                    objSqlParameter[5].Value = pValue.UserID;
                    objSqlParameter[6].Value = pValue.UserName;
                    objSqlParameter[7].Value = pValue.UserDisplayName;
                    objSqlParameter[8].Value = pValue.Email;
                    objSqlParameter[9].Value = pValue.Mobile;
                    objSqlParameter[10].Value = pValue.Mode;
                    objSqlParameter[11].Value = pValue.FreeField1;
                    objSqlParameter[12].Value = pValue.FreeField2;
                    objSqlParameter[13].Value = pValue.FreeField3;
                    objSqlParameter[14].Value = pValue.FreeField4;
                    objSqlParameter[15].Value = pValue.FreeField5;
                }

                DataSet objDataset = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                   "usp_GetOrSetARCOSConfigApprovalDetails", objSqlParameter);
                return GetInt32Value(objDataset.Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps a wfcd_* row into an approver object.
        /// </summary>
        public static ARCOSApproverDetails GetARCOSApprovalDetails_EntityObject(DataRow pDataRow)
        {
            try
            {
                ARCOSApproverDetails pARCOSApproverDetails = new ARCOSApproverDetails();

                pARCOSApproverDetails.UserID = GetInt32Value(pDataRow["wfcd_approver_id"].ToString());
                // The integer is cast straight to ARCOSWorkFlowType. C# allows an enum value with
                // no named member, so an unknown number passes through without error.
                pARCOSApproverDetails.WorkflowType = (ARCOSWorkFlowType)GetInt32Value(pDataRow["wfcd_workflow_type"].ToString());
                pARCOSApproverDetails.UserName = pDataRow["wfcd_approver_user"].ToString();
                pARCOSApproverDetails.UserDisplayName = pDataRow["wfcd_approver_userDisplayName"].ToString();
                // The e-mail and mobile values are copied as stored, with no DecryptText call
                // here.
                pARCOSApproverDetails.Email = pDataRow["wfcd_approver_emailid"].ToString();
                pARCOSApproverDetails.Mobile = pDataRow["wfcd_approver_mobile"].ToString();
                pARCOSApproverDetails.Mode = GetInt32Value(pDataRow["wfcd_approver_mode"].ToString());
                pARCOSApproverDetails.ApprovalLevel = GetInt32Value(pDataRow["wfcd_approval_level"].ToString());
                pARCOSApproverDetails.FreeField1 = pDataRow["wfcd_freefield1"].ToString();
                pARCOSApproverDetails.FreeField2 = pDataRow["wfcd_freefield2"].ToString();
                pARCOSApproverDetails.FreeField3 = pDataRow["wfcd_freefield3"].ToString();
                pARCOSApproverDetails.FreeField4 = pDataRow["wfcd_freefield4"].ToString();
                pARCOSApproverDetails.FreeField5 = pDataRow["wfcd_freefield5"].ToString();

                return pARCOSApproverDetails;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Builds a new matrix object from one row. The row must carry the wfc_* columns plus
        /// aot_description and aoo_object_operation, because the DataRow indexer throws on any
        /// missing name. CommonDetails is written through, so it must already exist once the object
        /// is constructed. ApproverDetails and the approver e-mail fields are not set here. The
        /// lookup methods fill them afterwards with GetARCOSWorkFlowMatrix_EntityObject_EmailID and
        /// GetARCOSConfigApproverDetails.
        /// </summary>
        public static ARCOSWorkFlowMatrix GetARCOSWorkFlowMatrix_EntityObject(DataRow pDataRow)
        {
            try
            {
                ARCOSWorkFlowMatrix pARCOSWorkFlowMatrix = new ARCOSWorkFlowMatrix();

                pARCOSWorkFlowMatrix.ID = GetInt32Value(pDataRow["wfc_id"].ToString());
                pARCOSWorkFlowMatrix.ObjectTypeID = GetInt32Value(pDataRow["wfc_aoo_id"].ToString());
                pARCOSWorkFlowMatrix.ObjectType = pDataRow["aot_description"].ToString();
                pARCOSWorkFlowMatrix.OperationTypeID = GetInt32Value(pDataRow["wfc_aot_id"].ToString());
                pARCOSWorkFlowMatrix.OperationType = pDataRow["aoo_object_operation"].ToString();
                pARCOSWorkFlowMatrix.ApprovalLevels = GetInt32Value(pDataRow["wfc_approval_levels"].ToString());
                // Flags are parsed from the cell text with GetBooleanValue. A DBNull cell reaches
                // it as an empty string.
                pARCOSWorkFlowMatrix.IsActive =GetBooleanValue( pDataRow["wfc_isactive"].ToString());
                pARCOSWorkFlowMatrix.LOBID = GetInt32Value(pDataRow["wfc_sls_id"].ToString());
                pARCOSWorkFlowMatrix.UserGroupID = GetInt32Value(pDataRow["wfc_usr_group_id"].ToString());
                pARCOSWorkFlowMatrix.ServiceGroupID = GetInt32Value(pDataRow["wfc_srv_group_id"].ToString());
                pARCOSWorkFlowMatrix.Approver1ID = GetInt32Value(pDataRow["wfc_approver_l1_id"].ToString());
                pARCOSWorkFlowMatrix.Approver1User = pDataRow["wfc_approver_l1_user"].ToString();
                pARCOSWorkFlowMatrix.Approver1Mode = GetInt32Value(pDataRow["wfc_approver_l1_mode"].ToString());

                pARCOSWorkFlowMatrix.Approver2ID = GetInt32Value(pDataRow["wfc_approver_l2_id"].ToString());
                pARCOSWorkFlowMatrix.Approver2User = pDataRow["wfc_approver_l2_user"].ToString();
                pARCOSWorkFlowMatrix.Approver2Mode = GetInt32Value(pDataRow["wfc_approver_l2_mode"].ToString());

                pARCOSWorkFlowMatrix.Approver3ID = GetInt32Value(pDataRow["wfc_approver_l3_id"].ToString());
                pARCOSWorkFlowMatrix.Approver3User = pDataRow["wfc_approver_l3_user"].ToString();
                pARCOSWorkFlowMatrix.Approver3Mode = GetInt32Value(pDataRow["wfc_approver_l3_mode"].ToString());

                pARCOSWorkFlowMatrix.Approver4ID = GetInt32Value(pDataRow["wfc_approver_l4_id"].ToString());
                pARCOSWorkFlowMatrix.Approver4User = pDataRow["wfc_approver_l4_user"].ToString();
                pARCOSWorkFlowMatrix.Approver4Mode = GetInt32Value(pDataRow["wfc_approver_l4_mode"].ToString());

                pARCOSWorkFlowMatrix.Approver5ID = GetInt32Value(pDataRow["wfc_approver_l5_id"].ToString());
                pARCOSWorkFlowMatrix.Approver5User = pDataRow["wfc_approver_l5_user"].ToString();
                pARCOSWorkFlowMatrix.Approver5Mode = GetInt32Value(pDataRow["wfc_approver_l5_mode"].ToString());
                pARCOSWorkFlowMatrix.FreeField1 = pDataRow["wfc_freefield1"].ToString();
                pARCOSWorkFlowMatrix.FreeField2 = pDataRow["wfc_freefield2"].ToString();
                pARCOSWorkFlowMatrix.FreeField3 = pDataRow["wfc_freefield3"].ToString();
                pARCOSWorkFlowMatrix.FreeField4 = pDataRow["wfc_freefield4"].ToString();
                pARCOSWorkFlowMatrix.FreeField5 = pDataRow["wfc_freefield5"].ToString();
                pARCOSWorkFlowMatrix.FreeField6 = pDataRow["wfc_freefield6"].ToString();
                pARCOSWorkFlowMatrix.FreeField7 = pDataRow["wfc_freefield7"].ToString();
                pARCOSWorkFlowMatrix.FreeField8 = pDataRow["wfc_freefield8"].ToString();
                pARCOSWorkFlowMatrix.IsSpecificTime = GetBooleanValue(pDataRow["wfc_is_specific_time"].ToString());
                // The time window is read through ConvertToDateTime from the cell text into
                // SpecificTimeFrom and SpecificTimeTo.
                pARCOSWorkFlowMatrix.SpecificTimeFrom = ConvertToDateTime(pDataRow["wfc_specific_time_from"].ToString());
                pARCOSWorkFlowMatrix.SpecificTimeTo = ConvertToDateTime(pDataRow["wfc_specific_time_to"].ToString());
                pARCOSWorkFlowMatrix.SpecificTimeDays = pDataRow["wfc_days"].ToString();
                pARCOSWorkFlowMatrix.IsSpecificIPAddress = GetBooleanValue(pDataRow["wfc_is_specific_ipaddress"].ToString());
                pARCOSWorkFlowMatrix.SpecificIPAddress = pDataRow["wfc_specific_ipaddress"].ToString();
                pARCOSWorkFlowMatrix.IsSpecificAccountID = GetBooleanValue(pDataRow["wfc_is_specific_accountid"].ToString());
                pARCOSWorkFlowMatrix.SpecificAccountID = pDataRow["wfc_specific_accountid"].ToString();
                pARCOSWorkFlowMatrix.IsSpecificUserID = GetBooleanValue(pDataRow["wfc_is_specific_userid"].ToString());
                pARCOSWorkFlowMatrix.SpecificUserID = pDataRow["wfc_specific_userid"].ToString();
                // The two requester-notification flags come from wfc_is_sentr and wfc_is_ssmsntr,
                // and the SMS text comes from wfc_ssmsntr_text. These are the values that
                // SetARCOSWorkFlowMatrix sends in slots 43 to 45.
                pARCOSWorkFlowMatrix.IsSendEmailNotificationsToRequester = GetBooleanValue(pDataRow["wfc_is_sentr"].ToString());
                pARCOSWorkFlowMatrix.IsSendSMSNotificationsToRequester = GetBooleanValue(pDataRow["wfc_is_ssmsntr"].ToString());
                pARCOSWorkFlowMatrix.SMSContent = pDataRow["wfc_ssmsntr_text"].ToString();
                pARCOSWorkFlowMatrix.CommonDetails.CreatedBy = pDataRow["wfc_created_by"].ToString();
                pARCOSWorkFlowMatrix.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["wfc_created_on"].ToString());
                pARCOSWorkFlowMatrix.IsUseForBulkImport = GetBooleanValue(pDataRow["wfc_usefor_bulk_import"].ToString());


                return pARCOSWorkFlowMatrix;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Adds the five approver e-mail addresses to an existing matrix object, passing each cell
        /// from Email1 to Email5 through DecryptText. It changes and returns the same instance it
        /// receives. The row must carry all five columns, because the indexer throws on a missing
        /// name.
        /// </summary>
        public static ARCOSWorkFlowMatrix GetARCOSWorkFlowMatrix_EntityObject_EmailID(ARCOSWorkFlowMatrix pValue, DataRow pDataRow)
        {
            try
            {
                pValue.Approver1EmailID = DecryptText( pDataRow["Email1"].ToString());
                pValue.Approver2EmailID = DecryptText(pDataRow["Email2"].ToString());
                pValue.Approver3EmailID = DecryptText(pDataRow["Email3"].ToString());
                pValue.Approver4EmailID = DecryptText(pDataRow["Email4"].ToString());
                pValue.Approver5EmailID = DecryptText(pDataRow["Email5"].ToString());

                return pValue;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Finds the matrix that applies to the request described by pValue and returns it with its
        /// approvers loaded. Only the filter fields are sent: object type, operation type, LOB,
        /// user group, service group, IP address, account ID and user ID. The action is
        /// "IsWorkflowMatrixEnabled--2", and the procedure picks the matching rows.
        /// </summary>
        public static ARCOSWorkFlowMatrix IsARCOSWorkflowMatrixEnabled2(ARCOSWorkFlowMatrix pValue)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkFlowMatrix();
                objSqlParameter[0].Value = "IsWorkflowMatrixEnabled--2";
                objSqlParameter[2].Value = pValue.ObjectTypeID;
                objSqlParameter[3].Value = pValue.OperationTypeID;
                objSqlParameter[6].Value = pValue.LOBID;
                objSqlParameter[7].Value = pValue.UserGroupID;
                objSqlParameter[8].Value = pValue.ServiceGroupID;
                objSqlParameter[38].Value = pValue.SpecificIPAddress;
                objSqlParameter[40].Value = pValue.SpecificAccountID;
                objSqlParameter[42].Value = pValue.SpecificUserID;

                // IsActive is cleared on the caller's object before the query. With no matching
                // row, that same object comes back with IsActive false, so a caller reading
                // IsActive on the result sees false. With a match, a new object is returned
                // instead, and the caller's original object still keeps IsActive false.
                pValue.IsActive = false;
              

                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                    "usp_GetOrSetWorkFlowMatrix", objSqlParameter);
                DataTable objDataTable = objDataSet.Tables[0];
                ARCOSApproverDetails pARCOSApprovalDetails = new ARCOSApproverDetails();
                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        // Only the first row is mapped; with several matching rows, the rest are
                        // not read. From here, pValue refers to the new object, not to the
                        // argument.
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject(objDataTable.Rows[0]);
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject_EmailID(pValue, objDataTable.Rows[0]);
                        // Approvers are loaded for pValue.ID in the first pass only; the loop
                        // stops after that, so extra rows do not add the same approvers
                        // again.
                        foreach (DataRow drARCOSWorkFlowMatrix in objDataTable.Rows)
                        {
                            DataTable dt = CommonFunctions.GetARCOSConfigApproverDetails("select", pValue.ID);

                            foreach (DataRow dr in dt.Rows)
                            {
                                pARCOSApprovalDetails = CommonFunctions.GetARCOSApprovalDetails_EntityObject(dr);
                                // Approvers are appended to the ApproverDetails list of the
                                // freshly built object, so the list holds whatever the constructor
                                // supplied plus these rows.
                                pValue.ApproverDetails.Add(pARCOSApprovalDetails);

                            }

                            break;
                        }
                    }
                }



            }
            catch (Exception ex)
            {

                throw ex;
            }


            // The result is the caller's own object when nothing matched, or the newly mapped
            // object with approvers when a row was found.
            return pValue;
        }

        /// <summary>
        /// Follows the same flow as IsARCOSWorkflowMatrixEnabled2, but the caller chooses the
        /// action type. Only object type, operation type, LOB, user group and user ID are sent;
        /// service group, IP address and account ID keep the factory values.
        /// </summary>
        public static ARCOSWorkFlowMatrix IsARCOSWorkflowMatrixEnabledForBulkImport(string ActionType, ARCOSWorkFlowMatrix pValue)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkFlowMatrix();
                objSqlParameter[0].Value = ActionType;
                objSqlParameter[2].Value = pValue.ObjectTypeID;
                objSqlParameter[3].Value = pValue.OperationTypeID;
                objSqlParameter[6].Value = pValue.LOBID;
                objSqlParameter[7].Value = pValue.UserGroupID;
                // Of the rule slots, only slot 42, the user ID, is filled in this lookup.
                objSqlParameter[42].Value = pValue.SpecificUserID;

                pValue.IsActive = false;
                

                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                    "usp_GetOrSetWorkFlowMatrix", objSqlParameter);
                DataTable objDataTable = objDataSet.Tables[0];
                ARCOSApproverDetails pARCOSApprovalDetails = new ARCOSApproverDetails();
                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject(objDataTable.Rows[0]);
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject_EmailID(pValue, objDataTable.Rows[0]);
                        foreach (DataRow drARCOSWorkFlowMatrix in objDataTable.Rows)
                        {
                            DataTable dt = CommonFunctions.GetARCOSConfigApproverDetails("select", pValue.ID);

                            foreach (DataRow dr in dt.Rows)
                            {
                                pARCOSApprovalDetails = CommonFunctions.GetARCOSApprovalDetails_EntityObject(dr);
                                pValue.ApproverDetails.Add(pARCOSApprovalDetails);

                            }

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }


            return pValue;
        }

        /// <summary>
        /// Sends the same five filters as IsARCOSWorkflowMatrixEnabledForBulkImport under the fixed
        /// action "IsWorkflowMatrixEnabled--3". Clearing IsActive, mapping the first row and
        /// appending the approvers work as in IsARCOSWorkflowMatrixEnabled2.
        /// </summary>
        public static ARCOSWorkFlowMatrix IsARCOSWorkflowMatrixEnabled3(ARCOSWorkFlowMatrix pValue)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkFlowMatrix();
                objSqlParameter[0].Value = "IsWorkflowMatrixEnabled--3";
                objSqlParameter[2].Value = pValue.ObjectTypeID;
                objSqlParameter[3].Value = pValue.OperationTypeID;
                objSqlParameter[6].Value = pValue.LOBID;
                objSqlParameter[7].Value = pValue.UserGroupID;
                objSqlParameter[42].Value = pValue.SpecificUserID;

                pValue.IsActive = false;
               

                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                    "usp_GetOrSetWorkFlowMatrix", objSqlParameter);
                DataTable objDataTable = objDataSet.Tables[0];
                ARCOSApproverDetails pARCOSApprovalDetails = new ARCOSApproverDetails();
                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject(objDataTable.Rows[0]);
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject_EmailID(pValue, objDataTable.Rows[0]);
                        foreach (DataRow drARCOSWorkFlowMatrix in objDataTable.Rows)
                        {
                            DataTable dt = CommonFunctions.GetARCOSConfigApproverDetails("select", pValue.ID);

                            foreach (DataRow dr in dt.Rows)
                            {
                                pARCOSApprovalDetails = CommonFunctions.GetARCOSApprovalDetails_EntityObject(dr);
                                pValue.ApproverDetails.Add(pARCOSApprovalDetails);

                            }

                            break;
                        }
                    }
                }



            }
            catch (Exception ex)
            {

                throw ex;
            }


            return pValue;
        }

        /// <summary>
        /// Sends the same slots as IsARCOSWorkflowMatrixEnabled2 and follows the same flow; only
        /// the action string "IsWorkflowMatrixEnabled--4" differs. Any difference in the matrix
        /// chosen therefore comes from the procedure.
        /// </summary>
        public static ARCOSWorkFlowMatrix IsARCOSWorkflowMatrixEnabled4(ARCOSWorkFlowMatrix pValue)
        {
            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOrSetWorkFlowMatrix();
                objSqlParameter[0].Value = "IsWorkflowMatrixEnabled--4";
                objSqlParameter[2].Value = pValue.ObjectTypeID;
                objSqlParameter[3].Value = pValue.OperationTypeID;
                objSqlParameter[6].Value = pValue.LOBID;
                objSqlParameter[7].Value = pValue.UserGroupID;
                objSqlParameter[8].Value = pValue.ServiceGroupID;
                objSqlParameter[38].Value = pValue.SpecificIPAddress;
                objSqlParameter[40].Value = pValue.SpecificAccountID;
                objSqlParameter[42].Value = pValue.SpecificUserID;

                pValue.IsActive = false;
               

                DataSet objDataSet = SqlHelper.ExecuteDataset(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,
                    "usp_GetOrSetWorkFlowMatrix", objSqlParameter);
                DataTable objDataTable = objDataSet.Tables[0];
                ARCOSApproverDetails pARCOSApprovalDetails = new ARCOSApproverDetails();
                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count > 0)
                    {
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject(objDataTable.Rows[0]);
                        pValue = CommonFunctions.GetARCOSWorkFlowMatrix_EntityObject_EmailID(pValue, objDataTable.Rows[0]);
                        foreach (DataRow drARCOSWorkFlowMatrix in objDataTable.Rows)
                        {
                            DataTable dt = CommonFunctions.GetARCOSConfigApproverDetails("select", pValue.ID);

                            foreach (DataRow dr in dt.Rows)
                            {
                                pARCOSApprovalDetails = CommonFunctions.GetARCOSApprovalDetails_EntityObject(dr);
                                pValue.ApproverDetails.Add(pARCOSApprovalDetails);

                            }

                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return pValue;
        }
        #endregion

        #region ----WorkFlowRequest----
        /// <summary>
        /// Passes the action type to ARCOSWorkflowFunctions.GetARCOSWorkflowDetails with fixed
        /// values for the other five arguments: empty strings, except "0" in the third place.
        /// </summary>
        public static DataTable GetARCOSWorkflowDetails(string pActionType)
        {
            try
            {
                return ARCOSWorkflowFunctions.GetARCOSWorkflowDetails(pActionType, "", "0", "", "","");
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public static DataTable GetARCOSWorkflowTracker(string pActionType,string pRequesterUserID)
        {
            try
            {
                // Both values are forwarded unchanged, and the returned table comes straight from
                // ARCOSWorkflowFunctions.
                return ARCOSWorkflowFunctions.GetARCOSWorkflowTracker(pActionType, pRequesterUserID);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public static int SetARCOSWorkflowDetails(string pActionType, ARCOSWorkflowDetails pValue, string OperationBy)
        {
            try
            {
                // The integer result of ARCOSWorkflowFunctions is returned unchanged.
                return ARCOSWorkflowFunctions.SetARCOSWorkflowDetails(pActionType, pValue, OperationBy);

                
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public static ARCOSWorkflowDetails GetARCOSWorkflowDetails_EntityObject(DataRow pDataRow)
        {
            try
            {
               // Row mapping for workflow requests is done by ARCOSWorkflowFunctions, so the
               // columns the row must carry are set by that mapper.
               return ARCOSWorkflowFunctions.GetARCOSWorkflowDetails_EntityObject(pDataRow);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// An exception from the workflow layer reaches the caller, as in the wrappers above; false
        /// means that the workflow was not created.
        /// </summary>
        public static bool CreateARCOSWorkflow(ARCOSWorkFlowMatrix pARCOSWorkFlowMatrix, ARCOSWorkflowDetails pARCOSWorkflowDetails, LoginUserDetail OperationBy)
        {
            bool blnResult = false;
            try
            {
                blnResult = ARCOSWorkflowFunctions.CreateARCOSWorkflow(pARCOSWorkFlowMatrix, pARCOSWorkflowDetails, OperationBy);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return blnResult;
        }


        /// <summary>
        /// Asks ARCOSWorkflowFunctions to build an XML text from a parameter array and a procedure
        /// name. Unlike the other wrappers, any exception is swallowed and null is returned.
        /// Callers get no reason for a failure and must treat null as the failed case.
        /// </summary>
        public static string GenerateARCOSWorkflowActionXML(SqlParameter[] pSQLParam, string pUSPName)
        {
            string blnResult = null;
            try
            {
                blnResult = ARCOSWorkflowFunctions.GenerateARCOSWorkflowActionXML(pSQLParam, pUSPName);
            }
            catch
            {
                blnResult = null;
            }
            return blnResult;
        }
        public static bool IsTransactionInWorkflow(ARCOSWorkflowDetails pValue)
        {
            try
            {
               // True or false comes from ARCOSWorkflowFunctions, and its errors reach the caller
               // through the catch.
               return  ARCOSWorkflowFunctions.IsTransactionInWorkflow(pValue);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region --Schedule--
        /// <summary>
        /// Applies the standard back and text colours to all child controls of a control.
        /// </summary>
        /// <param name="pControl"></param>
        public static void ResetFormControlValues(Control pControl)
        {


            // RGB 255,255,255 is white; the text colour is RGB 59,89,152.
            Color bkcolor = Color.FromArgb(255, 255, 255);
            Color textcolor = Color.FromArgb(59, 89, 152);

            // Only the descendants of pControl change; pControl itself keeps its colours. A child
            // with children of its own gets the background and is then walked in turn, so the
            // whole tree under pControl is reached depth first.
            foreach (Control c in pControl.Controls)
            {

                string typectrl = c.GetType().ToString();


                // A control counts as a container when it has children at run time, whatever its
                // type, and a container gets only the background, never the text colour. For
                // example, a Panel holding a TextBox turns white, and the recursive call then
                // gives the TextBox a white background and 59,89,152 text.
                if (c.Controls.Count > 0)
                {
                    c.BackColor = bkcolor;
                    ResetFormControlValues(c);
                }
                else
                {
                    c.BackColor = bkcolor;
                    // The match is on the exact full type name. Classes derived from TextBox,
                    // ListView or ComboBox, and any other control type, keep their own text
                    // colour.
                    switch (typectrl)
                    {

                        case "System.Windows.Forms.TextBox": c.ForeColor = textcolor; break;
                        case "System.Windows.Forms.ListView": c.ForeColor = textcolor; break;
                        case "System.Windows.Forms.ComboBox": c.ForeColor = textcolor; break;


                    }
                }

            }

        }
        #endregion


        /// <summary>
        /// The getter reads only CommonFunctions.gSelectedLOBID. The setter copies the value into
        /// six other static holders, one of them the parameter factory, which keeps them in step. A
        /// value written directly to one of those holders is not seen through this getter and does
        /// not reach the others.
        /// </summary>
        public static string SelectedLOBID
        {
            get { return  CommonFunctions.gSelectedLOBID; }
            set
            {
                CommonFunctions.gSelectedLOBID = value;
                ARCOSWorkflowFunctions.SelectedLOBID = value;
                ARCOSServerValuesFunctions.SelectedLOBID = value;
                PasswordChangeActionFunctions.SelectedLOBID = value;
                PasswordRequestOverridingWorkflow.SelectedLOBID = value;
                UserAccessReviewFunctions.SelectedLOBID = value;

                objUSPSqlParameterMaster.SelectedLOBID = value;
            }
        }

        #region ARCOSOutBox

        /// <summary>
        /// Writes one outbox row through usp_ARCOSOutBox, filling slots 0 to 19 in the order of
        /// GetSqlParameter_usp_ARCOSOutBox. It runs through CommonFunctionsDB.ReturnDataTable
        /// rather than SqlHelper and returns the first cell of the first row as an integer; an
        /// empty result throws at Rows[0]. The attachment and sent flags go through GetBitValue.
        /// </summary>
        public static int SetARCOSOutBox(string pActionType, ARCOSOutBox pValue, string OperationBy)
        {

            try
            {
                SqlParameter[] objSqlParameter = objUSPSqlParameterMaster.GetSqlParameter_usp_ARCOSOutBox();
                objSqlParameter[0].Value = pActionType;
                objSqlParameter[1].Value = pValue.ID;
                objSqlParameter[2].Value = pValue.SendMode;
                objSqlParameter[3].Value = pValue.SendTo;
                objSqlParameter[4].Value = pValue.SendTo2;
                objSqlParameter[5].Value = pValue.SendSubject;
                objSqlParameter[6].Value = pValue.SendBodytext;
                objSqlParameter[7].Value = GetBitValue(pValue.SendIsAttachment);
                objSqlParameter[8].Value = pValue.SendAttachment;
                objSqlParameter[9].Value = pValue.SendAttachmentPath;
                objSqlParameter[10].Value = GetBitValue(pValue.SendIsSent);
                objSqlParameter[11].Value = pValue.SendFreeField1;
                objSqlParameter[12].Value = pValue.SendFreeField2;
                objSqlParameter[13].Value = pValue.SendFreeField3;
                objSqlParameter[14].Value = pValue.SendFreeField4;
                objSqlParameter[15].Value = pValue.SendFreeField5;
                objSqlParameter[16].Value = pValue.SendFreeField6;
                objSqlParameter[17].Value = pValue.SendFreeField7;
                objSqlParameter[18].Value = pValue.SendFreeField8;
                objSqlParameter[19].Value = OperationBy;

                return GetInt32Value(CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_ARCOSOutBox", objSqlParameter).Rows[0][0].ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        #endregion

        #region Password Change Action
        /// <summary>
        /// Reads one configuration entry with GetARCOSConfig("", "86", "0") and turns its
        /// aps_defaultvalue into a bool with GetBooleanFrom1OR0. A null table or an empty table
        /// gives false, so a missing entry reads as disabled. With several rows, only the first
        /// counts.
        /// </summary>
        public static bool IsPostPasswordChangeActionsEnabled()
        {
            try
            {
                DataTable objDataTable = GetARCOSConfig("", "86", "0");
                if (objDataTable != null)
                {
                    if (objDataTable.Rows.Count>0)
                    {                     
                        return CommonFunctions.GetBooleanFrom1OR0(objDataTable.Rows[0]["aps_defaultvalue"].ToString());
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
        /// This overload passes "0" as the service ID, so GetPasswordChangeAction(x) sends the same
        /// values as GetPasswordChangeAction(x, "0").
        /// </summary>
        public static DataTable GetPasswordChangeAction(string pActionType)
        {
            try
            {
                return PasswordChangeActionFunctions.GetPasswordChangeAction(pActionType, "0", CommonFunctions.GetSqlConnection());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public static DataTable GetApptoAppActionType()
        {
            try
            {
                // The command type and the procedure name Usp_GetApptoAppActionTypes are fixed
                // here and handed, with a connection from GetSqlConnection, to
                // PasswordChangeActionFunctions, which runs the query.
                return PasswordChangeActionFunctions.GetApptoAppActionType(CommonFunctions.GetSqlConnection(), CommandType.StoredProcedure,"Usp_GetApptoAppActionTypes");
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public static DataTable GetPasswordChangeAction(string pActionType,string pServiceID)
        {
            try
            {
                return PasswordChangeActionFunctions.GetPasswordChangeAction(pActionType, pServiceID, CommonFunctions.GetSqlConnection());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Like the other password-change-action members, this passes
        /// CommonFunctions.GetSqlConnection() along and returns the integer from
        /// PasswordChangeActionFunctions unchanged.
        /// </summary>
        public static int SetPasswordChangeAction(string pActionType, PasswordChangeAction pValue, string OperationBy)
        {
            try
            {
                return PasswordChangeActionFunctions.SetPasswordChangeAction(pActionType, pValue, OperationBy, CommonFunctions.GetSqlConnection());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public static PasswordChangeAction GetPasswordChangeAction_EntityObject(DataRow pDataRow)
        {
            try
            {
                // Row mapping for password change actions is done by
                // PasswordChangeActionFunctions; the row is forwarded as received.
                return PasswordChangeActionFunctions.GetPasswordChangeAction_EntityObject(pDataRow);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion
    }
}
