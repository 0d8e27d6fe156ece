/*
 * Builds the SqlParameter arrays that callers pass with stored-procedure calls. Each method is
 * named after one procedure and returns a new array whose element order, names, SQL types and
 * sizes form the contract callers index into. Most parameters come back with no Value, so the
 * caller sets each one by array index before executing; a few builders preset an action string or
 * fixed numbers. Many builders fill @LOBID from SelectedLOBID at the moment they are called.
 * Output and InputOutput slots are read back from the same array after the command runs. A
 * SqlParameter can belong to only one SqlParameterCollection at a time, so an array from here
 * should not be added to a second command.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Windows.Forms;
using TalveRel;

namespace TalveRel 
{
    public partial class USPSqlParameterMaster
    {
        /// <summary>
        /// Four slots for usp_GetOrSetUDFKeyDetails: action text at 0, two key strings of up to
        /// 1000 chars at 1 and 2, and a 64-bit id at 3. No value is set here, so the caller fills
        /// each slot by index. A slot left with a null Value is not sent at all, whereas
        /// DBNull.Value sends SQL NULL.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetUDFKeyDetails()
        {
            try
            {
                // The index order is what callers rely on when they write
                // arAddNewUserParams[n].Value, so inserting a slot shifts every later index.
                SqlParameter[] arAddNewUserParams 
                    = new SqlParameter[4];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@Key", SqlDbType.VarChar, 1000);
                arAddNewUserParams[2] = new SqlParameter("@Key1", SqlDbType.VarChar, 1000);
                // @Id is BigInt, so the caller should assign a long or DBNull.Value; any other
                // value must convert to Int64 when the command runs.
                arAddNewUserParams[3] = new SqlParameter("@Id", SqlDbType.BigInt);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                // Passes any exception raised while building the array on to the caller; the same
                // catch closes every builder below except the video path one.
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_USP_CreateUpdateSuperUser()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[7];

                arAddNewUserParams[0] = new SqlParameter("@UserId", SqlDbType.BigInt);
                arAddNewUserParams[1] = new SqlParameter("@UserDisplayName", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@UserName", SqlDbType.VarChar, 100);
                // The declared sizes matter for input strings too: SqlClient cuts a longer string
                // to the set Size when sending, so a 250-char value here would arrive as 200
                // chars.
                arAddNewUserParams[3] = new SqlParameter("@Password", SqlDbType.VarChar, 200);
                arAddNewUserParams[4] = new SqlParameter("@UserType", SqlDbType.BigInt);
                arAddNewUserParams[5] = new SqlParameter("@ValidUntil", SqlDbType.DateTime);
                arAddNewUserParams[6] = new SqlParameter("@Domain", SqlDbType.VarChar, 100);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Twenty-one slots for the user mailbox procedure, mostly smi_ columns, with ids typed as
        /// VarChar(20) so callers pass them as strings. Slot 0 is preset to the mail-status update
        /// action, so a caller who wants that action only fills the other slots.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_GetOrSetUserMailBox()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[21];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);

                // The array is new on every call, so a caller that overwrites this preset action
                // does not change what later callers receive.
                arAddNewUserParams[0].Value = "update_mail_inbox_mailstatus";

                arAddNewUserParams[1] = new SqlParameter("@smi_id", SqlDbType.VarChar, 20);
                arAddNewUserParams[2] = new SqlParameter("@smi_user_id", SqlDbType.VarChar, 20);
                arAddNewUserParams[3] = new SqlParameter("@smi_from_user_id", SqlDbType.VarChar, 20);
                arAddNewUserParams[4] = new SqlParameter("@smi_sms_id", SqlDbType.VarChar, 20);
                arAddNewUserParams[5] = new SqlParameter("@smi_smp_id", SqlDbType.VarChar, 20);
                arAddNewUserParams[6] = new SqlParameter("@smi_issecure", SqlDbType.Bit);
                arAddNewUserParams[7] = new SqlParameter("@smi_mailsubject", SqlDbType.VarChar, 255);
                // No size is given for the mail body, so SqlClient takes the length from the value
                // assigned at run time instead of cutting it to a fixed width.
                arAddNewUserParams[8] = new SqlParameter("@smi_mailbody", SqlDbType.VarChar);
                arAddNewUserParams[9] = new SqlParameter("@smi_received_on", SqlDbType.DateTime);
                arAddNewUserParams[10] = new SqlParameter("@smi_lastread_on", SqlDbType.DateTime);
                arAddNewUserParams[11] = new SqlParameter("@smi_lastread_sul_id", SqlDbType.VarChar, 20);
                arAddNewUserParams[12] = new SqlParameter("@smi_isactive", SqlDbType.Bit);
                arAddNewUserParams[13] = new SqlParameter("@smi_from_details", SqlDbType.VarChar, 255);
                arAddNewUserParams[14] = new SqlParameter("@smi_sendnotificationto", SqlDbType.VarChar, 20);
                // Slot 15 is the only 64-bit id in this array; the other id slots travel as
                // VarChar(20).
                arAddNewUserParams[15] = new SqlParameter("@smi_spv_id", SqlDbType.BigInt);
                arAddNewUserParams[16] = new SqlParameter("@smi_freefield1", SqlDbType.VarChar, 1000);
                arAddNewUserParams[17] = new SqlParameter("@smi_freefield2", SqlDbType.VarChar, 1000);
                arAddNewUserParams[18] = new SqlParameter("@smi_freefield3", SqlDbType.VarChar, 1000);
                arAddNewUserParams[19] = new SqlParameter("@smi_freefield4", SqlDbType.VarChar, 1000);
                arAddNewUserParams[20] = new SqlParameter("@smi_autoClearClosedPasswordDays", SqlDbType.VarChar, 20);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Eight slots for usp_SetLOGServices: action text, four 64-bit ids with an expiry date
        /// between them, the operator name and a text output at index 7.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_SetLOGServices()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[8];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@lsg_id", SqlDbType.BigInt);
                arAddNewUserParams[2] = new SqlParameter("@lsg_sls_id", SqlDbType.BigInt);
                arAddNewUserParams[3] = new SqlParameter("@lsg_ss_service_id", SqlDbType.BigInt);
                arAddNewUserParams[4] = new SqlParameter("@lsg_valid_until", SqlDbType.DateTime);
                arAddNewUserParams[5] = new SqlParameter("@lsg_sas_id", SqlDbType.BigInt);
                arAddNewUserParams[6] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                arAddNewUserParams[7] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // Marked Output, so no value is sent in. After ExecuteNonQuery, or after a data
                // reader is closed, arAddNewUserParams[7].Value holds what the procedure set, or
                // DBNull.Value if it set nothing. A variable-length output needs a nonzero Size,
                // and 1000 caps the returned text.
                arAddNewUserParams[7].Direction = ParameterDirection.Output;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same eight-slot layout as the services log builder, with lug_ names instead of lsg_
        /// names and a user id at index 3. Index-based fill code written for one therefore lines up
        /// with the other.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_SetLOGUsers()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[8];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@lug_id", SqlDbType.BigInt);
                arAddNewUserParams[2] = new SqlParameter("@lug_sls_id", SqlDbType.BigInt);
                arAddNewUserParams[3] = new SqlParameter("@lug_ssu_id", SqlDbType.BigInt);
                arAddNewUserParams[4] = new SqlParameter("@lug_valid_until", SqlDbType.DateTime);
                arAddNewUserParams[5] = new SqlParameter("@lug_sas_id", SqlDbType.BigInt);
                arAddNewUserParams[6] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                arAddNewUserParams[7] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[7].Direction = ParameterDirection.Output;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


       


        /// <summary>
        /// Twelve slots for creating or updating an sls_ record: action, id, four text fields, logo
        /// bytes, report header, expiry date, active flag, operator name and output at index 11.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_CreateUpdateLOBS()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[12];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@sls_id", SqlDbType.BigInt);
                arAddNewUserParams[2] = new SqlParameter("@sls_name", SqlDbType.VarChar, 1000);
                arAddNewUserParams[3] = new SqlParameter("@sls_description", SqlDbType.VarChar, 1000);
                arAddNewUserParams[4] = new SqlParameter("@sls_address1", SqlDbType.VarChar, 1000);
                arAddNewUserParams[5] = new SqlParameter("@sls_address2", SqlDbType.VarChar, 1000);
                // Size int.MaxValue makes SqlClient send this as varbinary(max), so logo bytes are
                // not held to the 8000-byte limit of a sized varbinary. The caller should assign a
                // byte[] or DBNull.Value.
                arAddNewUserParams[6] = new SqlParameter("@sls_logo", SqlDbType.VarBinary, int.MaxValue);
                arAddNewUserParams[7] = new SqlParameter("@sls_report_header", SqlDbType.VarChar, 1000);
                arAddNewUserParams[8] = new SqlParameter("@sls_valid_until", SqlDbType.DateTime);
                arAddNewUserParams[9] = new SqlParameter("@sls_isactive", SqlDbType.Bit);
                arAddNewUserParams[10] = new SqlParameter("@OperationBy", SqlDbType.VarChar, 1000);
                arAddNewUserParams[11] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[11].Direction = ParameterDirection.Output;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetUsersInOrNotInGroup()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[3];

                arAddNewUserParams[0] = new SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                arAddNewUserParams[1] = new SqlParameter("@LookInGroup", SqlDbType.Int);
                arAddNewUserParams[2] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                // SelectedLOBID is read when the array is built. If the selection changes later,
                // build a new array instead of reusing this one.
                arAddNewUserParams[2].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The initializer fixes the length at two, with no declared size to keep in step. Neither
        /// element has a value. There is no try/catch, so exceptions reach the caller directly.
        /// </summary>
        public SqlParameter[] GetSqlParameter_usp_Getlobvideopath()
        {
            SqlParameter[] arAddNewUserParams =
           {
                new SqlParameter("@ActionType", SqlDbType.VarChar, 50),
                new SqlParameter("@sessionid", SqlDbType.BigInt)
            };
            return arAddNewUserParams;
        }

        public SqlParameter[] GetSqlParameter_usp_GetServersInOrNotInGroup()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[3];

                arAddNewUserParams[0] = new SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                arAddNewUserParams[1] = new SqlParameter("@LookInGroup", SqlDbType.Int);
                arAddNewUserParams[2] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[2].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetUsersAssignedORNonAssignedServicesWRTUGroup()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[4];

                arAddNewUserParams[0] = new SqlParameter("@userId", SqlDbType.VarChar, 20);
                arAddNewUserParams[1] = new SqlParameter("@ugroupId", SqlDbType.VarChar, 8000);
                arAddNewUserParams[2] = new SqlParameter("@Assigned", SqlDbType.Int);
                arAddNewUserParams[3] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[3].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetUserGroupInOrNotInSGORUGORS()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[7];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arAddNewUserParams[1] = new SqlParameter("@SGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@InGroup", SqlDbType.VarChar, 50);
                arAddNewUserParams[3] = new SqlParameter("@UGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[4] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 50);
                arAddNewUserParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[5].Direction = ParameterDirection.Output;
                arAddNewUserParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[6].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetORSetServicePasswordDependency()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[7];

                arAddNewUserParams[0] = new SqlParameter("@RequiredData", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@ServiceID_Main", SqlDbType.BigInt);
                arAddNewUserParams[2] = new SqlParameter("@ServiceID_On", SqlDbType.BigInt);
                arAddNewUserParams[3] = new SqlParameter("@DependencyType", SqlDbType.BigInt);
                arAddNewUserParams[4] = new SqlParameter("@AssignedBy", SqlDbType.BigInt);
                arAddNewUserParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[5].Direction = ParameterDirection.Output;
                arAddNewUserParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[6].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_SearchServices()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[13];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arAddNewUserParams[1] = new SqlParameter("@QueryID", SqlDbType.BigInt);
                arAddNewUserParams[2] = new SqlParameter("@Param1", SqlDbType.VarChar, 100);
                arAddNewUserParams[3] = new SqlParameter("@Param2", SqlDbType.VarChar, 100);
                // Param3 is capped at 50 chars, while the other ParamN slots take 100.
                arAddNewUserParams[4] = new SqlParameter("@Param3", SqlDbType.VarChar, 50);
                arAddNewUserParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                // InputOutput, unlike the plain Output in the user search builder, so a value the
                // caller sets before execution is passed in and the procedure's reply replaces it
                // afterwards.
                arAddNewUserParams[5].Direction = ParameterDirection.InputOutput;
                arAddNewUserParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[6].Value = SelectedLOBID;
                arAddNewUserParams[7] = new SqlParameter("@Param4", SqlDbType.VarChar, 100);
                arAddNewUserParams[8] = new SqlParameter("@Param5", SqlDbType.VarChar, 100);
                arAddNewUserParams[9] = new SqlParameter("@Param6", SqlDbType.VarChar, 100);
                arAddNewUserParams[10] = new SqlParameter("@Param7", SqlDbType.VarChar, 100);
                arAddNewUserParams[11] = new SqlParameter("@Param8", SqlDbType.VarChar, 100);
                arAddNewUserParams[12] = new SqlParameter("@Param9", SqlDbType.VarChar, 100);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetAllServer()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[4];

                arAddNewUserParams[0] = new SqlParameter("@Active", SqlDbType.VarChar, 100);
                arAddNewUserParams[1] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[1].Direction = ParameterDirection.Output;
                arAddNewUserParams[2] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[2].Value = SelectedLOBID;
                arAddNewUserParams[3] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 25);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetAllSelectedServers()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[6];

                arAddNewUserParams[0] = new SqlParameter("@Action", SqlDbType.VarChar, 100);
                arAddNewUserParams[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 20);
                arAddNewUserParams[2] = new SqlParameter("@ServerServiceType", SqlDbType.VarChar, 20);
                arAddNewUserParams[3] = new SqlParameter("@ServerIPFilterData", SqlDbType.VarChar, 1000);
                arAddNewUserParams[4] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[4].Direction = ParameterDirection.Output;

                arAddNewUserParams[5] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[5].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_SearchUsers()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[7];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 100);
                arAddNewUserParams[1] = new SqlParameter("@QueryID", SqlDbType.BigInt);
                arAddNewUserParams[2] = new SqlParameter("@Param1", SqlDbType.VarChar, 100);
                arAddNewUserParams[3] = new SqlParameter("@Param2", SqlDbType.VarChar, 100);
                arAddNewUserParams[4] = new SqlParameter("@Param3", SqlDbType.VarChar, 50);
                arAddNewUserParams[5] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[5].Direction = ParameterDirection.Output;
                arAddNewUserParams[6] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[6].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewDBALog()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[9];

                arAddNewUserParams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@filterBy", SqlDbType.VarChar, 50);
                arAddNewUserParams[3] = new SqlParameter("@filterText", SqlDbType.VarChar, 1000);
                arAddNewUserParams[4] = new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50);
                arAddNewUserParams[5] = new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50);
                arAddNewUserParams[6] = new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[7] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[7].Direction = ParameterDirection.Output;
                arAddNewUserParams[8] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[8].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewARCOSLog()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[11];

                arAddNewUserParams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@username", SqlDbType.VarChar, 1000);
                arAddNewUserParams[3] = new SqlParameter("@ObjectType", SqlDbType.Int);
                arAddNewUserParams[4] = new SqlParameter("@OperationType", SqlDbType.Int);
                arAddNewUserParams[5] = new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50);
                arAddNewUserParams[6] = new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50);
                arAddNewUserParams[7] = new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[8] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[8].Direction = ParameterDirection.Output;
                arAddNewUserParams[9] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[9].Value = SelectedLOBID;
                arAddNewUserParams[10] = new SqlParameter("@ServiceIPAddress", SqlDbType.VarChar, 20);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewEnvelopeLog()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[8];

                arAddNewUserParams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@ServiceType", SqlDbType.VarChar, 500);
                arAddNewUserParams[3] = new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50);
                arAddNewUserParams[4] = new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50);
                arAddNewUserParams[5] = new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[6] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[6].Direction = ParameterDirection.Output;
                arAddNewUserParams[7] = new SqlParameter("@LOBID", SqlDbType.VarChar, 100);
                arAddNewUserParams[7].Value = CommonFunctions.gSelectedLOBName;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewServiceLog()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[11];

                arAddNewUserParams[0] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@username", SqlDbType.VarChar, 1000);
                arAddNewUserParams[3] = new SqlParameter("@ipaddress", SqlDbType.VarChar, 1000);
                arAddNewUserParams[4] = new SqlParameter("@isGroupAdmin", SqlDbType.VarChar, 50);
                arAddNewUserParams[5] = new SqlParameter("@userIDViewBy", SqlDbType.VarChar, 50);
                arAddNewUserParams[6] = new SqlParameter("@adminSGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[7] = new SqlParameter("@serviceGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[8] = new SqlParameter("@userGroupID", SqlDbType.VarChar, 50);
                arAddNewUserParams[9] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[9].Direction = ParameterDirection.Output;
                arAddNewUserParams[10] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[10].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_ViewUserActivityLog()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[5];

                arAddNewUserParams[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                arAddNewUserParams[1] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                arAddNewUserParams[2] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);
                arAddNewUserParams[3] = new SqlParameter("@Output", SqlDbType.VarChar, 1000);
                arAddNewUserParams[3].Direction = ParameterDirection.Output;
                arAddNewUserParams[4] = new SqlParameter("@LOBID", SqlDbType.BigInt);
                arAddNewUserParams[4].Value = SelectedLOBID;

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SqlParameter[] GetSqlParameter_usp_GetAllPasswordChangeQueueLog()
        {
            try
            {
                SqlParameter[] arAddNewUserParams
                    = new SqlParameter[4];

                arAddNewUserParams[0] = new SqlParameter("@ViewType", SqlDbType.Int);
                arAddNewUserParams[0].Value = 1;

                arAddNewUserParams[1] = new SqlParameter("@sph_log_id", SqlDbType.Int);
                // Zero is a real value, so it is sent to the procedure. A null Value would leave
                // the parameter out of the call entirely.
                arAddNewUserParams[1].Value = 0;

                arAddNewUserParams[2] = new SqlParameter("@filterFrom", SqlDbType.VarChar, 50);
                arAddNewUserParams[3] = new SqlParameter("@filterTo", SqlDbType.VarChar, 50);

                return arAddNewUserParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
