/*
 * Writes user activity records into the sso_user_activity_log table through the Entity Framework
 * context. TextInsertLogs copies an activity entity field by field, saves it, and rethrows any
 * failure after logging it. AccessControlLogs maps an access control request onto the same table
 * and assigns the next id itself. It returns a one-item result list carrying that id, or null when
 * the request type is skipped or anything fails. Each call opens and disposes its own DBContext,
 * so no database state is held between calls.
 */
#region Imports

using System;
using System.Collections.Generic;
using APP_DAL.EFModels;
using APP_Entity.CustomeModels;
using APP_Common;
using System.Linq;
using Cassia;

#endregion

namespace APP_DAL
{
    public class ActivityLogsDAL
    {
        EncryptDecrypt encryptDecrypt;
        private static bool IsCommandWhitelisting;
        public ActivityLogsDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }
        public int EncryptionLevel
        {
            get;
            private set;
        }
        private log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MultiTabDataDAL));

        #region Public methods

        /// <summary>
        /// Saves one activity row built from the caller's object and returns null on success, so
        /// the return value carries no data. Any exception, such as a missing service log row 1 or
        /// a failed save, is logged with an error code and rethrown to the caller.
        /// </summary>
        public List<sso_user_activityLog> TextInsertLogs(sso_user_activityLog psrDataAccess)
        {
            try
            {
                using (DBContext db = new DBContext())
                {
                    // First throws InvalidOperationException when no sso_service_log row has log
                    // id 1, so the insert fails before any field is copied.
                    db.sso_service_log.First(g => g.ssl_log_id == 1);
                    // Fields are copied one to one with no conversion, so the caller's values,
                    // including InsertedDate and al_type, are stored exactly as given.
                    sso_user_activity_log p = new sso_user_activity_log();
                    p.sessionid = psrDataAccess.sessionid;
                    p.al_type = psrDataAccess.al_type;
                    p.ActionPerformed = psrDataAccess.ActionPerformed;
                    p.PsrMouseKeys = psrDataAccess.PsrMouseKeys;
                    p.PsrKeyboardKeys = psrDataAccess.PsrKeyboardKeys;
                    p.PsrApplication_name = psrDataAccess.PsrApplication_name;
                    p.PsrActivity_Details = psrDataAccess.PsrActivity_Details;
                    p.PsrActivity_Timestamp = psrDataAccess.PsrActivity_Timestamp;
                    p.PsrActivity_Image = psrDataAccess.PsrActivity_Image;
                    p.PsrBatchID = psrDataAccess.PsrBatchID;
                    p.PsrBatchRowID = psrDataAccess.PsrBatchRowID;
                    p.PsrProcessId = psrDataAccess.PsrProcessId;
                    p.PsrUser = psrDataAccess.PsrUser;
                    p.FwFileName = psrDataAccess.FwFileName;
                    p.FwFilePath = psrDataAccess.FwFilePath;
                    p.FwOldFileName = psrDataAccess.FwOldFileName;
                    p.ServerIPAddress = psrDataAccess.ServerIPAddress;
                    p.ServerAccessDateTime = psrDataAccess.ServerAccessDateTime;
                    p.DomainName = psrDataAccess.DomainName;
                    p.ClientHostName = psrDataAccess.ClientHostName;
                    p.ClientIPAddress = psrDataAccess.ClientIPAddress;
                    p.ClientUserName = psrDataAccess.ClientUserName;
                    p.IsEmailSent = psrDataAccess.IsEmailSent;
                    p.FreeField1 = psrDataAccess.FreeField1;
                    p.FreeField2 = psrDataAccess.FreeField2;
                    p.FreeField3 = psrDataAccess.FreeField3;
                    p.FreeField4 = psrDataAccess.FreeField4;
                    p.FreeField5 = psrDataAccess.FreeField5;
                    p.Userid = psrDataAccess.Userid;
                    p.InsertedDate = psrDataAccess.InsertedDate;
                    p.imagecounter = psrDataAccess.imagecounter;
                    // The entity built above is added to the context so this save writes the
                    // activity row.
                    db.sso_user_activity_log.Add(p);
                    db.SaveChanges();
                    return null;
                }



            }
            catch (Exception ex)
            {

                Log.Error((903.ToString()) + "-SDC-GCSFD-", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Inserts an access control log row and returns the outcome as T. The result is built as a
        /// dynamic List&lt;AccessControlLogData&gt; and converted to T on return, so callers must
        /// choose a T that this list converts to. Exceptions inside the try, such as a failed save
        /// or a non-numeric batch row id, are not rethrown; they make the method return null.
        /// </summary>
        public T AccessControlLogs<T>(AccessControlLogData psrDataAccess)
        {
            dynamic responseObj = null;
            try
            {
                // Requests of type "FETCHSSM" write nothing and return null before any database
                // context is opened.
                if (psrDataAccess.LogType == "FETCHSSM")
                {
                    return responseObj;
                }
                using (DBContext db = new DBContext())
                {
                    // The id is the current maximum al_id plus one: with rows up to 41 the new row
                    // gets 42, and an empty table gives 1 because the null Max falls back to 0.
                    // PsrBatchRowID and IsEmailSent go through Convert, so a null becomes 0 and
                    // text such as "7" becomes 7. PsrUser is always stored as null, and
                    // InsertedDate is the current local time formatted as yyyy-MM-dd HH:mm:ss
                    // rather than any value from the caller.
                    sso_user_activity_log p = new sso_user_activity_log
                    {
                        al_id = (db.sso_user_activity_log.Select(x => (long?)x.al_id).Max() ?? 0) + 1,
                        sessionid = psrDataAccess.SessionId,
                        al_type = psrDataAccess.LogType,
                        ActionPerformed = psrDataAccess.ActionPerformed,
                        PsrMouseKeys = psrDataAccess.PsrMouseKeys,
                        PsrKeyboardKeys = psrDataAccess.PsrKeyboardKeys,
                        PsrApplication_name = psrDataAccess.PsrApplication,
                        PsrActivity_Details = psrDataAccess.PsrActivity_Details,
                        PsrActivity_Timestamp = psrDataAccess.PsrActivity_Timestamp,
                        PsrActivity_Image = psrDataAccess.PsrActivity_Image,
                        PsrBatchID = psrDataAccess.PsrBatchID,
                        PsrBatchRowID = Convert.ToInt64(psrDataAccess.PsrBatchRowID),
                        PsrProcessId = psrDataAccess.PsrProcessId,
                        PsrUser = null,
                        FwFileName = psrDataAccess.FwFileName,
                        FwFilePath = psrDataAccess.FwFilePath,
                        FwOldFileName = psrDataAccess.FwOldFileName,
                        ServerIPAddress = psrDataAccess.ServerIPAddress,
                        ServerAccessDateTime = psrDataAccess.ServerAccessDateTime,
                        DomainName = psrDataAccess.DomainName,
                        ClientHostName = psrDataAccess.ClientHostName,
                        ClientIPAddress = psrDataAccess.ClientIPAddress,
                        ClientUserName = psrDataAccess.ClientUserName,
                        IsEmailSent = Convert.ToInt32(psrDataAccess.IsEmailSent),
                        FreeField1 = psrDataAccess.FreeField1,
                        FreeField2 = psrDataAccess.FreeField2,
                        FreeField3 = psrDataAccess.FreeField3,
                        FreeField4 = psrDataAccess.FreeField4,
                        FreeField5 = psrDataAccess.FreeField5,
                        Userid = psrDataAccess.Userid,
                        InsertedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        imagecounter = psrDataAccess.ImageCounter,
                    };
                    db.sso_user_activity_log.Add(p);
                    db.SaveChanges();
                    // al_id is the next id after the current maximum (the key is not generated).
                    var chkCmnd = p.al_id;
                    // The response wraps a single AccessControlLogData whose res holds the new id
                    // as text and a fixed success message.
                    List<AccessControlLogData> res = new List<AccessControlLogData>();
                    AccessControlLogData rs = new AccessControlLogData();
                    AccessControlResponse ac = new AccessControlResponse();
                    ac.ID = (chkCmnd).ToString();
                    ac.ResultMessage = "Inserted Successfully";
                    rs.res = ac;
                    res.Add(rs);
                    responseObj = res;
                }
            }
            catch (Exception)
            {
                // Any failure ends here without being logged, and the caller receives null, the
                // same value a FETCHSSM request gets.
                responseObj = null;
            }
            return responseObj;
        }
        #endregion
    }
}
