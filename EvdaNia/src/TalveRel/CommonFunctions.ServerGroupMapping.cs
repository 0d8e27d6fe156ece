/*
 * Data-access helpers for server records, server-to-group and group-to-user-group mappings, and
 * restricted command profiles. Each method fills stored procedure parameters, runs the procedure
 * through SqlHelper on a connection from GetSqlConnection, and returns one of three things: the
 * first result table, the first cell parsed as an integer, or a 1/-1 status. Some methods take
 * their parameters from a template array supplied by objUSPSqlParameterMaster; others build them
 * inline. The mapping methods turn DataRows back into EvdaNia entities and decrypt the server text
 * fields that CreateUpdateServerInstance encrypts on save. The two Set...Commands methods first
 * delete a profile's whole command list and then insert one row per selected UI item. Error
 * handling varies by method: some return null or -1, while others rethrow.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;

using System.Data.OleDb;
using System.Data;

using System.Windows.Forms;
using System.Management;
using System.Net;
using System.DirectoryServices;

using Microsoft.Win32;


using System.ComponentModel;


using System.Net.Mail;
using System.Data.SqlClient;

namespace TalveRel
{
    public static partial class CommonFunctions
    {

        /// <summary>
        /// Saves a server through usp_CreateUpdateServerInstance, with strOperation forwarded as
        /// the action type. The first cell of the first returned row is read as the server id.
        /// Every failure, including an empty result, reaches the caller as an exception because the
        /// catch rethrows.
        /// </summary>
        public static Int32 CreateUpdateServerInstance(EvdaNia.Servers pValue, string strOperation)
        {
            try
            {
                // The array comes from the shared template, and each slot is addressed by casting
                // a usp_CreateUpdateServerInstanceParams member to int. The enum order and the
                // template order must therefore agree, or values land in the wrong procedure
                // parameters.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateUpdateServerInstance();
                Params[(int)usp_CreateUpdateServerInstanceParams.ActionType].Value = strOperation;
                Params[(int)usp_CreateUpdateServerInstanceParams.ID].Value = pValue.CommonDetails.ID;
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceType_ID].Value = (int)pValue.ServerServiceType;
                // Text fields pass through EncryptText before storage.
                // GetServersEntityObject_ForMapping reads username, domain, host, IP and instance
                // back through DecryptText, so a field added or changed here needs the matching
                // change on the read side.
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceUserName].Value = EncryptText(pValue.ServiceUserName);
                // The password is the one field here that goes through
                // CommonFunctionsUtils.EncryptText_XWD instead of EncryptText, and the mapping
                // method in this class does not read it back.
                Params[(int)usp_CreateUpdateServerInstanceParams.ServicePassword].Value = CommonFunctionsUtils.EncryptText_XWD(pValue.ServicePassword);
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceHost].Value = EncryptText(pValue.HostName);
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceIP].Value = EncryptText(pValue.IPAddress);
                Params[(int)usp_CreateUpdateServerInstanceParams.validUntil].Value = pValue.CommonDetails.ValidUntil;
                Params[(int)usp_CreateUpdateServerInstanceParams.CreatedBy].Value = pValue.CommonDetails.CreatedBy;
                Params[(int)usp_CreateUpdateServerInstanceParams.Domain].Value = EncryptText(pValue.Domain);
                Params[(int)usp_CreateUpdateServerInstanceParams.InstanceName].Value = EncryptText(pValue.DBInstanceName);
                Params[(int)usp_CreateUpdateServerInstanceParams.Port].Value = EncryptText(pValue.Port);

                // Three boolean flags (RDPEnetrpriseManager, IsUserLockToConsole, NamedService)
                // are turned into explicit 1/0 values. Other flags, such as UseServerID,
                // DynamicPort, IsKeyEnabled, IsRoboticProcess and AllowXwdReq, are assigned as
                // they are, so any conversion is left to the parameter's declared type.
                if (pValue.RDPEnetrpriseManager)
                    Params[(int)usp_CreateUpdateServerInstanceParams.ConsoleInRDP].Value = 1;
                else
                    Params[(int)usp_CreateUpdateServerInstanceParams.ConsoleInRDP].Value = 0;

                if (pValue.IsUserLockToConsole)
                    Params[(int)usp_CreateUpdateServerInstanceParams.LockUserToAnConsole].Value = 1;
                else
                    Params[(int)usp_CreateUpdateServerInstanceParams.LockUserToAnConsole].Value = 0;

                Params[(int)usp_CreateUpdateServerInstanceParams.UseServerID].Value = pValue.UseServerID;

                Params[(int)usp_CreateUpdateServerInstanceParams.Field1].Value = EncryptText(pValue.Field1);
                Params[(int)usp_CreateUpdateServerInstanceParams.Field2].Value = EncryptText(pValue.Field2);
                Params[(int)usp_CreateUpdateServerInstanceParams.Field3].Value = EncryptText(pValue.Field3);
                Params[(int)usp_CreateUpdateServerInstanceParams.Field4].Value = EncryptText(pValue.Field4);
                // IsActive is sent as 0 on every call, whatever state pValue carries.
                Params[(int)usp_CreateUpdateServerInstanceParams.IsActive].Value = 0;

                if (pValue.NamedService)
                    Params[(int)usp_CreateUpdateServerInstanceParams.NamedService].Value = 1;
                else
                    Params[(int)usp_CreateUpdateServerInstanceParams.NamedService].Value = 0;

                Params[(int)usp_CreateUpdateServerInstanceParams.DynamicPort].Value = pValue.DynamicPort;
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceUserDisplayName].Value = EncryptText(pValue.ServiceUserDisplayName);
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceUserDescription].Value = EncryptText(pValue.ServiceUserDescription);

                Params[(int)usp_CreateUpdateServerInstanceParams.IsKeyEnabled].Value = pValue.IsKeyEnabled;
                Params[(int)usp_CreateUpdateServerInstanceParams.IsRoboticProcess].Value = pValue.IsRoboticProcess;
                Params[(int)usp_CreateUpdateServerInstanceParams.AllowXwdReq].Value = pValue.AllowXwdReq;

                // The ServerTypes value goes in as a separate string parameter, alongside the
                // numeric ServerServiceType that was cast to int earlier.
                Params[(int)usp_CreateUpdateServerInstanceParams.ServiceTypeString].Value = pValue.ServerTypes;

                // Only Rows[0][0] is read. If the procedure returns no rows, indexing throws and
                // the catch below rethrows the exception.
                string server_id = ReturnDataTable(CommandType.StoredProcedure, "usp_CreateUpdateServerInstance", Params).Rows[0][0].ToString();

                // GetInt32Value converts the cell's string form, for example "17" becomes 17, and
                // that number is returned as the saved server's id.
                return GetInt32Value(server_id);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Function returns an datatables which contains servers In/Not In Group at the end.
        /// </summary>
        /// <param name="GroupID">Refers to Group Id.</param>
        /// <param name="InGroup">True for servers in the group, false for servers not in it.</param>
        /// <returns>DataTable.</returns>
        public static DataTable GetServersInOrNotInGroup(int GroupID, Boolean InGroup)
        {
            try
            {
                // Sets GroupID and the in/out flag on the template for
                // usp_GetServersInOrNotInGroup. The procedure decides which servers count as
                // members.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServersInOrNotInGroup();
                Params[(int)usp_GetServersInOrNotInGroupParams.GroupID].Value = GroupID;
                // False maps to 0 and true maps to 1. Between them the two branches cover every
                // bool value, so the flag is always set.
                if (InGroup == false)
                    Params[(int)usp_GetServersInOrNotInGroupParams.InGroup].Value = 0;
                else if (InGroup == true)
                    Params[(int)usp_GetServersInOrNotInGroupParams.InGroup].Value = 1;


                // Returns the first table of the result set. Any failure, including a missing
                // table, is swallowed and turned into null, so callers must check for null before
                // using the result.
                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetServersInOrNotInGroup", Params).Tables[0];

            }
            catch
            {
                return null;
            }

        }
        
        /// <summary>
        /// Sends an action type and a service id, both as VarChar, to usp_UpdateServiceVault and
        /// returns its first result table. Any exception becomes a null return.
        /// </summary>
        public static DataTable Update_ServiceVaultStatus(string ActionType, string ServiceID)
        {
            try
            {
                // The parameters are built inline instead of taken from the template. Their names
                // and sizes (50 and 100 characters) are the only definition of the procedure's
                // inputs on this side.
                SqlParameter[] _SqlPara = new SqlParameter[2];                
                _SqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 50);
                _SqlPara[0].Value = ActionType;
                _SqlPara[1] = new SqlParameter("@ServiceID", SqlDbType.VarChar, 100);
                _SqlPara[1].Value = ServiceID;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_UpdateServiceVault", _SqlPara).Tables[0];
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Function returns an datatables which contains servers In/Not In Group at the end.
        /// </summary>
        /// <param name="GroupID">Refers to Group Id.</param>
        /// <param name="pValue">Value passed as the group lookup flag.</param>
        /// <returns>DataTable.</returns>
        public static DataTable GetServersNotInAnyGroup(int GroupID, int pValue)
        {
            try
            {
                // Calls the same procedure as GetServersInOrNotInGroup but passes pValue straight
                // through as the flag. For example, pValue 0 behaves like InGroup false, and
                // values other than 0 or 1 reach the procedure unchanged.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServersInOrNotInGroup();
                Params[(int)usp_GetServersInOrNotInGroupParams.GroupID].Value = GroupID;
                Params[(int)usp_GetServersInOrNotInGroupParams.InGroup].Value = pValue;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetServersInOrNotInGroup", Params).Tables[0];

            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// The int overload sends GroupID as VarChar(20), so an id such as 42 travels as the text
        /// "42".
        /// </summary>
        public static DataTable GetServerGroupInOrNotInUserGroup(int GroupID, Boolean InGroup)
        {
            try
            {
                

                // The template's GroupID and LookInGroup entries are replaced with new
                // SqlParameter objects rather than just given values. The type and size declared
                // here therefore override whatever the template held in those slots.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServerGroupInOrNotInUserGroup();
                Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.GroupID] = new SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.GroupID].Value = GroupID;

                Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.LookInGroup] = new SqlParameter("@LookInGroup", SqlDbType.Int);
                if (InGroup == false)
                    Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.LookInGroup].Value = 0;
                else if (InGroup == true)
                    Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.LookInGroup].Value = 1;


                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetServerGroupInOrNotInUserGroup", Params).Tables[0];

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The string overload goes to the same procedure but declares GroupID as VarChar(8000), so
        /// it can carry much longer text than the 20-character int form. The flag handling and the
        /// null-on-failure behaviour are the same.
        /// </summary>
        public static DataTable GetServerGroupInOrNotInUserGroup(string GroupID, Boolean InGroup)
        {
            try
            {


                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServerGroupInOrNotInUserGroup();
                Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.GroupID] = new SqlParameter("@GroupID", SqlDbType.VarChar, 8000);
                Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.GroupID].Value = GroupID;

                Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.LookInGroup] = new SqlParameter("@LookInGroup", SqlDbType.Int);
                if (InGroup == false)
                    Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.LookInGroup].Value = 0;
                else if (InGroup == true)
                    Params[(int)usp_GetServerGroupInOrNotInUserGroupParams.LookInGroup].Value = 1;


                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetServerGroupInOrNotInUserGroup", Params).Tables[0];

            }
            catch
            {
                return null;
            }
        }


        public static DataTable GetServerGroupInOrNotInUserGroupWithAll(int GroupID, Boolean InGroup)
        {
            try
            {

              
                     // Follows the same pattern as GetServerGroupInOrNotInUserGroup but runs
                     // usp_GetServerGroupInOrNotInUserGroupWithAll. It uses that procedure's own
                     // template and enum, so the two indexings must not be mixed.
                     SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetServerGroupInOrNotInUserGroupWithAll();
                     Params[(int)usp_GetServerGroupInOrNotInUserGroupWithAllParams.GroupID] = new SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                     Params[(int)usp_GetServerGroupInOrNotInUserGroupWithAllParams.GroupID].Value = GroupID;

                     Params[(int)usp_GetServerGroupInOrNotInUserGroupWithAllParams.LookInGroup] = new SqlParameter("@LookInGroup", SqlDbType.Int);
                     if (InGroup == false)
                         Params[(int)usp_GetServerGroupInOrNotInUserGroupWithAllParams.LookInGroup].Value = 0;
                     else if (InGroup == true)
                         Params[(int)usp_GetServerGroupInOrNotInUserGroupWithAllParams.LookInGroup].Value = 1;


                     return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                         CommandType.StoredProcedure,
                                                         "usp_GetServerGroupInOrNotInUserGroupWithAll", Params).Tables[0];
                
            }
            catch
            {
                return null;
            }
        }
        
        
        public static DataTable GetServiceTypesInUserGroup(int UserGroupID, Boolean InGroup)
        {
            try
            {


                // The two parameters are built inline, and the int UserGroupID is sent as
                // VarChar(20) under the name @GroupID. The flag becomes 1 or 0 as in the other
                // group lookups.
                SqlParameter[] _SqlPara = new SqlParameter[2];
                _SqlPara[0] = new SqlParameter("@GroupID", SqlDbType.VarChar, 20);
                _SqlPara[0].Value = UserGroupID;

                _SqlPara[1] = new SqlParameter("@LookInGroup", SqlDbType.Int);
                if (InGroup == false)
                    _SqlPara[1].Value = 0;
                else if (InGroup == true)
                    _SqlPara[1].Value = 1;


                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetServiceTypesInUserGroup", _SqlPara).Tables[0];

            }
            catch
            {
                return null;
            }
        }
        

        /// <summary>
        /// Function to Assign Servers to Group and Remove from Group, based on the strOperation passed.
        /// </summary>
        /// <param name="ServerID">Refers to Server  Id</param>
        /// <param name="GroupID">Refers to Group Id</param>
        /// <param name="AssignedBy">Refers to Assigner Id</param>
        /// <param name="Domain">Refers to Domain</param>
        /// <param name="strOperation">Refers to Action to be performed.</param>
        /// <returns>Int32: 1 on success, -1 on failure.</returns>
        public static int ServerAndGroupTransaction(int ServerID, int GroupID, string AssignedBy, string Domain, string strOperation)
        {
            try
            {
                // Assigns a server to a group or removes it, depending on strOperation. The
                // parameters are positional, so the indexes below must follow this array order:
                // action, group, server, assigner, domain, output.
                SqlParameter[] _SqlPara = new SqlParameter[]
                {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 20),
                    new SqlParameter("@groupid", SqlDbType.VarChar,20),
                    new SqlParameter("@serviceid", SqlDbType.VarChar,20),
                    new SqlParameter("@AssignedBy", SqlDbType.VarChar,1000),
                    new SqlParameter("@domain", SqlDbType.VarChar,200),
                    new SqlParameter("@Output", SqlDbType.BigInt)
                };

                _SqlPara[0].Value = strOperation;
                _SqlPara[1].Value = GroupID;
                _SqlPara[2].Value = ServerID;
                _SqlPara[3].Value = AssignedBy;
                _SqlPara[4].Value = Domain;
                // The output parameter starts at 0 and is marked Output before the call. The
                // procedure can write into it, but this method's return value does not depend on
                // it.
                _SqlPara[5].Value = 0;
                _SqlPara[5].Direction = ParameterDirection.Output;

                // The procedure runs through ExecuteReader, and the reader is disposed without any
                // rows being read. The nested using statements dispose the reader first and then
                // the connection. The method returns 1 whenever no exception occurs and -1 for any
                // exception.
                using (var sqlConnection = GetSqlConnection())
                using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                        CommandType.StoredProcedure,
                                                        "usp_ServerAndGroupTransaction", _SqlPara))
                {
                }

                return 1;

            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Function to Get a EntityObject from Datarow.
        /// </summary>
        /// <param name="pDataRow">Refers to DataRow Object.</param>
        /// <returns>ServersGroup.</returns>
        public static EvdaNia.Groups GetServersGroupEntityObject_ForMapping(DataRow pDataRow)
        {
            // Builds a group entity from a row with srv_group_name and srv_group_id columns. A
            // missing column or a failed conversion makes the method return null instead of
            // throwing.
            EvdaNia.Groups pValue = new EvdaNia.Groups();

            try
            {
                pValue.GroupName = pDataRow["srv_group_name"].ToString();            
                pValue.CommonDetails.ID = GetInt32Value(pDataRow["srv_group_id"].ToString());

                return pValue;
            }
            catch
            {
                pValue = null;
                return pValue;
            }
            finally
            {
                // This assignment runs after the return value has already been taken, so the
                // caller still gets the populated object. Only the local variable is cleared.
                pValue = null;
            }
        }

        public static EvdaNia.Servers GetServersEntityObject_ForMapping(DataRow pDataRow)
        {
            // Rebuilds a server entity from a row with ss_-prefixed columns. The outer catch turns
            // any failure on a required column into a null return.
            EvdaNia.Servers pValue = new EvdaNia.Servers();

            try
            {
             
                // The username, domain, host, IP and instance columns go through DecryptText,
                // mirroring the EncryptText calls in CreateUpdateServerInstance.
                pValue.ServiceUserName = DecryptText(pDataRow["ss_username"].ToString());
                pValue.ServerServiceType = (EvdaNia.ServiceType)GetInt32Value(pDataRow["ss_service_type_id"].ToString());
                // ss_domain_name is optional. When the row's table lacks that column, Domain keeps
                // the value the Servers constructor gave it, and the row is still mapped.
                if (pDataRow.Table.Columns.Contains("ss_domain_name")) {
                    pValue.Domain = DecryptText(pDataRow["ss_domain_name"].ToString());
                }
                pValue.CommonDetails.ID = GetInt32Value(pDataRow["ss_service_id"].ToString());
                pValue.HostName = DecryptText(pDataRow["ss_server_host"].ToString());
                pValue.IPAddress = DecryptText(pDataRow["ss_server_ip"].ToString());
                // IPAddress_Original is filled from the same decrypted column as IPAddress, so
                // both start out equal. Code that later changes IPAddress can still compare it
                // against the stored value.
                pValue.IPAddress_Original = DecryptText(pDataRow["ss_server_ip"].ToString());
                // The instance column has its own try block. If reading or decrypting ss_instance
                // fails, for example because the column is absent, DBInstanceName becomes an empty
                // string instead of the whole mapping failing.
                try
                {
                    pValue.DBInstanceName = DecryptText(pDataRow["ss_instance"].ToString());
                }
                catch
                {
                    pValue.DBInstanceName = "";
                }
                // ss_valid_until is read last. A failure here still sends the whole method through
                // the outer catch and returns null.
                pValue.CommonDetails.ValidUntil = ConvertToDateTime(pDataRow["ss_valid_until"].ToString());

                return pValue;
            }
            catch
            {
                pValue = null;
                return pValue;
            }
            finally
            {
                pValue = null;
            }
        }
        
        /// <summary>
        /// Links a server group to a user group, or unlinks it, through
        /// usp_ServerGroupAndUserGroupTransaction. Both ids are sent as VarChar(20).
        /// </summary>
        public static int ServerGroupAndUserGroupTransaction(int ServerGroupID, int UserGroupID, string AssignedBy, string strOperation)
        {
            try
            {
                SqlParameter[] _SqlPara = new SqlParameter[]
                {
                    new SqlParameter("@ActionType", SqlDbType.VarChar, 20),
                    new SqlParameter("@ugroupid", SqlDbType.VarChar,20),
                    new SqlParameter("@sgroupid", SqlDbType.VarChar,20),
                    new SqlParameter("@AssignedBy", SqlDbType.VarChar,1000),
                    new SqlParameter("@Output", SqlDbType.BigInt)
                };

                _SqlPara[0].Value = strOperation;
                _SqlPara[1].Value = UserGroupID;
                _SqlPara[2].Value = ServerGroupID;
                _SqlPara[3].Value = AssignedBy;
                _SqlPara[4].Value = 0;
                // As with the server-group call, the procedure runs for its effect only. The
                // method returns 1 if nothing throws and -1 on any exception.
                _SqlPara[4].Direction = ParameterDirection.Output;

                using (var sqlConnection = GetSqlConnection())
                using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                        CommandType.StoredProcedure,
                                                        "usp_ServerGroupAndUserGroupTransaction", _SqlPara))
                {
                }

                return 1;

            }
            catch
            {
                return -1;
            }

        }


        /// <summary>
        /// Function returns an datatables which contains servers(Services) In/Not In USER and USER Group Group.
        /// </summary>
        /// <param name="UserID">Paremeter value of an user id.</param>
        /// <returns>DataTable.</returns>
        public static DataTable GetUsersAssignedORNonAssignedServicesWRTUGroup(int UserID, int UGroupID, int pAssigned)
        {
            try
            {
                

                // The int overload puts UGroupID into the template's UGroupID slot. pAssigned is
                // passed through unchanged, so the procedure alone decides what each value of it
                // selects.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUsersAssignedORNonAssignedServicesWRTUGroup();
                Params[(int)usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams.UserID].Value = UserID;
                Params[(int)usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams.UGroupID].Value = UGroupID;
                Params[(int)usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams.Assigned].Value = pAssigned;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                        CommandType.StoredProcedure,
                                                        "usp_GetUsersAssignedORNonAssignedServicesWRTUGroup", Params).Tables[0];
            }
            catch
            {
                return null;
            }

        }
        

        /// <summary>
        /// Function returns an datatables which contains servers(Services) In/Not In USER and USER Group Group.
        /// </summary>
        /// <param name="UserID">Paremeter value of an user id.</param>
        /// <returns>DataTable.</returns>
        public static DataTable GetUsersAssignedORNonAssignedServicesWRTUGroup(int UserID, string UGroupID, int pAssigned)
        {
            try
            {


                // The string overload writes the text UGroupID into the same slot, so the template
                // parameter's declared type decides how that text is sent to the procedure.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetUsersAssignedORNonAssignedServicesWRTUGroup();
                Params[(int)usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams.UserID].Value = UserID;
                Params[(int)usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams.UGroupID].Value = UGroupID;
                Params[(int)usp_GetUsersAssignedORNonAssignedServicesWRTUGroupParams.Assigned].Value = pAssigned;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                        CommandType.StoredProcedure,
                                                        "usp_GetUsersAssignedORNonAssignedServicesWRTUGroup", Params).Tables[0];
            }
            catch
            {
                return null;
            }

        }



        /// <summary>
        /// Function to Assign Servers to User and Remove from User, based on the strOperation passed.
        /// </summary>
        /// <param name="ServerID">Refers to Server  Id</param>
        /// <param name="UserID">Refers to User Id</param>
        /// <param name="AssignedBy">Refers to Assigner Id</param>
        /// <param name="strOperation">Refers to Action to be performed.</param>
        /// <returns>Int32: 1 on success, -1 on failure.</returns>
        public static int UserAndServerTransaction(int ServerID, int UserID, string AssignedBy, string strOperation)
        {
            try
            {
                // Unlike the group transactions, the user and service ids are sent here as BigInt
                // rather than VarChar. The output parameter is Int, not BigInt.
                SqlParameter[] _SqlPara = new SqlParameter[]
                {
                    new SqlParameter("@actiontype", SqlDbType.VarChar, 20),
                    new SqlParameter("@userid", SqlDbType.BigInt),
                    new SqlParameter("@serviceid", SqlDbType.BigInt),
                    new SqlParameter("@AssignedBy", SqlDbType.VarChar,200),
                    new SqlParameter("@output", SqlDbType.Int)
                };

                _SqlPara[0].Value = strOperation;
                _SqlPara[1].Value = UserID;
                _SqlPara[2].Value = ServerID;
                _SqlPara[3].Value = AssignedBy;
                _SqlPara[4].Value = 0;
                _SqlPara[4].Direction = ParameterDirection.Output;

                using (var sqlConnection = GetSqlConnection())
                using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                        CommandType.StoredProcedure,
                                                        "usp_UserAndServerTransaction", _SqlPara))
                {
                }

                return 1;

            }
            catch
            {
                return -1;
            }
        }


        public static DataTable GetRestrictedCommandProfile(int ProfileID, int ServiceTypeID)
        {
            try
            {
                
                // Looks up a command profile by profile id and service type. Both values are sent
                // as VarChar(20), and any failure returns null.
                SqlParameter[] _SqlPara = new SqlParameter[2];
                _SqlPara[0] = new SqlParameter("@ProfileId", SqlDbType.VarChar, 20);
                _SqlPara[0].Value = ProfileID;

                _SqlPara[1] = new SqlParameter("@serviceTypeId", SqlDbType.VarChar, 20);
                _SqlPara[1].Value = ServiceTypeID;

                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetRestrictedCommandProfile", _SqlPara).Tables[0];
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Function to Get a EntityObject from Datarow.
        /// </summary>
        /// <param name="pDataRow">Refers to DataRow Object.</param>
        /// <returns>CommandProfile.</returns>
        public static EvdaNia.CommandProfile GetRestrictedCommandProfile_EntityObject(DataRow pDataRow)
        {
            // Maps a profile row into a CommandProfile. Any exception, such as a missing scp_
            // column, is rethrown to the caller instead of producing null.
            EvdaNia.CommandProfile pValue = new EvdaNia.CommandProfile();

            try
            {
                // The id, the process flag and the type all go through GetInt32Value on the string
                // form of the column. IsActive goes through GetBooleanValue.
                pValue.ID = GetInt32Value(pDataRow["scp_profile_id"].ToString());
                pValue.ProfileName = pDataRow["scp_profile_name"].ToString();
                pValue.ProfileIsProcess = GetInt32Value(pDataRow["scp_profile_is_process"].ToString());
                pValue.ProfileType = GetInt32Value(pDataRow["scp_profile_type"].ToString());
                pValue.CommonDetails.IsActive = GetBooleanValue(pDataRow["scp_isactive"].ToString());
                pValue.CommonDetails.CreatedBy = pDataRow["scp_created_by"].ToString();
                pValue.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["scp_created_on"].ToString());
                pValue.CommonDetails.ModifiedOn =ConvertToDateTime(pDataRow["scp_modified_on"].ToString());
                pValue.CommonDetails.ModifiedBy = pDataRow["scp_modified_by"].ToString();

                return pValue;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                pValue = null;
            }
        }

        /// <summary>
        /// Function to Get a EntityObject from Datarow.
        /// </summary>
        /// <param name="pDataRow">Refers to DataRow Object.</param>
        /// <returns>CommandProfile.</returns>
        public static EvdaNia.CommandProfile GetRestrictedCommandProfileTimeBased_EntityObject(DataRow pDataRow)
        {
            // Reads the same base columns as GetRestrictedCommandProfile_EntityObject and adds the
            // time window, the restriction type and the scheduler fields. Any failure is rethrown.
            EvdaNia.CommandProfile pValue = new EvdaNia.CommandProfile();

            try
            {
                pValue.ID = GetInt32Value(pDataRow["scp_profile_id"].ToString());
                pValue.ProfileName = pDataRow["scp_profile_name"].ToString();
                pValue.ProfileIsProcess = GetInt32Value(pDataRow["scp_profile_is_process"].ToString());
                pValue.ProfileType = GetInt32Value(pDataRow["scp_profile_type"].ToString());
                pValue.CommonDetails.IsActive = GetBooleanValue(pDataRow["scp_isactive"].ToString());
                pValue.CommonDetails.CreatedBy = pDataRow["scp_created_by"].ToString();
                pValue.CommonDetails.CreatedOn = ConvertToDateTime(pDataRow["scp_created_on"].ToString());
                pValue.CommonDetails.ModifiedOn = ConvertToDateTime(pDataRow["scp_modified_on"].ToString());
                pValue.CommonDetails.ModifiedBy = pDataRow["scp_modified_by"].ToString();

                // DBNull.ToString() returns "", so a NULL date becomes DateTime.MinValue. A
                // non-empty value is parsed by Convert.ToDateTime with the current culture, and
                // unparsable text throws.
                if (pDataRow["scp_restrict_from_date"].ToString() != "")
                    pValue.RestrictFromDate = System.Convert.ToDateTime(pDataRow["scp_restrict_from_date"].ToString());
                else
                    pValue.RestrictFromDate = System.DateTime.MinValue;

                if (pDataRow["scp_restrict_to_date"].ToString() != "")
                    pValue.RestrictToDate = System.Convert.ToDateTime(pDataRow["scp_restrict_to_date"].ToString());
                else
                    pValue.RestrictToDate = System.DateTime.MinValue;

                // The raw time strings are kept in RestrictFromTime1 and RestrictToTime1 before
                // being parsed below. A time such as "09:30" parses to today's date at 09:30 in
                // RestrictFromTime.
                pValue.RestrictFromTime1 = pDataRow["scp_restrict_from_time"].ToString();
                pValue.RestrictToTime1 = pDataRow["scp_restrict_to_time"].ToString();

                if (pDataRow["scp_restrict_from_time"].ToString() != "")
                    pValue.RestrictFromTime = System.Convert.ToDateTime(pDataRow["scp_restrict_from_time"].ToString());
                else
                    pValue.RestrictFromTime = System.DateTime.MinValue;

                if (pDataRow["scp_restrict_to_time"].ToString() != "")
                    pValue.RestrictToTime = System.Convert.ToDateTime(pDataRow["scp_restrict_to_time"].ToString());
                else
                    pValue.RestrictToTime = System.DateTime.MinValue;

                if (pDataRow["scp_restrict_type"].ToString() != "")
                {
                    // The enum cast unboxes the column value directly. It only succeeds when the
                    // stored type matches the enum's underlying type. When the column is empty,
                    // RestrictionType keeps its default.
                    pValue.RestrictionType = (EvdaNia.RestrictionType)pDataRow["scp_restrict_type"];
                }

                // A NULL, empty or whitespace-only scheduler id becomes 0. Otherwise
                // Convert.ToInt64 parses it, for example "12" becomes 12.
                pValue.SchedulerID = string.IsNullOrEmpty(Convert.ToString(pDataRow["scp_scheduler_id"]).Trim()) ? 0 : Convert.ToInt64(pDataRow["scp_scheduler_id"]);
                pValue.SchedulerName = Convert.ToString(pDataRow["scp_scheduler_name"]);

                return pValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pValue = null;
            }
        }

        public static DataTable GetProfileRestrictedCommands(string pActionType, int ProfileID, int ServiceTypeID)
        {
            try
            {
                
                // Fetches a profile's commands through usp_GetORSetProfileRestrictedCommands, the
                // same procedure the Set methods use for delete and insert. CommandID is fixed at
                // 0 and the caller supplies the action type.
                SqlParameter[] _SqlPara = new SqlParameter[4];
                _SqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                _SqlPara[0].Value = pActionType;

                _SqlPara[1] = new SqlParameter("@ProfileId", SqlDbType.VarChar, 20);
                _SqlPara[1].Value = ProfileID;

                _SqlPara[2] = new SqlParameter("@serviceTypeId", SqlDbType.VarChar, 20);
                _SqlPara[2].Value = ServiceTypeID;

                _SqlPara[3] = new SqlParameter("@CommandID", SqlDbType.VarChar, 20);
                _SqlPara[3].Value = 0;





                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProfileRestrictedCommands", _SqlPara).Tables[0];
            }
            catch
            {
                return null;
            }
        }

        public static Int32 CreateORDeleteRestrictedCommandsProfile(string ActionType, EvdaNia.CommandProfile pValue, string CreatedBy)
        {
            try
            {
                // Creates or deletes a command profile using the template's parameters. IsActive
                // is converted through GetBitValue before being sent.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfile();
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.ActionType].Value = ActionType;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.ProfileID].Value = pValue.ID;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.ProfileName].Value = pValue.ProfileName;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.ProfileIsProcess].Value = pValue.ProfileIsProcess;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.ProfileType].Value = pValue.ProfileType;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.IsActive].Value = GetBitValue(pValue.CommonDetails.IsActive);
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileParams.CreatedBy].Value = CreatedBy;

                DataTable dataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_CreateORUpdateRestrictedCommandProfile", Params).Tables[0];

                // The procedure's first cell is parsed as the result. An empty result, like any
                // other exception, makes the method return -1.
                return GetInt32Value(dataTable.Rows[0][0].ToString());
            }
            catch
            {
                return -1;
            }
        }

        public static Int32 CreateORDeleteRestrictedCommandsProfileTimeBased(string ActionType, EvdaNia.CommandProfile pValue, string CreatedBy)
        {
            try
            {
                // The time-based variant adds the date range, the time range, the restriction type
                // and the scheduler parameters to the same base fields. It returns the first cell,
                // or -1 on failure.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_CreateORUpdateRestrictedCommandProfileTimeBased();
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.ActionType].Value = ActionType;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.ProfileID].Value = pValue.ID;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.ProfileName].Value = pValue.ProfileName;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.ProfileIsProcess].Value = pValue.ProfileIsProcess;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.ProfileType].Value = pValue.ProfileType;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.IsActive].Value = GetBitValue(pValue.CommonDetails.IsActive);
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.CreatedBy].Value = CreatedBy;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.RestrictFromDate].Value = pValue.RestrictFromDate;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.RestrictToDate].Value = pValue.RestrictToDate;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.RestrictFromTime].Value = pValue.RestrictFromTime;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.RestrictToTime].Value = pValue.RestrictToTime;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.RestrictionType].Value = pValue.RestrictionType;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.SchedulerID].Value = pValue.SchedulerID;
                Params[(int)usp_CreateORUpdateRestrictedCommandProfileTimeBasedParam.SchedulerName].Value = CreatedBy;

                DataTable dataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_CreateORUpdateRestrictedCommandProfileTimeBased", Params).Tables[0];

                return GetInt32Value(dataTable.Rows[0][0].ToString());
            }
            catch(Exception ex)
            {
                return -1;
            }
        }

        public static Int32 SetProfileRestrictedCommands(int ProfileID, int ServiceTypeID, ListView lstValue, string strOperation)
        {
            try
            {

                // Step one clears the profile: a "delete" call for this profile and service type,
                // with CommandID 0.
                SqlParameter[] _SqlPara = new SqlParameter[4];
                _SqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                _SqlPara[0].Value = "delete";

                _SqlPara[1] = new SqlParameter("@ProfileId", SqlDbType.VarChar, 20);
                _SqlPara[1].Value = ProfileID;

                _SqlPara[2] = new SqlParameter("@serviceTypeId", SqlDbType.VarChar, 20);
                _SqlPara[2].Value = ServiceTypeID;

                _SqlPara[3] = new SqlParameter("@CommandID", SqlDbType.VarChar, 20);
                _SqlPara[3].Value = 0;

                using (var sqlConnection = GetSqlConnection())
                using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProfileRestrictedCommands", _SqlPara))
                {
                }


                // Step two inserts one row for each checked list item. With three items where only
                // items 0 and 2 are checked, the method makes one delete call and then two insert
                // calls.
                for (int i = 0; i <= lstValue.Items.Count - 1; i++)
                {

                    if (lstValue.Items[i].Checked == true)
                    {
                        // New parameter objects are built for each insert rather than reusing
                        // those from the delete call. Each call also opens its own connection.
                        _SqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                        _SqlPara[0].Value = "insert";

                        _SqlPara[1] = new SqlParameter("@ProfileId", SqlDbType.VarChar, 20);
                        _SqlPara[1].Value = ProfileID;

                        _SqlPara[2] = new SqlParameter("@serviceTypeId", SqlDbType.VarChar, 20);
                        _SqlPara[2].Value = ServiceTypeID;

                        _SqlPara[3] = new SqlParameter("@CommandID", SqlDbType.VarChar, 20);
                        // The command id comes from the item's Tag, so every checked item must
                        // carry a non-null Tag. A null Tag throws, and the method returns -1.
                        _SqlPara[3].Value = lstValue.Items[i].Tag.ToString();

                        using (var sqlConnection = GetSqlConnection())
                        using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProfileRestrictedCommands", _SqlPara))
                        {
                        }

                    }
                }


            // The calls share no transaction. A failure partway through leaves the delete and any
            // earlier inserts in place, yet the method still returns -1.
            return 1;
            }
     
            catch
            {
                return -1;
            }
        }
        
        
        

        public static Int32 SetProfileRestrictedAndCriticalCommands(int ProfileID, int ServiceTypeID, Panel pnlCommands, string strOperation)
        {
            try
            {

                // Begins the same way as SetProfileRestrictedCommands, by deleting every command
                // row for the profile and service type before any insert.
                SqlParameter[] _SqlPara = new SqlParameter[4];
                _SqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                _SqlPara[0].Value = "delete";

                _SqlPara[1] = new SqlParameter("@ProfileId", SqlDbType.VarChar, 20);
                _SqlPara[1].Value = ProfileID;

                _SqlPara[2] = new SqlParameter("@serviceTypeId", SqlDbType.VarChar, 20);
                _SqlPara[2].Value = ServiceTypeID;

                _SqlPara[3] = new SqlParameter("@CommandID", SqlDbType.VarChar, 20);
                _SqlPara[3].Value = 0;

                using (var sqlConnection = GetSqlConnection())
                using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProfileRestrictedCommands", _SqlPara))
                {
                }


                string commandid = "";
                string _krestricted = "";

                // These flags and _krestricted are declared outside the row loop. A row that lacks
                // a given radio button therefore keeps the previous row's value for that flag.
                Boolean RadioRestricted1 = false;
                Boolean RadioRestricted2 = false;
                Boolean RadioRestricted3 = false;


                // Each child control of the panel is treated as one command row, and the control's
                // Name is sent as the CommandID.
                foreach (Control c1 in pnlCommands.Controls)
                {
                    // RadioCNT is reset for each row, so the first, second and third RadioButton
                    // found in that row's Controls order set RadioRestricted1, RadioRestricted2
                    // and RadioRestricted3.
                    int RadioCNT = 0;
                    commandid = c1.Name;
                    foreach (Control c in c1.Controls)
                    {


                        if (c is RadioButton)
                        {
                            RadioCNT = RadioCNT + 1;
                            if (RadioCNT == 1)
                            {
                                RadioRestricted1 = ((RadioButton)c).Checked;
                            }
                            else if (RadioCNT == 2)
                            {
                                RadioRestricted2 = ((RadioButton)c).Checked;
                                // A checked second radio selects "insert_restricted", and a
                                // checked third radio selects "insert_critical". A checked first
                                // radio only sets RadioRestricted1, which makes the row be skipped
                                // at the end.
                                if (RadioRestricted2)
                                {
                                    _krestricted = "insert_restricted";
                                }
                            }
                            else if (RadioCNT == 3)
                            {
                                RadioRestricted3 = ((RadioButton)c).Checked;
                                if (RadioRestricted3)
                                {
                                    _krestricted = "insert_critical";
                                }
                            }
                        }



                        // A label containing one of the tested substrings swaps the outcomes of
                        // the first two radios. With the second radio checked, the row is skipped.
                        // With the first radio checked, the row is inserted as
                        // "insert_restricted". The check uses the flags already set by earlier
                        // controls, so the label must come after the radios in Controls order.
                        if (c is Label)
                        {
                            if (c.Text.Contains("ARCOS-") || c.Text.Contains("Redirect") || c.Text.Contains("Disable") || c.Text.Contains("Enable"))
                            {
                                if (RadioRestricted2)
                                {
                                    RadioRestricted1 = true;
                                }
                                else if (RadioRestricted1)
                                {

                                    RadioRestricted1 = false;
                                    _krestricted = "insert_restricted";

                                }

                            }

                        }
                    }

                    // A row is inserted only when RadioRestricted1 ends up false. For example, a
                    // plain row with its third radio checked produces one "insert_critical" call
                    // carrying the row's Name.
                    if (!RadioRestricted1)
                    {


                        _SqlPara[0] = new SqlParameter("@ActionType", SqlDbType.VarChar, 20);
                        _SqlPara[0].Value = _krestricted;

                        _SqlPara[1] = new SqlParameter("@ProfileId", SqlDbType.VarChar, 20);
                        _SqlPara[1].Value = ProfileID;

                        _SqlPara[2] = new SqlParameter("@serviceTypeId", SqlDbType.VarChar, 20);
                        _SqlPara[2].Value = ServiceTypeID;

                        _SqlPara[3] = new SqlParameter("@CommandID", SqlDbType.VarChar, 20);
                        _SqlPara[3].Value = commandid;

                        using (var sqlConnection = GetSqlConnection())
                        using (ARCOSDataAccess.SqlHelper.ExecuteReader(sqlConnection,
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProfileRestrictedCommands", _SqlPara))
                        {
                        }

                    }

                }

                // Returns 1 after all rows are processed. Any exception returns -1, and the delete
                // and any inserts already done stay in place.
                return 1;



            
            }

            catch(Exception ex)
            {
                return -1;
            }
        }
        
        /// <summary>
        /// pActionType-get/delete/insert,pValue=entity object values to be used.
        /// </summary>
        /// <param name="pActionType">get/delete/insert</param>
        /// <param name="pValue">Entity object of ProcessCommands</param>
        /// <returns>Data table</returns>
        public static DataTable GetProcessCommands(string pActionType, EvdaNia.ProcessCommands pValue)
        {
            try
            {
                // Only the action type, id, service type id and profile id are set on the
                // template. The procedure's first result table is returned, and any exception is
                // rethrown.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetProcessCommands();
                Params[(int)usp_GetORSetProcessCommandsParams.ActionType].Value = pActionType;
                Params[(int)usp_GetORSetProcessCommandsParams.ID].Value = pValue.ID;
                Params[(int)usp_GetORSetProcessCommandsParams.ServiceID].Value = pValue.ServiceTypeID;
                Params[(int)usp_GetORSetProcessCommandsParams.ProfileID].Value = pValue.ProfileID;
                
             
                return ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProcessCommands", Params).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// pActionType-get/delete/insert,pValue=command values to be used.
        /// </summary>
        /// <returns>Int32</returns>
        public static Int32 SetProcessCommands(string pActionType, EvdaNia.ProcessCommands pValue, string OperationBy)
        {
            try
            {

                // Fills the full set of process-command fields from pValue. OperationBy is sent as
                // CreatedBy.
                SqlParameter[] Params = objUSPSqlParameterMaster.GetSqlParameter_usp_GetORSetProcessCommands();
                Params[(int)usp_GetORSetProcessCommandsParams.ActionType].Value = pActionType;
                Params[(int)usp_GetORSetProcessCommandsParams.ID].Value = pValue.ID;
                Params[(int)usp_GetORSetProcessCommandsParams.ServiceID].Value = pValue.ServiceTypeID;
                Params[(int)usp_GetORSetProcessCommandsParams.Description].Value = pValue.ProcessDescrption;
                Params[(int)usp_GetORSetProcessCommandsParams.Command].Value = pValue.ProcessCommand;
                Params[(int)usp_GetORSetProcessCommandsParams.ProcessName].Value = pValue.ProcessName;
                Params[(int)usp_GetORSetProcessCommandsParams.ProcessTitle].Value = pValue.ProcessTitle;
                Params[(int)usp_GetORSetProcessCommandsParams.ProcessPath].Value = pValue.ProcessPath;
                Params[(int)usp_GetORSetProcessCommandsParams.FreeField1].Value = pValue.FreeField1;
                Params[(int)usp_GetORSetProcessCommandsParams.FreeField2].Value = pValue.FreeField2;
                Params[(int)usp_GetORSetProcessCommandsParams.FreeField3].Value = pValue.FreeField3;
                Params[(int)usp_GetORSetProcessCommandsParams.FreeField4].Value = pValue.FreeField4;
                Params[(int)usp_GetORSetProcessCommandsParams.CreatedBy].Value = OperationBy;

                DataTable dataTable = ARCOSDataAccess.SqlHelper.ExecuteDataset(GetSqlConnection(),
                                                    CommandType.StoredProcedure,
                                                    "usp_GetORSetProcessCommands", Params).Tables[0];

                // The first cell of the result is parsed with GetInt32Value. An empty result
                // throws, and that exception is rethrown to the caller.
                return GetInt32Value(dataTable.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
    }
}
