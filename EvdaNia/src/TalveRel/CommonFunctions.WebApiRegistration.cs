/*
 * Static data-access helpers for the partial CommonFunctions class, plus a few WinForms utilities.
 * Most methods take a prebuilt SqlParameter array from objUSPSqlParameterMaster and fill its slots
 * by position. They then run a stored procedure through SqlHelper on GetSqlConnection, or through
 * ReturnDataTable. Several procedures serve more than one operation, picked by an action string in
 * slot 0, so reads and writes go through the same call. The *_EntityObject methods turn rows from
 * those results into entity objects, decrypting some columns. Failure handling differs per method
 * (rethrow, 0, -1, null or an empty table), so each caller must check that method's own contract.
 */
namespace TalveRel
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.DirectoryServices;
    using System.Windows.Forms;
    using ARCOSDataAccess;
    using EvdaNia;

    public static partial class CommonFunctions
    {
        #region Modify CommonParameter Method

        /// <summary>
        /// Copies the 34 values of the generic modify parameter into usp_ModifyData by slot and
        /// reports the outcome as 1 for success or 0 for any exception, so callers learn nothing
        /// about how many rows changed or why a call failed.
        /// </summary>
        public static int ModifyData(ARCOSCommonModifyParameter commonModifyParameter)
        {
            try
            {
                // Slots 0 to 33 must match the order the parameter builder declares; Freefield1
                // lands in slot 1, so FreefieldN always sits in slot N.
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_ModifyData();
                parameter[0].Value = commonModifyParameter.ActionType;
                parameter[1].Value = commonModifyParameter.Freefield1;
                parameter[2].Value = commonModifyParameter.Freefield2;
                parameter[3].Value = commonModifyParameter.Freefield3;
                parameter[4].Value = commonModifyParameter.Freefield4;
                parameter[5].Value = commonModifyParameter.Freefield5;
                parameter[6].Value = commonModifyParameter.Freefield6;
                parameter[7].Value = commonModifyParameter.Freefield7;
                parameter[8].Value = commonModifyParameter.Freefield8;
                parameter[9].Value = commonModifyParameter.Freefield9;
                parameter[10].Value = commonModifyParameter.Freefield10;
                parameter[11].Value = commonModifyParameter.Freefield11;
                parameter[12].Value = commonModifyParameter.Freefield12;
                parameter[13].Value = commonModifyParameter.Freefield13;
                parameter[14].Value = commonModifyParameter.Freefield14;
                parameter[15].Value = commonModifyParameter.Freefield15;
                parameter[16].Value = commonModifyParameter.Freefield16;
                parameter[17].Value = commonModifyParameter.Freefield17;
                parameter[18].Value = commonModifyParameter.Freefield18;
                parameter[19].Value = commonModifyParameter.Freefield19;
                parameter[20].Value = commonModifyParameter.Freefield20;
                parameter[21].Value = commonModifyParameter.Freefield21;
                parameter[22].Value = commonModifyParameter.Freefield22;
                parameter[23].Value = commonModifyParameter.Freefield23;
                parameter[24].Value = commonModifyParameter.Freefield24;
                parameter[25].Value = commonModifyParameter.Freefield25;
                parameter[26].Value = commonModifyParameter.Freefield26;
                parameter[27].Value = commonModifyParameter.Freefield27;
                parameter[28].Value = commonModifyParameter.Freefield28;
                parameter[29].Value = commonModifyParameter.Freefield29;
                parameter[30].Value = commonModifyParameter.Freefield30;
                // The last three slots follow the thirty free fields: pic, then the operator, then
                // the LOB id.
                parameter[31].Value = commonModifyParameter.pic;
                parameter[32].Value = commonModifyParameter.OperationBy;
                parameter[33].Value = commonModifyParameter.LOBID;
                // The affected-row count that ExecuteNonQuery returns is discarded; only reaching
                // the next line matters.
                SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_ModifyData", parameter);

                // Reaching here means the procedure ran without raising, whatever rows it did or
                // did not touch.
                return 1;
            }
            catch (Exception)
            {
                // Connection, parameter and procedure errors are all folded into 0 here, with
                // nothing logged or rethrown.
                return 0;
            }
        }

        #endregion Modify CommonParameter Method

        #region Delay for Progress Window 1 to 100 Percent

        /// <summary>
        /// Blocks the calling UI thread for at least about one second (100 passes of a 10 ms sleep)
        /// while keeping the wait form responsive.
        /// </summary>
        public static void DelayPleaseWaitForm(CYSALIOPleaseWaitControl.frmPleaseWait objfrmPW)
        {
            // Each pass hands the form one ReceiveThreadMessage call, so the form gets exactly 100
            // of them, matching the 1 to 100 percent range of the region.
            for (int i = 1; i <= 100; i++)
            {
                objfrmPW.ReceiveThreadMessage();
                System.Threading.Thread.Sleep(10);
                // DoEvents pumps pending window messages between sleeps; without it the form would
                // not repaint during the loop.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        #endregion Delay for Progress Window 1 to 100 Percent

        #region WebAPIRegistration

        /// <summary>
        /// Creates or updates a Web API requestor registration through
        /// usp_CreateUpdateWebAPIRegistration and returns the integer the procedure puts in the
        /// first cell of its first result set.
        /// </summary>
        public static int CreateUpdateWebAPIRegistration(String pActionType, WebAPIRegistration pValue, String OperationBy)
        {
            try
            {
                // This parameter layout is shared with GetRegisteredWebAPIDetails; only
                // pActionType decides whether the procedure writes or reads.
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateWebAPIRegistration();
                parameter[0].Value = pActionType;
                parameter[1].Value = pValue.WRRId;
                parameter[2].Value = pValue.RequestorIP;
                parameter[3].Value = pValue.RequestorMAC;
                parameter[4].Value = pValue.LOBId;
                parameter[5].Value = pValue.ServiceTypeId;
                parameter[6].Value = pValue.Description;
                parameter[7].Value = pValue.blIsActive;
                parameter[8].Value = pValue.FreeField1;
                parameter[9].Value = pValue.FreeField2;
                parameter[10].Value = OperationBy;
                // The same OperationBy value fills both slot 10 and slot 11.
                parameter[11].Value = OperationBy;
                parameter[12].Value = 0;
                // Slot 12 is marked as output and seeded with 0, but the method's result comes
                // from the result set, not from this parameter.
                parameter[12].Direction = ParameterDirection.Output;

                // The first cell is converted to a string and parsed by GetInt32Value. If the
                // procedure returns no table or no row, the indexing throws and the catch rethrows
                // it to the caller.
                return (GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateUpdateWebAPIRegistration", parameter).Tables[0].Rows[0][0].ToString()));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Writes the detail record that ties selected service ids to a registration, WRD_WRR_Id
        /// being the parent registration id, and returns the first result cell as an integer.
        /// </summary>
        public static int CreateUpdateWebAPIRegistrationDetails(String pActionType, WebAPIRegistration pValue, String OperationBy)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateWebAPIRegistrationDetails();
                parameter[0].Value = pActionType;
                parameter[1].Value = pValue.WRDId;
                parameter[2].Value = pValue.WRD_WRR_Id;
                // SelectedServiceIDs travels as a single parameter value, so any list of ids has
                // to be packed into it before this call.
                parameter[3].Value = pValue.SelectedServiceIDs;
                parameter[4].Value = pValue.FreeField1;
                parameter[5].Value = pValue.FreeField2;
                parameter[6].Value = pValue.FreeField3;
                parameter[7].Value = pValue.FreeField4;
                parameter[8].Value = OperationBy;
                parameter[9].Value = OperationBy;
                parameter[10].Value = 0;

                parameter[10].Direction = ParameterDirection.Output;
                // As with the parent registration, the output slot 10 is set but not read; the
                // returned number is the first cell of the first table, and a missing table or row
                // throws to the caller.
                return (GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateUpdateWebAPIRegistrationDetails", parameter).Tables[0].Rows[0][0].ToString()));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Runs the registration procedure with a read action and returns its result table instead
        /// of a single number. The parameter filling duplicates CreateUpdateWebAPIRegistration slot
        /// for slot.
        /// </summary>
        public static DataTable GetRegisteredWebAPIDetails(String pActionType, WebAPIRegistration pValue, String OperationBy)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateWebAPIRegistration();
                parameter[0].Value = pActionType;
                parameter[1].Value = pValue.WRRId;
                parameter[2].Value = pValue.RequestorIP;
                parameter[3].Value = pValue.RequestorMAC;
                parameter[4].Value = pValue.LOBId;
                parameter[5].Value = pValue.ServiceTypeId;
                parameter[6].Value = pValue.Description;
                parameter[7].Value = pValue.blIsActive;
                parameter[8].Value = pValue.FreeField1;
                parameter[9].Value = pValue.FreeField2;
                parameter[10].Value = OperationBy;
                parameter[11].Value = OperationBy;
                parameter[12].Value = 0;

                parameter[12].Direction = ParameterDirection.Output;

                // ReturnDataTable is used here instead of SqlHelper directly, so any errors it
                // raises come back through the rethrow below.
                DataTable dtRes = ReturnDataTable(CommandType.StoredProcedure, "usp_CreateUpdateWebAPIRegistration", parameter);
                return dtRes;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Returns the active servers of one service type, tying the LOB id into the parameter set.
        /// Any failure yields an empty DataTable, not null, so callers cannot tell failure from "no
        /// servers".
        /// </summary>
        public static DataTable GetAllActiveServersLOBWise(ServiceType pValue, string LOBId)
        {
            DataTable dt = new DataTable(); ;
            try
            {
                // The builder receives LOBId, and only slots 0 and 1 are replaced below; any
                // further slots keep whatever the builder put in them.
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetAllActiveServersLOBWise(LOBId);
                // Slot 0 is replaced with a fresh @Active parameter fixed to the literal "active",
                // overriding whatever the builder placed there.
                parameter[0] = new SqlParameter("@Active", SqlDbType.VarChar, 20);
                parameter[0].Value = "active";
                parameter[1] = new SqlParameter("@ServiceType", SqlDbType.VarChar, 20);
                // The enum is cast to its integer value, for example a member with value 3 sends
                // 3, which the provider turns into text for the VarChar parameter.
                parameter[1].Value = (Int32)pValue;
                dt = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetAllActiveServers", parameter).Tables[0];
                return dt;
            }
            catch
            {
                // dt still holds the empty table created at the top, because the assignment above
                // happens only after a successful execute.
                return dt;
            }
        }

        /// <summary>
        /// Reads service-id rows from the details procedure using the same slot layout as
        /// CreateUpdateWebAPIRegistrationDetails, with pActionType choosing the read.
        /// </summary>
        public static DataTable GetWebAPIRegistrationServiceIds(String pActionType, WebAPIRegistration pValue)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateWebAPIRegistrationDetails();
                parameter[0].Value = pActionType;
                parameter[1].Value = pValue.WRDId;
                parameter[2].Value = pValue.WRD_WRR_Id;
                parameter[3].Value = pValue.SelectedServiceIDs;
                parameter[4].Value = pValue.FreeField1;
                parameter[5].Value = pValue.FreeField2;
                parameter[6].Value = pValue.FreeField3;
                parameter[7].Value = pValue.FreeField4;
                // Unlike the create/update method, both operator slots here take pValue.CreatedBy
                // rather than a separate OperationBy argument.
                parameter[8].Value = pValue.CreatedBy;
                parameter[9].Value = pValue.CreatedBy;
                parameter[10].Value = 0;

                parameter[10].Direction = ParameterDirection.Output;
                dt = SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateUpdateWebAPIRegistrationDetails", parameter).Tables[0];
                return dt;
            }
            catch
            {
                // Returns the empty table created before the try when anything fails, so callers
                // get zero rows and no error.
                return dt;
            }
        }

        /// <summary>
        /// Maps one row of registration data onto a WebAPIRegistration. A missing column or a
        /// failed conversion makes the whole result null, not a partly filled object.
        /// </summary>
        public static EvdaNia.WebAPIRegistration GetWebAPIRegistration_EntityObject(DataRow pDataRow)
        {
            EvdaNia.WebAPIRegistration entityObject = new EvdaNia.WebAPIRegistration();
            try
            {
                // Convert.ToInt64 throws on DBNull or non-numeric text, which sends control to the
                // catch and produces null.
                entityObject.WRRId = Convert.ToInt64(pDataRow["wrr_id"]);
                entityObject.RequestorIP = pDataRow["wrr_ipaddress"].ToString();
                entityObject.RequestorMAC = pDataRow["wrr_mac"].ToString();
                // The LOB column is passed through DecryptText, and the decrypted text goes into
                // LOB rather than LOBId.
                entityObject.LOB = DecryptText(pDataRow["wrr_sls_id"].ToString());
                entityObject.ServiceType = pDataRow["wrr_service_type_id"].ToString();
                entityObject.Description = pDataRow["wrr_desc"].ToString();
                entityObject.IsActive = pDataRow["wrr_isactive"].ToString();
                entityObject.CreatedBy = pDataRow["wrr_created_by"].ToString();
                entityObject.CreatedOn = pDataRow["wrr_created_on"].ToString();
                return entityObject;
            }
            catch
            {
                // Any exception, including a column that is not in the row, ends here and the
                // caller receives null.
                entityObject = null;
                return entityObject;
            }
            finally
            {
                // Clearing the local in finally does not affect the result: the return value was
                // already evaluated, so the caller still receives the object.
                entityObject = null;
            }
        }

        #endregion WebAPIRegistration End

        #region Servers and Group Mapping

        #region User Service Mapping

        /// <summary>
        /// Every method in this region calls usp_GetOrSetUserAndServiceProfile with an action
        /// string in slot 0 and user ids in slots 1 and 2. The slot layout comes from the builder
        /// named for usp_GetUserServerGroupAndServers.
        /// </summary>
        public static DataTable SelectUserGroups(Int32 UserID, Int32 UserIdNew)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = "SelectUserGroups";
                parameter[1].Value = UserID;
                // Slot 3, the operator name, is left as the builder created it for this read.
                parameter[2].Value = UserIdNew;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Lists server groups for one user; only the action and slot 1 are set, and errors
        /// propagate to the caller.
        /// </summary>
        public static DataTable SelectServerGroups(Int32 UserID)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = "SelectServerGroups";
                // Slots 2 and 3 are not assigned, so the procedure sees the builder's defaults for
                // the second user id and the operator.
                parameter[1].Value = UserID;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Reads the mapping that the UserServiceMapping action would produce for a new user, and
        /// returns null on any failure rather than throwing.
        /// </summary>
        public static DataTable UserServiceMappingSelect(Int32 UserID, Int32 UserID_new, String OperationBy)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = "UserServiceMappingNewUserSelect";
                parameter[1].Value = UserID;
                parameter[2].Value = UserID_new;
                parameter[3].Value = OperationBy;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter).Tables[0];
            }
            catch (Exception)
            {
                // Callers must check for null here, since this method does not rethrow the way its
                // neighbours do.
                return null;
            }
        }

        /// <summary>
        /// Runs the UserServiceMapping action for the two user ids and returns ExecuteNonQuery's
        /// row count, or -1 when an exception is caught.
        /// </summary>
        public static Int32 UserServiceMapping(Int32 UserID, Int32 UserID_new, String OperationBy)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = "UserServiceMapping";
                parameter[1].Value = UserID;
                parameter[2].Value = UserID_new;
                parameter[3].Value = OperationBy;

                // The integer passed back is whatever SqlHelper.ExecuteNonQuery reports, so its
                // meaning follows from what the procedure does in this action.
                return SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter);
            }
            catch (Exception)
            {
                // Any exception is turned into -1, with no logging or rethrow.
                return -1;
            }
        }

        /// <summary>
        /// Fetches LOB rows for the two users under the GetLobExcludingDuplicate action; the
        /// de-duplication happens in the procedure, since nothing here filters rows.
        /// </summary>
        public static DataTable GetLobExcludingDuplicate(Int32 UserID, Int32 UserID_new)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = "GetLobExcludingDuplicate";
                parameter[1].Value = UserID;
                parameter[2].Value = UserID_new;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion User Service Mapping End

        #region Server And Group Addition

        /// <summary>
        /// Lists servers for one user under the SelectServers action, setting only slots 0 and 1
        /// and letting errors propagate.
        /// </summary>
        public static DataTable SelectServers(Int32 UserID)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = "SelectServers";
                parameter[1].Value = UserID;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion Server And Group Addition End

        #region User Command And Process Mapping

        /// <summary>
        /// Write counterpart of UserCommandAndProcessMappingSelect: the caller supplies the action
        /// name, so the same method serves every command or process mapping action. It returns the
        /// affected-row count or -1 on failure.
        /// </summary>
        public static Int32 UserCommandAndProcessMapping(Int32 UserID, Int32 UserID_new, String OperationBy, String strAction)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                // The action string is passed straight through with no check, so an unknown name
                // reaches the procedure as is.
                parameter[0].Value = strAction;
                parameter[1].Value = UserID;
                parameter[2].Value = UserID_new;
                parameter[3].Value = OperationBy;

                return SqlHelper.ExecuteNonQuery(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Read counterpart taking the same four inputs; unlike UserServiceMappingSelect, it
        /// rethrows on failure instead of returning null.
        /// </summary>
        public static DataTable UserCommandAndProcessMappingSelect(Int32 UserID, Int32 UserID_new, String OperationBy, String strAction)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUserServerGroupAndServers();
                parameter[0].Value = strAction;
                parameter[1].Value = UserID;
                parameter[2].Value = UserID_new;
                parameter[3].Value = OperationBy;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetOrSetUserAndServiceProfile", parameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #endregion

        #region General Function

        /// <summary>
        /// Flattens a server into the numbered properties of a log record, turning booleans into
        /// text through GetIsActiveStringValue and dates through ToString. Values are copied as
        /// plain text, not encrypted as IsNamedService does.
        /// </summary>
        public static ARCOSLogDetails FillServiceLogDetails(Servers lTempServers)
        {
            ARCOSLogDetails lARCOSLogDetails = new ARCOSLogDetails();
            lARCOSLogDetails.ID = lTempServers.CommonDetails.ID.ToString();
            lARCOSLogDetails.Property_1 = lTempServers.Domain;
            lARCOSLogDetails.Property_2 = lTempServers.HostName;
            lARCOSLogDetails.Property_3 = lTempServers.IPAddress;
            lARCOSLogDetails.Property_4 = lTempServers.DBInstanceName;
            lARCOSLogDetails.Property_5 = lTempServers.Port;
            lARCOSLogDetails.Property_6 = lTempServers.ServiceUserName;
            // Slots 7, 8 and 14 are written as empty strings, so the numbered positions of later
            // fields stay fixed.
            lARCOSLogDetails.Property_7 = "";
            lARCOSLogDetails.Property_8 = "";
            // A null Servers or CommonDetails would throw a NullReferenceException at the earlier
            // ID line, since nothing here guards against it.
            lARCOSLogDetails.Property_9 = GetIsActiveStringValue(lTempServers.RDPEnetrpriseManager);
            lARCOSLogDetails.Property_10 = lTempServers.CommonDetails.ValidUntil.ToString();
            lARCOSLogDetails.Property_11 = lTempServers.CommonDetails.CreatedBy;
            lARCOSLogDetails.Property_12 = lTempServers.CommonDetails.CreatedOn.ToString();
            lARCOSLogDetails.Property_13 = GetIsActiveStringValue(lTempServers.IsUserLockToConsole);
            lARCOSLogDetails.Property_14 = "";
            lARCOSLogDetails.Property_15 = lTempServers.Field1;
            lARCOSLogDetails.Property_16 = lTempServers.Field2;
            lARCOSLogDetails.Property_17 = lTempServers.Field3;
            lARCOSLogDetails.Property_18 = lTempServers.Field4;
            lARCOSLogDetails.Property_19 = GetIsActiveStringValue(lTempServers.NamedService);
            return lARCOSLogDetails;
        }

        #endregion General Function End

        #region For Naming Conveyor Logic

        /// <summary>
        /// Sends a server's details to usp_CreateUpdateServerInstance under the given operation and
        /// turns the scalar the procedure returns into a boolean.
        /// </summary>
        public static bool IsNamedService(Servers pValue, String strOperation)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateServerInstance();
                parameter[0].Value = strOperation;
                parameter[1].Value = pValue.CommonDetails.ID;
                // ServerServiceType is converted to its integer value before it is sent.
                parameter[2].Value = Convert.ToInt32(pValue.ServerServiceType);
                // User name, password, host, IP, domain, instance name, port and the four free
                // fields are each passed through EncryptText, so the procedure receives them in
                // encrypted form.
                parameter[3].Value = EncryptText(pValue.ServiceUserName);
                parameter[4].Value = EncryptText(pValue.ServicePassword);
                parameter[5].Value = EncryptText(pValue.HostName);
                parameter[6].Value = EncryptText(pValue.IPAddress);
                parameter[7].Value = pValue.CommonDetails.ValidUntil;
                parameter[8].Value = pValue.CommonDetails.CreatedBy;
                parameter[9].Value = EncryptText(pValue.Domain);
                parameter[10].Value = EncryptText(pValue.DBInstanceName);
                parameter[11].Value = EncryptText(pValue.Port);
                // Boolean flags are sent as 1 or 0, for example RDPEnetrpriseManager true gives
                // slot 12 the value 1.
                if (pValue.RDPEnetrpriseManager) { parameter[12].Value = 1; } else { parameter[12].Value = 0; }
                if (pValue.IsUserLockToConsole) { parameter[13].Value = 1; } else { parameter[13].Value = 0; }
                parameter[14].Value = pValue.UseServerID;
                parameter[15].Value = EncryptText(pValue.Field1);
                parameter[16].Value = EncryptText(pValue.Field2);
                parameter[17].Value = EncryptText(pValue.Field3);
                parameter[18].Value = EncryptText(pValue.Field4);
                // Slot 19 is always 0 and slot 20 is not assigned here, so it keeps whatever the
                // builder gave it.
                parameter[19].Value = 0;

                // The NamedService flag goes into slot 21, after the slot left untouched.
                if (pValue.NamedService) { parameter[21].Value = 1; } else { parameter[21].Value = 0; }

                // Convert.ToBoolean maps a numeric scalar by zero or non-zero (1 gives true, 0
                // gives false) and a null result to false. DBNull or unparsable text throws and is
                // rethrown.
                return Convert.ToBoolean(SqlHelper.ExecuteScalar(GetSqlConnection(), CommandType.StoredProcedure, "usp_CreateUpdateServerInstance", parameter));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Builds its own parameter array instead of using objUSPSqlParameterMaster, then returns
        /// the first table of usp_ServerAndGroupTransaction for the given operation.
        /// </summary>
        public static DataTable GetNamedUser(Int32 ServerID, Int32 GroupID, String AssignedBy, String Domain, String strOperation)
        {
            try
            {
                // The six parameters are positional and must keep this order, since the values
                // below are assigned by index.
                SqlParameter[] parameter = new SqlParameter[] {
                new SqlParameter("@ActionType", SqlDbType.VarChar, 20),
                new SqlParameter("@groupid", SqlDbType.VarChar, 20),
                new SqlParameter("@serviceid", SqlDbType.VarChar, 20),
                new SqlParameter("@AssignedBy", SqlDbType.VarChar, 1000),
                new SqlParameter("@domain", SqlDbType.VarChar, 200),
                new SqlParameter("@Output", SqlDbType.BigInt) };
                parameter[0].Value = strOperation;
                // The argument order and the slot order differ: GroupID goes to @groupid in slot 1
                // and ServerID to @serviceid in slot 2.
                parameter[1].Value = GroupID;
                parameter[2].Value = ServerID;
                parameter[3].Value = AssignedBy;
                parameter[4].Value = Domain;
                parameter[5].Value = 0;
                // @Output is registered as a BigInt output seeded with 0, but its value is never
                // read back.
                parameter[5].Direction = ParameterDirection.Output;

                return SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_ServerAndGroupTransaction", parameter).Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion For Naming Conveyor Logic

        #region Privilaged Password Change

        /// <summary>
        /// Runs usp_GetAllVaultUsersWithBlankPassword with the given action and returns its table.
        /// Only slots 0 and 9 are set; the rest keep the builder's defaults, and pValue is not
        /// copied into any slot.
        /// </summary>
        public static DataTable GetVaultUserDetails(string strActionType, PrivilegedAccountPasswordChange pValue)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetVaultUsers();
                parameter[0].Value = strActionType;
                // Slot 9 is the output parameter of this layout, set up the same way in
                // ChangeVaultUserPassword.
                parameter[9].Value = 0;
                parameter[9].Direction = ParameterDirection.Output;

                return ReturnDataTable(CommandType.StoredProcedure, "usp_GetAllVaultUsersWithBlankPassword", parameter);
            }
            catch (Exception)
            {
                // Any failure returns null, so callers must test for null before reading rows.
                return null;
            }
        }

        /// <summary>
        /// Sends one vault account's new password through the same procedure as GetVaultUserDetails
        /// and returns the first result cell as an integer, or -1 on any failure.
        /// </summary>
        public static int ChangeVaultUserPassword(String strActionType, PrivilegedAccountPasswordChange pValue)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetVaultUsers();
                parameter[0].Value = strActionType;
                parameter[2].Value = pValue.UserID;
                parameter[5].Value = pValue.DomainName;
                parameter[6].Value = pValue.Password;
                // The operator comes from the static LoggedInUser, not from a parameter, so it
                // reflects whoever is signed in to this application.
                parameter[7].Value = LoggedInUser.UserName;
                // The timestamp is the local time as text in the current culture's format, built
                // on the client instead of the server.
                parameter[8].Value = DateTime.Now.ToString();
                parameter[9].Value = 0;
                parameter[9].Direction = ParameterDirection.Output;
                // An empty result set makes the indexing throw, which the catch turns into -1 as
                // well.
                return GetInt32Value(SqlHelper.ExecuteDataset(GetSqlConnection(), CommandType.StoredProcedure, "usp_GetAllVaultUsersWithBlankPassword", parameter).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Maps one vault-user row onto a PrivilegedAccountPasswordChange; any missing column or
        /// bad UserID value yields null.
        /// </summary>
        public static EvdaNia.PrivilegedAccountPasswordChange GetPrivilegedAccountPasswordChange_EntityObject(DataRow pDataRow)
        {
            EvdaNia.PrivilegedAccountPasswordChange entityObject = new EvdaNia.PrivilegedAccountPasswordChange();
            try
            {
                entityObject.UserID = Convert.ToInt64((pDataRow["UserID"]));
                entityObject.PrivilegedUserName = pDataRow["PrivilegedUserName"].ToString();
                entityObject.UserName = pDataRow["UserName"].ToString();
                // Only DisplayName is decrypted; UserName, DomainName and Password are copied
                // exactly as the row holds them.
                entityObject.DisplayName = DecryptText(pDataRow["DisplayName"].ToString());
                entityObject.DomainName = pDataRow["DomainName"].ToString();
                entityObject.Password = pDataRow["Password"].ToString();
                entityObject.CreatedBy = pDataRow["CreatedBy"].ToString();
                entityObject.CreatedOn = pDataRow["CreatedOn"].ToString();
                entityObject.ModifiedBy = pDataRow["ModifiedBy"].ToString();
                entityObject.ModifiedOn = pDataRow["ModifiedOn"].ToString();
                return entityObject;
            }
            catch
            {
                entityObject = null;
                return entityObject;
            }
            finally
            {
                entityObject = null;
            }
        }

        #endregion Privilaged Password Change

        #region New User On-Boarding

        /// <summary>
        /// Maps a user-onboarding config row. The core uoc_ columns are required and any failure
        /// among them gives null, while the multi-provider columns are optional and are filled only
        /// when present.
        /// </summary>
        public static EvdaNia.ConfigMapping GetOnboardingConfig_EntityObject(DataRow pDataRow)
        {
            EvdaNia.ConfigMapping entityObject = new EvdaNia.ConfigMapping();
            try
            {
                entityObject.Domain = pDataRow["uoc_domain"].ToString();
                entityObject.UserExt = pDataRow["uoc_user_ext"].ToString();
                entityObject.UserGroupExt = pDataRow["uoc_user_group_ext"].ToString();
                entityObject.ServerGroupExt = pDataRow["uoc_server_group_ext"].ToString();
                entityObject.Separator = pDataRow["uoc_separator"].ToString();
                entityObject.LOB = pDataRow["uoc_LOB"].ToString();
                // The flag columns go through GetBooleanValue on their text form.
                entityObject.IsActive = GetBooleanValue(pDataRow["uoc_IsActive"].ToString());
                entityObject.IsPrefix = GetBooleanValue(pDataRow["uoc_IsPrefix"].ToString());
                entityObject.Freefield1 = pDataRow["uoc_freefield1"].ToString();
                entityObject.Freefield2 = pDataRow["uoc_freefield2"].ToString();
                entityObject.Freefield3 = pDataRow["uoc_freefield3"].ToString();
                entityObject.Freefield4 = pDataRow["uoc_freefield4"].ToString();
                entityObject.Freefield5 = pDataRow["uoc_freefield5"].ToString();
                entityObject.OnBoardingType = Convert.ToInt32(pDataRow["uoc_OnBoardingType"].ToString());
                entityObject.OperationBy = pDataRow["uoc_created_by"].ToString();
                // Convert.ToDateTime parses the text with the current culture, so a date string in
                // another format makes the whole mapping return null.
                entityObject.OperationOn = Convert.ToDateTime(pDataRow["uoc_created_on"].ToString());
                entityObject.ConfigID = Convert.ToInt32((pDataRow["uoc_id"].ToString()));

                //For Multi Provider New User Onboarding
                try
                {
                    // A failure here is swallowed. For example, a row without uoc_service_type
                    // throws on this line, ServiceType keeps its default and Parameter1 to
                    // Parameter4 stay unset, yet the object is still returned.
                    entityObject.ServiceType = Convert.ToInt32(pDataRow["uoc_service_type"]);
                    entityObject.Parameter1 = pDataRow["uoc_parameter1"].ToString();
                    entityObject.Parameter2 = pDataRow["uoc_parameter2"].ToString();
                    entityObject.Parameter3 = pDataRow["uoc_parameter3"].ToString();
                    entityObject.Parameter4 = pDataRow["uoc_parameter4"].ToString();
                }
                catch (Exception)
                { }

                // The object is returned even if the inner block stopped partway, so the optional
                // fields may be only partly filled.
                return entityObject;
            }
            catch (Exception)
            {
                // Reached only when one of the required columns fails; the optional block cannot
                // get here because it catches its own errors.
                entityObject = null;
                return entityObject;
            }
            finally
            {
                entityObject = null;
            }
        }

        /// <summary>
        /// Desktop variant of the onboarding mapper: it reads only the domain, LOB, user-group and
        /// free-field columns plus the shared metadata. Any failure yields null.
        /// </summary>
        public static EvdaNia.ConfigMapping GetDesktopOnboardingConfig_EntityObject(DataRow pDataRow)
        {
            EvdaNia.ConfigMapping entityObject = new EvdaNia.ConfigMapping();
            try
            {
                entityObject.Domain = pDataRow["uoc_domain"].ToString();
                entityObject.LOB = pDataRow["uoc_LOB"].ToString();
                // uoc_UserGroup is copied as one string into UserGroups; any splitting is left to
                // the caller.
                entityObject.UserGroups = pDataRow["uoc_UserGroup"].ToString();
                entityObject.IsActive = GetBooleanValue(pDataRow["uoc_IsActive"].ToString());
                entityObject.Freefield1 = pDataRow["uoc_freefield1"].ToString();
                entityObject.Freefield2 = pDataRow["uoc_freefield2"].ToString();
                entityObject.Freefield3 = pDataRow["uoc_freefield3"].ToString();
                entityObject.Freefield4 = pDataRow["uoc_freefield4"].ToString();
                entityObject.Freefield5 = pDataRow["uoc_freefield5"].ToString();
                entityObject.OnBoardingType = Convert.ToInt32(pDataRow["uoc_OnBoardingType"].ToString());
                entityObject.OperationBy = pDataRow["uoc_created_by"].ToString();
                entityObject.OperationOn = Convert.ToDateTime(pDataRow["uoc_created_on"].ToString());
                entityObject.ConfigID = Convert.ToInt32((pDataRow["uoc_id"].ToString()));
                return entityObject;
            }
            catch (Exception)
            {
                entityObject = null;
                return entityObject;
            }
            finally
            {
                entityObject = null;
            }
        }

        /// <summary>
        /// Device variant of the onboarding mapper: it reads server group, credentials and service
        /// type, and returns null if any of them is missing or unconvertible.
        /// </summary>
        public static EvdaNia.ConfigMapping GetDeviceOnboardingConfig_EntityObject(DataRow pDataRow)
        {
            EvdaNia.ConfigMapping entityObject = new EvdaNia.ConfigMapping();
            try
            {
                entityObject.Domain = pDataRow["uoc_domain"].ToString();
                entityObject.LOB = pDataRow["uoc_LOB"].ToString();
                entityObject.ServerGroups = pDataRow["uoc_ServerGroup"].ToString();
                entityObject.UserName = pDataRow["uoc_UserName"].ToString();
                // The password column is copied as is, with no DecryptText call, unlike some
                // columns in the other mappers.
                entityObject.Password = pDataRow["uoc_Password"].ToString();
                // Here uoc_service_type is required: a missing or DBNull value makes the whole
                // mapping return null, while the user mapper tolerates it.
                entityObject.ServiceType = Convert.ToInt32(pDataRow["uoc_service_type"]);
                entityObject.IsActive = GetBooleanValue(pDataRow["uoc_IsActive"].ToString());
                entityObject.OperationBy = pDataRow["uoc_created_by"].ToString();
                entityObject.OperationOn = Convert.ToDateTime(pDataRow["uoc_created_on"].ToString());
                entityObject.OnBoardingType = Convert.ToInt32(pDataRow["uoc_OnBoardingType"].ToString());
                entityObject.ConfigID = Convert.ToInt32((pDataRow["uoc_id"].ToString()));
                return entityObject;
            }
            catch (Exception)
            {
                entityObject = null;
                return entityObject;
            }
            finally
            {
                entityObject = null;
            }
        }

        #endregion New User On-Boarding End

        #region ARCOS VPN

        /// <summary>
        /// Reads the gateway on/off switch from the GetARCOSConfig row selected by the arguments
        /// shown and converts its aps_defaultvalue with GetBooleanFrom1OR0.
        /// </summary>
        public static Boolean IsEnabledComProSecureGatewayVersion()
        {

            try
            {
                // If several rows come back, only the first one is consulted.
                DataTable dt = GetARCOSConfig("", "174", "1");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return GetBooleanFrom1OR0(dt.Rows[0]["aps_defaultvalue"].ToString());
                    }
                }
                // A null table or a table with no rows is treated as disabled.
                return false;
            }
            catch (Exception exp)
            {
                // A lookup error is shown to the user, and the method then reports true, so a
                // failed read counts as enabled.
                ShowDatabaseError(exp);
                return true;
            }
        }

        /// <summary>
        /// Starts the secure gateway by constructing the LanvaLix form with the given details and
        /// an empty second argument, then records on pValue whether it started and which form holds
        /// it. The same pValue instance is returned.
        /// </summary>
        public static LanvaLix.ARCOSVPNDetails IsComProSecureGatewayServerStart(LanvaLix.ARCOSVPNDetails pValue)
        {
            try
            {
                LanvaLix.frmLanvaLixV4 objfrmLanvaLix = new LanvaLix.frmLanvaLixV4(pValue, "");
                // DoEvents lets window messages queued while the form was constructed be processed
                // before the started flag is read.
                System.Windows.Forms.Application.DoEvents();
                pValue.IsConnected = objfrmLanvaLix.IsSSHNetSecureGatewayStartedSilent;
                // Keeping the form reachable through ARCOSVPNServerObject lets a caller later pass
                // it to IsComProSecureGatewayServerDisconnect.
                pValue.ARCOSVPNServerObject = objfrmLanvaLix;
                return pValue;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Asks the gateway form to stop, passing allowDisconnect through unchanged. The result is
        /// true in every case, so it carries no success information.
        /// </summary>
        public static Boolean IsComProSecureGatewayServerDisconnect(LanvaLix.frmLanvaLixV4 pValue, Boolean allowDisconnect)
        {
            try
            {
                // A null form is skipped, and any exception from the stop call is swallowed by the
                // empty catch.
                if (pValue != null)
                    pValue.IsSSHNetSecureGatewayStoped(allowDisconnect);
            }
            catch { }
            // This is the only return, reached whether the form was null, stopped, or threw.
            return true;
        }



        #endregion ARCOS VPN


        #region Service Account Onboarding

        /// <summary>
        /// Runs usp_GetOrSetUserServiceOnboardingConfig with the config fields placed in slots 0 to
        /// 15 and the onboarding type in slot 21, returning its result table. Errors are rethrown
        /// to the caller.
        /// </summary>
        public static DataTable GetUserServiceOnboardingConfig(ARCOSOnBoardingConfigParameter configParameter)
        {
            try
            {
                SqlParameter[] parameter = objUSPSqlParameterMaster.GetSqlParameter_usp_GetOnBoardingConfigData();
                parameter[0].Value = configParameter.ActionType;
                parameter[1].Value = configParameter.ConfigID;
                parameter[2].Value = configParameter.Domain;
                parameter[3].Value = configParameter.UserExtension;
                parameter[4].Value = configParameter.UserGroupExtension;
                parameter[5].Value = configParameter.ServerGroupExt;
                parameter[6].Value = configParameter.Separator;
                parameter[7].Value = configParameter.LOB;
                parameter[8].Value = configParameter.Freefield1;
                parameter[9].Value = configParameter.Freefield2;
                parameter[10].Value = configParameter.Freefield3;
                parameter[11].Value = configParameter.Freefield4;
                parameter[12].Value = configParameter.Freefield5;
                parameter[13].Value = configParameter.IsActive;
                parameter[14].Value = configParameter.IsPrefix;
                parameter[15].Value = configParameter.OperationBy;
                // Slots 16 to 20 are not assigned, so they keep the builder's defaults and
                // OnBoardingType must stay at index 21.
                parameter[21].Value = configParameter.OnBoardingType;
                DataTable result = ReturnDataTable(CommandType.StoredProcedure, "usp_GetOrSetUserServiceOnboardingConfig", parameter);
                return result;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion Service Account Onboarding    End
    }
}
