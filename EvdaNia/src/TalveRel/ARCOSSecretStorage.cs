/*
 * Wraps a single stored procedure, usp_GetORSetARCOSSecretStorage, in a set of data-access methods
 * for secret records. Each database method builds its own SqlParameter array, puts an action
 * string in @ActionType to pick the operation, and fills the other parameters from an
 * ARCOSSecretStorageEntity. Write-style calls go through CommonFunctionsDB.ExecuteNonQuery and
 * return the @Output parameter as a number. Read calls go through
 * CommonFunctionsDB.ReturnDataTable and either return the DataTable as is or pass it to one of
 * three row mappers that build entity lists. The methods keep no state between calls, so they can
 * be called in any order.
 */
using EvdaNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace TalveRel
{
    public class ARCOSSecretStorage
    {
        /// <summary>
        /// Held as the string "0", not as a number. Because it is static, a change made through one
        /// caller is seen by every other caller.
        /// </summary>
        public static string SelectedLOBID = "0";
        private static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();
        /// <summary>
        /// Backing store for Instance(); it stays null until the first call.
        /// </summary>
        private static ARCOSSecretStorage objARCOSSecretStorage { get; set; }
        #region Constructor
        public ARCOSSecretStorage()
        {
        }
        /// <summary>
        /// Creates the shared object on the first call and returns that same object afterward. The
        /// constructor is public, so callers can still make separate instances; these behave the
        /// same because the class has no instance fields.
        /// </summary>
        public static ARCOSSecretStorage Instance()
        {
            if (objARCOSSecretStorage == null)
            {
                objARCOSSecretStorage = new ARCOSSecretStorage();
            }
            return objARCOSSecretStorage;
        }

        #endregion

        #region Methods

        #region SetARCOSSecretStorage

        public int SetARCOSSecretStorage(ARCOSSecretStorageEntity SecretStorage)
        {
            int nRetval = 0;
            try
            {
                // Later assignments reach each parameter by its array index, so inserting or
                // reordering entries here shifts every index below. The procedure binds by
                // parameter name, so the array order matters only to this method.
                SqlParameter[] paramSetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@sas_secret_type",SqlDbType.Int,100),
            new SqlParameter("@sas_secret_vault_type",SqlDbType.Int,100),
            new SqlParameter("@sas_host_name",SqlDbType.VarChar,100),
            new SqlParameter("@sas_ipaddress",SqlDbType.VarChar,100),
            new SqlParameter("@sas_domain",SqlDbType.VarChar,100),
            new SqlParameter("@sas_username",SqlDbType.VarChar,100),
            new SqlParameter("@sas_password",SqlDbType.VarChar,100),
            new SqlParameter("@sas_description",SqlDbType.VarChar,100),
            new SqlParameter("@sas_single_upload",SqlDbType.Bit,1000),
            new SqlParameter("@sas_bulk_upload",SqlDbType.Bit,1000),
            new SqlParameter("@sas_created_by",SqlDbType.Int),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                // The action string selects the branch inside the shared procedure, and each
                // method in this class sends a different one. It must match what the procedure
                // tests for.
                paramSetARCOSSecretStorage[0].Value = "insertsecretdata";
                paramSetARCOSSecretStorage[1].Value = SecretStorage.SasSecret_type;
                paramSetARCOSSecretStorage[2].Value = SecretStorage.SassecretVault_type;
                paramSetARCOSSecretStorage[3].Value = SecretStorage.SasHostName;
                paramSetARCOSSecretStorage[4].Value = SecretStorage.SasIpaddress;
                paramSetARCOSSecretStorage[5].Value = SecretStorage.SasDomain;
                paramSetARCOSSecretStorage[6].Value = SecretStorage.SasUsername;
                paramSetARCOSSecretStorage[7].Value = SecretStorage.SasPassword;
                paramSetARCOSSecretStorage[8].Value = SecretStorage.SasDescription;
                paramSetARCOSSecretStorage[9].Value = SecretStorage.SasSingleUpload;
                paramSetARCOSSecretStorage[10].Value = SecretStorage.SasBulkUpload;
                // UserID is converted to Int32 to match the Int parameter.
                paramSetARCOSSecretStorage[11].Value = Convert.ToInt32(SecretStorage.UserID);
                // Only the direction is set here. A variable-length output parameter needs a
                // nonzero Size, which the 1000 in its declaration supplies. SqlClient fills its
                // Value once ExecuteNonQuery returns.
                paramSetARCOSSecretStorage[12].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramSetARCOSSecretStorage);
                // The VarChar output is parsed with Convert.ToInt16: an @Output of "1" yields 1,
                // and a numeric string outside -32768 to 32767 throws OverflowException.
                // Non-numeric text throws FormatException, and an unassigned output comes back as
                // DBNull and throws InvalidCastException. Any of these, like a database error,
                // reaches the catch block, which rethrows it to the caller.
                nRetval = Convert.ToInt16(paramSetARCOSSecretStorage[12].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region UpdateARCOSSecretStorage

        public int UpdateARCOSSecretStorage(ARCOSSecretStorageEntity SecretStorage)
        {
            int nRetval = 0;
            try
            {
                SqlParameter[] paramUpdateARCOSSecretStorage = {
            new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@sas_id",SqlDbType.Int,100),
            new SqlParameter("@sas_secret_type",SqlDbType.Int,100),
            new SqlParameter("@sas_secret_vault_type",SqlDbType.Int,100),
            new SqlParameter("@sas_host_name",SqlDbType.VarChar,100),
            new SqlParameter("@sas_ipaddress",SqlDbType.VarChar,100),
            new SqlParameter("@sas_domain",SqlDbType.VarChar,100),
            new SqlParameter("@sas_username",SqlDbType.VarChar,100),
            new SqlParameter("@sas_password",SqlDbType.VarChar,100),
            new SqlParameter("@sas_description",SqlDbType.VarChar,100),
            new SqlParameter("@sas_single_upload",SqlDbType.Bit,1000),
            new SqlParameter("@sas_bulk_upload",SqlDbType.Bit,1000),
            new SqlParameter("@UserID",SqlDbType.Int),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramUpdateARCOSSecretStorage[0].Value = "updatesecretdata";
                paramUpdateARCOSSecretStorage[1].Value = SecretStorage.SasId;
                paramUpdateARCOSSecretStorage[2].Value = SecretStorage.SasSecret_type;
                paramUpdateARCOSSecretStorage[3].Value = SecretStorage.SassecretVault_type;
                paramUpdateARCOSSecretStorage[4].Value = SecretStorage.SasHostName;
                paramUpdateARCOSSecretStorage[5].Value = SecretStorage.SasIpaddress;
                paramUpdateARCOSSecretStorage[6].Value = SecretStorage.SasDomain;
                paramUpdateARCOSSecretStorage[7].Value = SecretStorage.SasUsername;
                paramUpdateARCOSSecretStorage[8].Value = SecretStorage.SasPassword;
                paramUpdateARCOSSecretStorage[9].Value = SecretStorage.SasDescription;
                paramUpdateARCOSSecretStorage[10].Value = SecretStorage.SasSingleUpload;
                paramUpdateARCOSSecretStorage[11].Value = SecretStorage.SasBulkUpload;
                paramUpdateARCOSSecretStorage[12].Value = Convert.ToInt32(SecretStorage.UserID);
                // @Output sits at index 13 here, not 12 as in the insert, because of the extra
                // @sas_id entry; it is parsed with the same Int16 rules.
                paramUpdateARCOSSecretStorage[13].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramUpdateARCOSSecretStorage);
                nRetval = Convert.ToInt16(paramUpdateARCOSSecretStorage[13].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetARCOSSecretStorageList

        /// <summary>
        /// Fetches the records the procedure returns for a user with action "selectall", then turns
        /// the rows into entities through GetARCOSSecretStorageDataTable. That is the only mapper
        /// that also reads the sharing columns.
        /// </summary>
        public List<ARCOSSecretStorageEntity> GetARCOSSecretStorageList(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                SqlParameter[] paramGetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramGetARCOSSecretStorage[0].Value = "selectall";
                // The parameter is declared BigInt, and the value is converted to Int64 to match.
                paramGetARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.UserID);
                // The output parameter is declared and given its direction, but this method
                // returns the mapped rows and never reads its value.
                paramGetARCOSSecretStorage[2].Direction = ParameterDirection.Output;
                DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramGetARCOSSecretStorage);
                return GetARCOSSecretStorageDataTable(dtResult);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one entity per row, in row order; an empty table gives an empty list, not null.
        /// The table must carry every column named below, including sass_shared_by and
        /// ssu_displayname, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public List<ARCOSSecretStorageEntity> GetARCOSSecretStorageDataTable(DataTable dtResult)
        {
            List<ARCOSSecretStorageEntity> ARCOSSecretStorageEntityList = new List<ARCOSSecretStorageEntity>();
            foreach (DataRow dr in dtResult.Rows)
            {
                ARCOSSecretStorageEntity seSecretStorageEntity = new ARCOSSecretStorageEntity();
                // Read as Int16, so a stored value outside -32768 to 32767 throws
                // OverflowException instead of mapping.
                seSecretStorageEntity.SasSecret_type = Convert.ToInt16(dr["sas_secret_type"]);
                seSecretStorageEntity.SassecretVault_type = Convert.ToInt16(dr["sas_secret_vault_type"]);
                // The names come from the same short values as the two lines above. Enum.GetName
                // returns null when a value matches no member of SecretType or SecretVautType, so
                // a row with an unknown type still maps, just with a null name.
                seSecretStorageEntity.SasSecret_type_Name = Enum.GetName(typeof(SecretType), Convert.ToInt16(dr["sas_secret_type"]));
                seSecretStorageEntity.SassecretVault_type_Name = Enum.GetName(typeof(SecretVautType), Convert.ToInt16(dr["sas_secret_vault_type"]));
                // sas_id is read as Int32.
                seSecretStorageEntity.SasId = Convert.ToInt32(dr["sas_id"]);
                // Convert.ToString turns a DBNull column into an empty string, so a NULL text
                // column reaches DecryptText as "" rather than null. The same holds for each
                // DecryptText line below.
                seSecretStorageEntity.SasHostName = CommonFunctions.DecryptText(Convert.ToString(dr["sas_host_name"]));
                seSecretStorageEntity.SasIpaddress = CommonFunctions.DecryptText(Convert.ToString(dr["sas_ipaddress"]));
                seSecretStorageEntity.SasDomain = CommonFunctions.DecryptText(Convert.ToString(dr["sas_domain"]));
                seSecretStorageEntity.SasUsername = CommonFunctions.DecryptText(Convert.ToString(dr["sas_username"]));
                seSecretStorageEntity.SasPassword = CommonFunctions.DecryptText(Convert.ToString(dr["sas_password"]));
                seSecretStorageEntity.SasDescription = CommonFunctions.DecryptText(Convert.ToString(dr["sas_description"]));
                // Unlike the text columns, these Boolean, Int32 and DateTime conversions throw
                // InvalidCastException on DBNull. The bit, int and date columns therefore must not
                // be NULL in any returned row.
                seSecretStorageEntity.SasSingleUpload = Convert.ToBoolean(dr["sas_single_upload"]);
                seSecretStorageEntity.SasBulkUpload = Convert.ToBoolean(dr["sas_bulk_upload"]);
                seSecretStorageEntity.SasCreatedBy = Convert.ToInt32(dr["sas_created_by"]);
                seSecretStorageEntity.SasCreatedOn = Convert.ToDateTime(dr["sas_created_on"]);
                // These two values are set only in this mapper; the other two mappers leave
                // SassSharedBy and SharedDisplayname untouched.
                seSecretStorageEntity.SassSharedBy = Convert.ToInt32(dr["sass_shared_by"]);
                seSecretStorageEntity.SharedDisplayname = CommonFunctions.DecryptText(Convert.ToString(dr["ssu_displayname"]));
                ARCOSSecretStorageEntityList.Add(seSecretStorageEntity);
            }
            return ARCOSSecretStorageEntityList;
        }
        #endregion

        #region GetARCOSSecretStorageListByID

        /// <summary>
        /// Fetches records for one SasId and one user with action "select". SasId is widened to
        /// Int64 to fit the BigInt parameter, while the mapper reads sas_id back as Int32. The list
        /// can hold zero, one or several entities, depending on what the procedure returns.
        /// </summary>
        public List<ARCOSSecretStorageEntity> GetARCOSSecretStorageListByID(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                SqlParameter[] paramGetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@sas_id",SqlDbType.BigInt),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramGetARCOSSecretStorage[0].Value = "select";
                paramGetARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.UserID);
                paramGetARCOSSecretStorage[2].Value = Convert.ToInt64(SecretStorage.SasId);
                paramGetARCOSSecretStorage[3].Direction = ParameterDirection.Output;
                DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramGetARCOSSecretStorage);
                return GetARCOSSecretStorageDataTableById(dtResult);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same row mapping as GetARCOSSecretStorageDataTable minus the two sharing fields, so a
        /// result set here needs no sass_shared_by or ssu_displayname column. A change to the
        /// common columns has to be made in each of the three mappers separately.
        /// </summary>
        public List<ARCOSSecretStorageEntity> GetARCOSSecretStorageDataTableById(DataTable dtResult)
        {
            List<ARCOSSecretStorageEntity> ARCOSSecretStorageEntityList = new List<ARCOSSecretStorageEntity>();
            foreach (DataRow dr in dtResult.Rows)
            {
                ARCOSSecretStorageEntity seSecretStorageEntity = new ARCOSSecretStorageEntity();
                seSecretStorageEntity.SasSecret_type = Convert.ToInt16(dr["sas_secret_type"]);
                seSecretStorageEntity.SassecretVault_type = Convert.ToInt16(dr["sas_secret_vault_type"]);
                seSecretStorageEntity.SasSecret_type_Name = Enum.GetName(typeof(SecretType), Convert.ToInt16(dr["sas_secret_type"]));
                seSecretStorageEntity.SassecretVault_type_Name = Enum.GetName(typeof(SecretVautType), Convert.ToInt16(dr["sas_secret_vault_type"]));
                seSecretStorageEntity.SasId = Convert.ToInt32(dr["sas_id"]);
                seSecretStorageEntity.SasHostName = CommonFunctions.DecryptText(Convert.ToString(dr["sas_host_name"]));
                seSecretStorageEntity.SasIpaddress = CommonFunctions.DecryptText(Convert.ToString(dr["sas_ipaddress"]));
                seSecretStorageEntity.SasDomain = CommonFunctions.DecryptText(Convert.ToString(dr["sas_domain"]));
                seSecretStorageEntity.SasUsername = CommonFunctions.DecryptText(Convert.ToString(dr["sas_username"]));
                seSecretStorageEntity.SasPassword = CommonFunctions.DecryptText(Convert.ToString(dr["sas_password"]));
                seSecretStorageEntity.SasDescription = CommonFunctions.DecryptText(Convert.ToString(dr["sas_description"]));
                seSecretStorageEntity.SasSingleUpload = Convert.ToBoolean(dr["sas_single_upload"]);
                seSecretStorageEntity.SasBulkUpload = Convert.ToBoolean(dr["sas_bulk_upload"]);
                seSecretStorageEntity.SasCreatedBy = Convert.ToInt32(dr["sas_created_by"]);
                seSecretStorageEntity.SasCreatedOn = Convert.ToDateTime(dr["sas_created_on"]);
                ARCOSSecretStorageEntityList.Add(seSecretStorageEntity);
            }
            return ARCOSSecretStorageEntityList;
        }
        #endregion

        #region GetARCOSSecretStorageCheckDuplicate

        /// <summary>
        /// Sends the given host, IP, domain, username and password with action "checkduplicate" and
        /// returns whatever rows come back, mapped through the third mapper. No user id is sent, so
        /// this call itself places no per-user limit on the match.
        /// </summary>
        public List<ARCOSSecretStorageEntity> GetARCOSSecretStorageCheckDuplicate(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                // Only the five identifying text fields go in; description, types and upload flags
                // take no part in this lookup.
                SqlParameter[] paramGetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@sas_host_name",SqlDbType.VarChar,100),
            new SqlParameter("@sas_ipaddress",SqlDbType.VarChar,100),
            new SqlParameter("@sas_domain",SqlDbType.VarChar,100),
            new SqlParameter("@sas_username",SqlDbType.VarChar,100),
            new SqlParameter("@sas_password",SqlDbType.VarChar,100),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramGetARCOSSecretStorage[0].Value = "checkduplicate";
                paramGetARCOSSecretStorage[1].Value = SecretStorage.SasHostName;
                paramGetARCOSSecretStorage[2].Value = SecretStorage.SasIpaddress;
                paramGetARCOSSecretStorage[3].Value = SecretStorage.SasDomain;
                paramGetARCOSSecretStorage[4].Value = SecretStorage.SasUsername;
                paramGetARCOSSecretStorage[5].Value = SecretStorage.SasPassword;
                paramGetARCOSSecretStorage[6].Direction = ParameterDirection.Output;
                DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramGetARCOSSecretStorage);
                return GetARCOSSecretStorageDataTablecheckduplicate(dtResult);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Identical to the ById mapper line for line; both skip the sharing columns and have the
        /// same DBNull and range rules.
        /// </summary>
        public List<ARCOSSecretStorageEntity> GetARCOSSecretStorageDataTablecheckduplicate(DataTable dtResult)
        {
            List<ARCOSSecretStorageEntity> ARCOSSecretStorageEntityList = new List<ARCOSSecretStorageEntity>();
            foreach (DataRow dr in dtResult.Rows)
            {
                ARCOSSecretStorageEntity seSecretStorageEntity = new ARCOSSecretStorageEntity();
                seSecretStorageEntity.SasSecret_type = Convert.ToInt16(dr["sas_secret_type"]);
                seSecretStorageEntity.SassecretVault_type = Convert.ToInt16(dr["sas_secret_vault_type"]);
                seSecretStorageEntity.SasSecret_type_Name = Enum.GetName(typeof(SecretType), Convert.ToInt16(dr["sas_secret_type"]));
                seSecretStorageEntity.SassecretVault_type_Name = Enum.GetName(typeof(SecretVautType), Convert.ToInt16(dr["sas_secret_vault_type"]));
                seSecretStorageEntity.SasId = Convert.ToInt32(dr["sas_id"]);
                seSecretStorageEntity.SasHostName = CommonFunctions.DecryptText(Convert.ToString(dr["sas_host_name"]));
                seSecretStorageEntity.SasIpaddress = CommonFunctions.DecryptText(Convert.ToString(dr["sas_ipaddress"]));
                seSecretStorageEntity.SasDomain = CommonFunctions.DecryptText(Convert.ToString(dr["sas_domain"]));
                seSecretStorageEntity.SasUsername = CommonFunctions.DecryptText(Convert.ToString(dr["sas_username"]));
                seSecretStorageEntity.SasPassword = CommonFunctions.DecryptText(Convert.ToString(dr["sas_password"]));
                seSecretStorageEntity.SasDescription = CommonFunctions.DecryptText(Convert.ToString(dr["sas_description"]));
                seSecretStorageEntity.SasSingleUpload = Convert.ToBoolean(dr["sas_single_upload"]);
                seSecretStorageEntity.SasBulkUpload = Convert.ToBoolean(dr["sas_bulk_upload"]);
                seSecretStorageEntity.SasCreatedBy = Convert.ToInt32(dr["sas_created_by"]);
                seSecretStorageEntity.SasCreatedOn = Convert.ToDateTime(dr["sas_created_on"]);
                ARCOSSecretStorageEntityList.Add(seSecretStorageEntity);
            }
            return ARCOSSecretStorageEntityList;
        }
        #endregion

        #region DeleteSharedARCOSSecretStorage

        public int DeleteSharedARCOSSecretStorage(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                int nRetval = 0;
                SqlParameter[] paramUpdateARCOSSecretStorage = {
            new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@sas_id",SqlDbType.Int,100),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramUpdateARCOSSecretStorage[0].Value = "shareddelete";
                // UserID goes as Int64 for the BigInt @UserID, while SasId goes as Int32 for the
                // Int @sas_id; each conversion follows its declared parameter type.
                paramUpdateARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.UserID);
                paramUpdateARCOSSecretStorage[2].Value = Convert.ToInt32(SecretStorage.SasId);
                paramUpdateARCOSSecretStorage[3].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramUpdateARCOSSecretStorage);
                nRetval = Convert.ToInt16(paramUpdateARCOSSecretStorage[3].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DeleteARCOSSecretStorage

        /// <summary>
        /// Same parameters and conversions as DeleteSharedARCOSSecretStorage, but with action
        /// "deletesecretdata"; the status number comes back the same way.
        /// </summary>
        public int DeleteARCOSSecretStorage(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                int nRetval = 0;
                SqlParameter[] paramUpdateARCOSSecretStorage = {
            new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@sas_id",SqlDbType.Int,100),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramUpdateARCOSSecretStorage[0].Value = "deletesecretdata";
                paramUpdateARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.UserID);
                paramUpdateARCOSSecretStorage[2].Value = Convert.ToInt32(SecretStorage.SasId);
                paramUpdateARCOSSecretStorage[3].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramUpdateARCOSSecretStorage);
                nRetval = Convert.ToInt16(paramUpdateARCOSSecretStorage[3].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DownloadARCOSSecretStorage

        public int DownloadARCOSSecretStorage(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                int nRetval = 0;
                SqlParameter[] paramARCOSSecretStorage = {
            new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@sas_id",SqlDbType.BigInt),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramARCOSSecretStorage[0].Value = "downloadsecretdata";
                paramARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.SasId);
                paramARCOSSecretStorage[2].Value = Convert.ToInt64(SecretStorage.UserID);
                paramARCOSSecretStorage[3].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramARCOSSecretStorage);
                nRetval = Convert.ToInt16(paramARCOSSecretStorage[3].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ViewSecretARCOSSecretStorage

        /// <summary>
        /// Mirrors DownloadARCOSSecretStorage with action "viewsecretdata". As there, any result
        /// set is discarded and the caller gets only the status number.
        /// </summary>
        public int ViewSecretARCOSSecretStorage(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                int nRetval = 0;
                SqlParameter[] paramARCOSSecretStorage = {
            new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@sas_id",SqlDbType.BigInt),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramARCOSSecretStorage[0].Value = "viewsecretdata";
                paramARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.SasId);
                paramARCOSSecretStorage[2].Value = Convert.ToInt64(SecretStorage.UserID);
                paramARCOSSecretStorage[3].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramARCOSSecretStorage);
                nRetval = Convert.ToInt16(paramARCOSSecretStorage[3].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion



        #region Private Tokens from Function
        /// <summary>
        /// Returns the raw DataTable from action "select_user" for one user with no mapping.
        /// Callers read its columns by name themselves, and no per-column conversion happens here.
        /// </summary>
        public DataTable GetARCOSSecretUserVaultShared(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                SqlParameter[] paramGetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramGetARCOSSecretStorage[0].Value = "select_user";
                paramGetARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.UserID);
                paramGetARCOSSecretStorage[2].Direction = ParameterDirection.Output;
                DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramGetARCOSSecretStorage);
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetARCOSSecretUserVaultSharedUsersList(ARCOSSecretStorageEntity SecretStorage)
        {
            try
            {
                SqlParameter[] paramGetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.BigInt),
            new SqlParameter("@sas_id",SqlDbType.BigInt),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramGetARCOSSecretStorage[0].Value = "select_user_share";
                paramGetARCOSSecretStorage[1].Value = Convert.ToInt64(SecretStorage.UserID);
                paramGetARCOSSecretStorage[2].Value = Convert.ToInt64(SecretStorage.SasId);
                paramGetARCOSSecretStorage[3].Direction = ParameterDirection.Output;
                DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramGetARCOSSecretStorage);
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int InsertSecretSharedWithUser(ARCOSSecretStorageEntity SecretStorage)
        {
            int nRetval = 0;
            try
            {
                // Every parameter here, ids included, is VarChar(100), so SqlClient sends the
                // numeric values as text and the procedure has to convert them.
                SqlParameter[] paramSetARCOSSecretStorage = {new SqlParameter("@ActionType",SqlDbType.VarChar,100),
            new SqlParameter("@sas_id",SqlDbType.VarChar,100),
            new SqlParameter("@sss_shared_to",SqlDbType.VarChar,100),
            new SqlParameter("@UserID",SqlDbType.VarChar,100),
            new SqlParameter("@Output",SqlDbType.VarChar,1000)};
                paramSetARCOSSecretStorage[0].Value = "sharedsecretdata";
                paramSetARCOSSecretStorage[1].Value = SecretStorage.SasId;
                paramSetARCOSSecretStorage[2].Value = SecretStorage.SassSharedTo;
                // UserID is converted to Int32 before being sent as VarChar.
                paramSetARCOSSecretStorage[3].Value = Convert.ToInt32(SecretStorage.UserID);
                paramSetARCOSSecretStorage[4].Direction = ParameterDirection.Output;

                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSSecretStorage", paramSetARCOSSecretStorage);
                nRetval = Convert.ToInt16(paramSetARCOSSecretStorage[4].Value);
                return nRetval;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion Methods
    }
}
