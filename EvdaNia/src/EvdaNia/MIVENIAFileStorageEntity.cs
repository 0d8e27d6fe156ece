/*
 * Carries one stored file through a call: its metadata, its bytes in FileContent (null until set),
 * its size as an int, and the request fields ActionType, OperationBy and strOutPut. Every other
 * field starts at zero, false or empty text.
 */
namespace EvdaNia
{
    public class ARCOSFileStorageEntity
    {
        public int FileStoreId = 0;
        public int FileStorageType = 0;
        public string StorageReferenceNo = "";
        public string FileName = "";
        public string FileExtension = "";
        public int FileSize = 0;
        public byte[] FileContent = null;
        public bool IsOnFileServer = false;
        public int LOBID = 0;
        public string OperationBy = "";
        public int strUserID = 0;
        public string strOutPut = "";
        public string ActionType = "";
        public string FileDeleteOn = "";
    }
}
