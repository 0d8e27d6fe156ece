using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using EvdaNia;

namespace TalveRel
{
	public class ARCOSFileStorage
	{
		private static ARCOSFileStorage objARCOSFileStorage { get; set; }
		public static ARCOSFileStorage Instance()
		{
			if (objARCOSFileStorage == null)
			{
				objARCOSFileStorage = new ARCOSFileStorage();
			}
			return objARCOSFileStorage;
		}

		private static USPSqlParameterMaster objUSPSqlParameterMaster = new USPSqlParameterMaster();
		private static SqlParameter[] GetSqlParameter_usp_GetORSetARCOSFileStorage()
		{
			try
			{
				//0					1				2		3	  4		5		6		7		8	  9		10		11	 12   13   14   15   16
				SqlParameter[] paramArray = 
				{
					new SqlParameter("@ActionType",             SqlDbType.VarChar,100),
					new SqlParameter("@afs_id",                 SqlDbType.BigInt),
					new SqlParameter("@afs_file_storage_type",  SqlDbType.VarChar,500),
					new SqlParameter("@afs_reference_no",       SqlDbType.VarChar,100),
					new SqlParameter("@afs_file_name",          SqlDbType.VarChar,1000),
					new SqlParameter("@afs_extension",          SqlDbType.VarChar,50),
					new SqlParameter("@afs_file_size",          SqlDbType.BigInt),
					new SqlParameter("@afs_file_content",       SqlDbType.VarBinary,Int32.MaxValue),
					new SqlParameter("@OperationBy",            SqlDbType.VarChar,500),
                    new SqlParameter("@Output",            SqlDbType.VarChar,1000),
                    new SqlParameter("@LOBID",                 SqlDbType.BigInt),
                    new SqlParameter("@afss_afs_id",                 SqlDbType.BigInt),
                    new SqlParameter("@afss_reference_no",       SqlDbType.VarChar,100),
                    new SqlParameter("@afss_freefield1",       SqlDbType.VarChar,1000),
                    new SqlParameter("@afss_freefield2",       SqlDbType.VarChar,1000),                   
                    new SqlParameter("@afss_freefield3",       SqlDbType.VarChar,1000),
                    new SqlParameter("@afss_freefield4",       SqlDbType.VarChar,1000)    
				};
				paramArray[paramArray.Length - 8].Direction = ParameterDirection.Output;
				paramArray[paramArray.Length - 7].Value = SelectedLOBID;
				return paramArray;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        public static string SelectedLOBID = "0";
        /// <summary>
		/// This Method Will Set ARCOSFileStorage to ARCOSFileStorage
		/// </summary>
		/// <param name="FileStorage"></param>
		public int SetARCOSFileStorage(ARCOSFileStorageEntity FileStorage)
		{
			int FileStorageID = 0;
			try
			{
				SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
				paramArray[0].Value = "insert";
				paramArray[2].Value = FileStorage.FileStorageType.ToString();
				paramArray[3].Value = FileStorage.StorageReferenceNo;
				paramArray[4].Value = CommonFunctions.EncryptText(FileStorage.FileName);
				paramArray[5].Value = CommonFunctions.EncryptText(FileStorage.FileExtension);
				paramArray[6].Value = FileStorage.FileSize;
				paramArray[7].Value = CommonFunctions.EncryptBytes(FileStorage.FileContent);
				paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);
				paramArray[10].Value = FileStorage.LOBID;
				paramArray[13].Value = FileStorage.FileDeleteOn;

				CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
				FileStorageID = Convert.ToInt32(paramArray[9].Value);
				return FileStorageID;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public List<ARCOSFileStorageEntity> GetARCOSFileStorageList(ARCOSFileStorageEntity FileStorage)
		{
			try
			{
				SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
				paramArray[0].Value = "select_list";
                paramArray[2].Value = Convert.ToInt32(ARCOSFileStorageType.ARCOSTicketFile).ToString();
				paramArray[3].Value = FileStorage.StorageReferenceNo;
				paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);

				DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
				return GetEntityListFromDataTable(dtResult);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public ARCOSFileStorageEntity GetARCOSFileStorageByFileStorageID(ARCOSFileStorageEntity FileStorage)
		{
			try
			{
				SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
				paramArray[0].Value = "select_download";
                paramArray[1].Value = Convert.ToInt32(FileStorage.FileStoreId);
				paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);
				DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
				return GetEntityListFromDataTable(dtResult)[0];
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public List<ARCOSFileStorageEntity> GetEntityListFromDataTable(DataTable dtResult)
		{
			List<ARCOSFileStorageEntity> entityList = new List<ARCOSFileStorageEntity>();
			foreach (DataRow dr in dtResult.Rows)
			{
				ARCOSFileStorageEntity entity = new ARCOSFileStorageEntity();
				entity.FileStoreId = Convert.ToInt32(dr["afs_id"]);
                entity.FileStorageType = Convert.ToInt32(dr["afs_file_storage_type"]);
				entity.StorageReferenceNo = Convert.ToString(dr["afs_reference_no"]);
				entity.FileName = CommonFunctions.DecryptText(Convert.ToString(dr["afs_file_name"]));
				entity.FileExtension = CommonFunctions.DecryptText(Convert.ToString(dr["afs_extension"]));
				entity.FileSize = Convert.ToInt32(dr["afs_file_size"]);
				entity.FileContent = CommonFunctions.DecryptBytes((byte[])dr["afs_file_content"]);
				object IsOnFileServer = dr["afs_is_on_file_server"];
				if (IsOnFileServer == DBNull.Value)
					entity.IsOnFileServer = false;
				else
					entity.IsOnFileServer = Convert.ToBoolean(IsOnFileServer);
				entityList.Add(entity);
			}
			return entityList;
		}

		public DataTable GetARCOSUserVaultFileStorageList(ARCOSFileStorageEntity FileStorage)
		{
			try
			{
				SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
				paramArray[0].Value = "select_user_vault";
                paramArray[2].Value = Convert.ToInt32(ARCOSFileStorageType.ARCOSUserVault).ToString();
				paramArray[3].Value = FileStorage.StorageReferenceNo;
				paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);

				DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
				return dtResult;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public ARCOSFileStorageEntity GetARCOSUserVaultFileStorageByFileStorageID(ARCOSFileStorageEntity FileStorage)
		{
			try
			{
				SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
				paramArray[0].Value = "select_user_vault_download";
                paramArray[1].Value = Convert.ToInt32(FileStorage.FileStoreId);
                paramArray[3].Value = Convert.ToInt32(FileStorage.strUserID);
				paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);
				DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
				if (dtResult.Rows.Count > 0)
				{
					return GetEntityListFromDataTable(dtResult)[0];
				}
				else
				{
					return SetOutPutMsg(paramArray[9].Value.ToString());
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private ARCOSFileStorageEntity SetOutPutMsg(string strMsg)
		{
			ARCOSFileStorageEntity objEntityList = new ARCOSFileStorageEntity();
			objEntityList.strOutPut = strMsg;
			return objEntityList;
		}

		public bool RemoveARCOSUserVaultFileStorageByFileStorageID(ARCOSFileStorageEntity FileStorage)
		{
			bool blDelete = false;
			SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
			paramArray[0].Value = "select_user_vault_remove";
            paramArray[1].Value = Convert.ToInt32(FileStorage.FileStoreId);
            paramArray[3].Value = Convert.ToInt32(FileStorage.strUserID);
			paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);
			blDelete = CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
			return blDelete;
		}

		public byte[] ReadBytesFromFile(string FilePath)
		{
			byte[] fileBytes = null;
			using( FileStream fstream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
			{
				fileBytes = new Byte[fstream.Length];
				fstream.Read(fileBytes, 0, (int)fstream.Length);
			}
			return fileBytes;
		}

        public DataTable GetARCOSUserVaultSharedUser(int fileID)
        {
            try
            {               
                SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
                paramArray[0].Value = "select_user_for_file_share";
                paramArray[11].Value = fileID;

                DataTable dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool UpdateSharedFile(int fileID)
        {
            try
            {
                SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
                paramArray[0].Value = "update_shared_file";
                paramArray[11].Value = fileID;

                bool blData = CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
                return blData;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool InsertFileSharedWithUser(int fileID, string sharedUserID, string sharedByUser)
        {
            try
            {
                SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
                paramArray[0].Value = "insert_shared_file_with_user";
                paramArray[8].Value = sharedByUser;
                paramArray[11].Value = fileID;
                paramArray[12].Value = sharedUserID;               
                CommonFunctionsDB.ExecuteNonQuery(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public DataTable IsValidUserforsharedfile(ARCOSFileStorageEntity FileStorage)
        {
            DataTable dtResult = new DataTable();
            try
            {
                SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
                paramArray[0].Value = "valid_user_for_shared_file"; 
                paramArray[1].Value = Convert.ToInt32(FileStorage.FileStoreId);
                paramArray[3].Value = Convert.ToInt32(FileStorage.strUserID);
                paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);
                dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
            }
            catch (Exception)
            {
            }
            return dtResult;
        }

        public DataTable IsValidUser(ARCOSFileStorageEntity FileStorage)
        {
            DataTable dtResult = new DataTable();
            try
            {
                SqlParameter[] paramArray = GetSqlParameter_usp_GetORSetARCOSFileStorage();
                paramArray[0].Value = "valid_user_vault";
                paramArray[1].Value = Convert.ToInt32(FileStorage.FileStoreId);
                paramArray[3].Value = Convert.ToInt32(FileStorage.strUserID);
                paramArray[8].Value = CommonFunctions.EncryptText(FileStorage.OperationBy);
                dtResult = CommonFunctionsDB.ReturnDataTable(CommandType.StoredProcedure, "usp_GetORSetARCOSFileStorage", paramArray);
            }
            catch (Exception)
            {
            }
            return dtResult;
        }
	}
}
