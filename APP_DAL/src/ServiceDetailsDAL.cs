/*
 * Reads and writes the session database through short-lived DBContext instances to log users in,
 * hand out service connection data and record the session lifecycle. A login inserts a user-log
 * row, and that row's id is returned to the caller as UserSessionId. GetServiceDetails needs that
 * id to insert a service-log row, whose id becomes the sessionId later passed to
 * GetServiceDetailsBySessionIdDAL, EndUserServiceSession, InsertPwdViewHistoryDisconnect,
 * GetChildServiceFieldData and the other session lookups. Stored credentials and host data stay
 * encrypted in the database and are decrypted through EncryptDecrypt when the detail objects are
 * filled. Most methods log failures and rethrow, while login, service-detail lookup and a few
 * helpers return null, empty or false instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using APP_Common;
using APP_Common.Helpers;
using APP_DAL.EFModels;
using APP_Entity;
using APP_Entity.CustomeModels;
using APP_Entity.User;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Convert = System.Convert;

namespace APP_DAL
{
    public partial class ServiceDetailsDAL
    {
        #region[DAL User Creation Reference]

        /// <summary>
        /// Shared cipher helper. TextEncrypt turns login input into the same ciphertext the
        /// database columns hold, so the two can be compared, and TextDecrypt reverses stored
        /// values. Several methods below create a local EncryptDecrypt of the same name, which
        /// hides this field inside them.
        /// </summary>
        private readonly EncryptDecrypt encryptDecrypt;
        private static bool IsCommandWhitelisting;
        /// <summary>
        /// Logger written to by every catch block in the class before the method rethrows or
        /// returns its fallback value.
        /// </summary>
        private readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MultiTabDataDAL));

        /// <summary>
        /// Construction of Object
        /// </summary>
        public ServiceDetailsDAL()
        {
            encryptDecrypt = new EncryptDecrypt();
        }

        #endregion[DAL User Creation Reference]


        #region Properties

        /// <summary>
        /// Holds the level read from configuration ids 216/1 by FillDetails, which passes it to
        /// DecryptText_XWD for the service password. It only changes when that config value is
        /// non-empty, so without the row an instance keeps its previous level, or 0 when new. Both
        /// detail builders call FillDetails on a fresh ServiceDetailsDAL, so the level loaded there
        /// is not seen on the calling instance.
        /// </summary>
        public int EncryptionLevel { get; private set; }

        #endregion

        /// <summary>
        ///     This method is used to authenticate user login
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AuthenticateUser(global::APP_Entity.User.User obj)
        {
            // Result holder serialized on success; the early-return branches replace it with a
            // fresh object carrying only PasswordChangeLevel.
            var oUser = new global::APP_Entity.User.User();
            try
            {
                // The input is encrypted and compared with the stored ciphertext, rather than the
                // stored values being decrypted, so a match depends on TextEncrypt giving the same
                // output for the same input each time. Only the username is upper-cased first,
                // with the invariant culture, so logins that differ only in letter case find the
                // same row, while password and domain must match exactly.
                var userName = encryptDecrypt.TextEncrypt(obj.UserName.ToUpperInvariant());
                var password = encryptDecrypt.TextEncrypt(obj.Password);
                var domain = encryptDecrypt.TextEncrypt(obj.DomainName);

                using (var context = new DBContext())
                {
                    // Joins each user to its detail row and keeps the first match on all three
                    // encrypted fields. The projected UserName is the encrypted login name
                    // computed above, not the stored column, and that encrypted text is what the
                    // login log later stores.
                    var selectedTuples = (from users in context.sso_users.AsNoTracking()
                        join details in context.sso_user_details on users.ssu_id equals details.sud_user_id
                        where users.ssu_username == userName && users.ssu_password == password && users.ssu_domain == domain
                        select new global::APP_Entity.User.User
                        {
                            UserId = Convert.ToString(users.ssu_id),
                            UserName = userName,
                            UserType = Convert.ToInt32(users.ssu_user_type),
                            UserDisplayName = users.ssu_displayname,
                            PasswordChangeLevel = Convert.ToInt32(details.sud_pwd_chg_level)
                        }).FirstOrDefault();

                    // Result codes for the caller: no matching user gives PasswordChangeLevel
                    // -100, a non-zero change level is returned alone with no session created, and
                    // only level 0 writes a login-log row and fills the session fields.
                    if (selectedTuples != null)
                    {
                        if (selectedTuples.PasswordChangeLevel == 0)
                        {
                            // Builds the machine fingerprint stored in sul_ipaddress: the IP
                            // followed by the bracketed MAC, processor id and BIOS serial, each
                            // with every space removed, then the app type name joined to the
                            // executing assembly version. For example a MAC given as "AA BB CC" is
                            // stored as [AABBCC]. A null in any of these fields throws, and the
                            // catch then returns null.
                            var logValue = obj.IPAddress + "[" + obj.IPMACAddress.Replace(" ", "").Trim() + "][" +
                                           obj.ProcessorID.Replace(" ", "").Trim() + "][" +
                                           obj.BIOSSerialID.Replace(" ", "").Trim() +
                                           "]";

                            logValue += "[" + ARCOSAppTypeName.GetTypName(ARCOSAppType.User) +
                                        Assembly.GetExecutingAssembly().GetName().Version + "]";

                            // Any user type code other than the Admin value is recorded as User.
                            var userType =
                                selectedTuples.UserType == Convert.ToInt32(UserType.Admin) ? UserType.Admin : UserType.User;

                            // Opening, closing and stamp times start as the same moment in
                            // yyyy-MM-dd HH:mm:ss text. EndUserServiceSession later moves
                            // sul_active_till forward at logout or on timer updates.
                            var UserLoginLog = new sso_user_log()
                            {
                                sul_user_id = Convert.ToInt32(selectedTuples.UserId),
                                sul_ipaddress = logValue,
                                sul_active_from = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                sul_active_till = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                sul_timestamped_on = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                sul_UserName = selectedTuples.UserName,
                                sul_User_Display_Name = selectedTuples.UserDisplayName,
                                sul_User_Type = userType.ToString(),
                                sul_User_Type_ID = selectedTuples.UserType == null
                                    ? default(long?)
                                    : Convert.ToInt64(selectedTuples.UserType),
                                sul_connectiontype = "Offline"
                            };

                            // The code assigns the id here, not the database. The first id read
                            // only shows whether the table holds rows, and if so the maximum plus
                            // one is used. With ids 3 and 7 present the new row gets 8; with an
                            // empty table FirstOrDefault yields 0 and the row gets 1.
                            var maxLogId = context.sso_user_log.AsNoTracking().Select(x => x.sul_id).FirstOrDefault();
                            var nextLogId = maxLogId > 0
                                ? context.sso_user_log.AsNoTracking().Select(x => x.sul_id).Max() + 1
                                : 1;

                            // The key is set explicitly before Add, so the insert carries this
                            // computed id.
                            UserLoginLog.sul_id = nextLogId;
                            context.sso_user_log.Add(UserLoginLog);
                            context.SaveChanges();

                            // The new log id goes back as UserSessionId. GetServiceDetails expects
                            // it again in APIInputEntity.UserSessionId to find this row and copy
                            // the user and fingerprint data.
                            oUser.UserSessionId = Convert.ToString(UserLoginLog.sul_id);
                            oUser.UserId = selectedTuples.UserId;
                            // The display name is kept encrypted in the database and is only
                            // decrypted for the response.
                            oUser.UserDisplayName = encryptDecrypt.TextDecrypt(selectedTuples.UserDisplayName);
                            oUser.UserType = selectedTuples.UserType;
                        }
                        else
                        {
                            oUser = new global::APP_Entity.User.User();
                            oUser.PasswordChangeLevel = selectedTuples.PasswordChangeLevel;
                            return System.Text.Json.JsonSerializer.Serialize(oUser);
                        }
                    }
                    else
                    {
                        oUser = new global::APP_Entity.User.User();
                        oUser.PasswordChangeLevel = -100;
                        return System.Text.Json.JsonSerializer.Serialize(oUser);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a database error or a null fingerprint field, yields null
                // instead of JSON. Callers must tell this apart from the -100 no-match result.
                Log.Error("ServiceDetailsDAL  AuthenticateUser Called..", ex);
                return null;
            }

            return System.Text.Json.JsonSerializer.Serialize(oUser);
        }
        /// <summary>
        ///     This method is used for fetching service details based on ID
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetServiceDetails(global::APP_Entity.APIInputEntity obj)
        {
            // Return contract: null when no stored details exist for the user and service, an
            // empty string when an exception occurs, otherwise the JSON of a ServiceDetail.
            var servicedata = "";

            // A separate cipher used only for the values placed into LaunchParameters, apart from
            // the TextDecrypt applied to the stored record.
            var encryptDecrypt_F = new EncryptDecrypt_F();

            try
            {
                using (var context = new DBContext())
                {
                    // ServiceDetails1 holds an encrypted JSON document keyed by user and the
                    // requested ServiceId. obj.ServiceId is that row key and is later written as
                    // the workflow id, while the service id used for lookups comes from inside the
                    // decrypted JSON.
                    servicedata = context.ServiceDetails.Where(x => x.UserId == obj.UserId && x.ServiceId == obj.ServiceId)
                        .Select(x => x.ServiceDetails1).FirstOrDefault();

                    if (!string.IsNullOrEmpty(servicedata))
                    {
                        // Session limits are checked before anything is decrypted or logged. When
                        // they fail, the caller gets a ServiceDetail with only ValidateUserSession
                        // set to false, and no service-log row is written.
                        if (ValidateUserSession(obj.UserId))
                        {
                            servicedata = encryptDecrypt.TextDecrypt(servicedata);
                            var serviceobj = JsonConvert.DeserializeObject<ServiceDetail>(Convert.ToString(servicedata));

                            // Convert.ToInt64 throws FormatException on a non-numeric ServiceId;
                            // the outer catch turns that into an empty-string result.
                            var serviceId = Convert.ToInt64(serviceobj.ServiceId);

                            var serviceRefObj = context.sso_services.AsNoTracking().Where(x => x.ss_service_id == serviceId).FirstOrDefault();

                            // UserSessionId must be the id AuthenticateUser returned. Its row
                            // supplies the user name, display name and machine fingerprint copied
                            // into the service log.
                            var userlogobj = context.sso_user_log.AsNoTracking().Where(x => x.sul_id == obj.UserSessionId).FirstOrDefault();

                            // Takes the first pair of reference type and time-based assignment for
                            // the service. The pair may be absent, so the three fields built from
                            // it fall back to empty strings.
                            var serviceRefTypeObj = (from rr in context.sso_arcos_request_reference_type_master.AsNoTracking()
                                                     join us in context.ssR_Users_Services_timebased.AsNoTracking() on rr.rrt_id equals us.ust_rrt_id
                                                     select new
                                                     {
                                                         rr,
                                                         us
                                                     }).Where(x => x.us.ust_service_id == serviceId).Select(x => x).FirstOrDefault();

                            // First LOB name linked to the service, or null when the service has
                            // no LOB link.
                            var lobName = (from lobs in context.sso_lobs_services.AsNoTracking()
                                           join lob in context.sso_lobs.AsNoTracking() on lobs.lsg_sls_id equals lob.sls_id
                                           select new
                                           {
                                               lobs,
                                               lob
                                           }).Where(x => x.lobs.lsg_ss_service_id == serviceId).Select(x => x.lob.sls_name).FirstOrDefault();

                            // A session is logged only when the decrypted record, the service
                            // definition and the login row all exist. Otherwise the decrypted
                            // details are still returned, but without a ServiceSessionId and with
                            // the executable, session flag and launch parameters left as stored.
                            if (serviceobj != null && serviceRefObj != null && userlogobj != null)
                            {
                                // Same id scheme as the login log: the maximum id plus one, or 1
                                // when the table is empty.
                                var loggedInId = context.sso_service_log.AsNoTracking().Select(x => x.ssl_log_id).FirstOrDefault();

                                var nextLoggedInId = loggedInId > 0
                                    ? context.sso_service_log.AsNoTracking().Select(x => x.ssl_log_id).Max() + 1
                                    : 1;

                                // Logged-in, logged-out and stamp times start equal.
                                // EndUserServiceSession later overwrites ssl_service_logged_out,
                                // and InsertPwdViewHistoryDisconnect measures elapsed time from
                                // it.
                                var serverLoginLog = new sso_service_log()
                                {
                                    ssl_log_id = nextLoggedInId,
                                    ssl_id = obj.UserSessionId,
                                    ssl_service_id = Convert.ToInt64(serviceobj.ServiceId),
                                    ssl_service_logged_in =
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ssl_service_logged_out =
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ssl_timestamped_on =
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ssl_ust_id_workflow = Convert.ToString(obj.ServiceId),
                                    ssl_Service_Type = Convert.ToInt64(serviceobj.ServiceTypeId),
                                    ssl_tbv_Description = serviceobj.ServiceType,
                                    ssl_User_ID = userlogobj.sul_UserName,
                                    ssl_User_Display_Name = userlogobj.sul_User_Display_Name,
                                    ssl_User_Machine_IP = userlogobj.sul_ipaddress,
                                    ssl_Description_1 = serviceRefObj.ss_field_1,
                                    ssl_Description_2 = serviceRefObj.ss_field_2,
                                    ssl_Description_3 = serviceRefObj.ss_field_3,
                                    ssl_Description_4 = serviceRefObj.ss_field_4,
                                    ssl_PromptUsername = serviceRefObj.ss_PromptUsername,
                                    ssl_Domain_Name = serviceRefObj.ss_domain_name,
                                    ssl_Service_User_Name = serviceRefObj.ss_username,
                                    ssl_Host_Name = serviceRefObj.ss_server_host,
                                    ssl_Connection = serviceRefObj.ss_server_ip,
                                    ssl_Service_Ref_type = serviceRefTypeObj != null && serviceRefTypeObj.rr != null ? serviceRefTypeObj.rr.rrt_description : "",
                                    ssl_Reference_Detail = serviceRefTypeObj != null && serviceRefTypeObj.us != null ? serviceRefTypeObj.us.ust_rrt_id_details : "",
                                    ssl_ust_description = serviceRefTypeObj != null && serviceRefTypeObj.us != null ? serviceRefTypeObj.us.ust_description : "",
                                    ssl_LOB_Name = lobName,
                                    ssl_connection_type = "Offline"
                                };

                                // A positive SessionIdMapping records which child service type was
                                // chosen, and GetChildServiceFieldData later matches child
                                // services by this value. Null converts to 0, so null, zero or a
                                // negative value leaves the column unset.
                                var sessionIdMapping = Convert.ToInt64(obj.SessionIdMapping);
                                if (serverLoginLog != null && sessionIdMapping > 0)
                                {
                                    serverLoginLog.ssl_child_servicetype_id = sessionIdMapping;
                                }
                                context.sso_service_log.Add(serverLoginLog);
                                context.SaveChanges();

                                // The session id is handed back only after the row is saved. That
                                // id is what the session-based lookups below receive as sessionId.
                                serviceobj.ServiceSessionId = Convert.ToString(nextLoggedInId);
                                serviceobj.APPEXE = getExeName(serviceobj, obj.SessionIdMapping);
                                serviceobj.ValidateUserSession = true;
                                // The launch parameters become the encrypted session id, a space,
                                // then the stored parameters with the offline API URL placeholder
                                // replaced by the encrypted "[OFFLINEPAM]" tag joined to
                                // Constants.OfflineAPIURL.
                                serviceobj.LaunchParameters =
                                    encryptDecrypt_F.Encrypt_F(Convert.ToString(nextLoggedInId)) + " " + serviceobj.LaunchParameters.Replace("ARCOSOFFLINEAPIURL", encryptDecrypt_F.Encrypt_F("[OFFLINEPAM]" + Constants.OfflineAPIURL));

                            }
                            servicedata = System.Text.Json.JsonSerializer.Serialize(serviceobj);
                        }
                        else
                        {
                            servicedata = System.Text.Json.JsonSerializer.Serialize(new ServiceDetail()
                            {
                                ValidateUserSession = false
                            });
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ServiceDetailsDAL  GetServiceDetails Called..", ex);
                servicedata = "";
            }
            return servicedata;
        }

        /// <summary>
        /// Chooses the client executable for a service. Only type ids in the two lists are changed:
        /// for them, ServiceOption 111, 135, 140, 154, 223, 224, 238, 241 or 242 picks the app-exe
        /// terminal, and any other option picks the SSH terminal. For example, type "50" with
        /// option "154" gives the app-exe terminal, option "1" gives the SSH terminal, and type "3"
        /// keeps the APPEXE already stored. A null option converts to 0 and takes the default,
        /// while a non-numeric option throws FormatException.
        /// </summary>
        public string getExeName(ServiceDetail objTemp, string ServiceOption)
        {
            var Exe = objTemp.APPEXE;

            // Type ids are compared as strings, so ServiceTypeId must equal these texts exactly,
            // with no padding or leading zeros.
            var serviceTypeIDs = new List<string>() { "49", "50", "51", "52","122" };

            var userSessionTypes = new List<string>() { "0", "5", "6", "7", "15", "16", "17", "21", "22", "92", "387", "388" };


            if (userSessionTypes.Contains(objTemp.ServiceTypeId) || serviceTypeIDs.Contains(objTemp.ServiceTypeId))
            {
                Exe = "ARCOSSSHTerminal.exe";
                switch (Convert.ToInt64(ServiceOption))
                {
                    case 1:
                        Exe = "ARCOSSSHTerminal.exe";
                        break;

                    case 111:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 154:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 223:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 224:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 140:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 135:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 238:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 241:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    case 242:
                        Exe = "ARCOSAppExeTerminal.exe";
                        break;

                    default:
                        Exe = "ARCOSSSHTerminal.exe";
                        break;
                }
            }

            return Exe;
        }
        /// <summary>
        ///     This method is used for validating the offline user session against the allowed session days and video log storage
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool ValidateUserSession(long userId)
        {
            // Returns false when the day or storage limit is exceeded, when the video log folder
            // is missing or when any error occurs. It returns true only if every check passes.
            bool validate = true;
            var sessionDates = new List<DateTime>();
            try
            {
                var logPath = Constants.VideoLogPath;
                // Both limits default to 10 and are replaced only when the encrypted constants
                // decrypt to integers; a value that does not parse keeps the default.
                var maximumAllowedSize = 10;
                var maximumAllowedDays = 10;
                if (int.TryParse(encryptDecrypt.TextDecrypt(Constants.AllowedStorageMB), out var allowedSize)) maximumAllowedSize = allowedSize;
                if (int.TryParse(encryptDecrypt.TextDecrypt(Constants.AllowedDays), out var allowedDays)) maximumAllowedDays = allowedDays;

                using (var sso_db = new DBContext())
                {
                    //Day wise Count Sessions
                    var getAllSessions = (from ssl in sso_db.sso_service_log.AsNoTracking()
                                          join sul in sso_db.sso_user_log.AsNoTracking() on ssl.ssl_id equals sul.sul_id
                                          where sul.sul_user_id == userId
                                          select ssl.ssl_service_logged_in).ToList();

                    // Counts distinct calendar days over the service logins of every login-log row
                    // of this user, not just the current one. Login times are stored as text and
                    // parsed with Convert.ToDateTime, so a null value counts as the day of
                    // DateTime.MinValue.
                    foreach (var date in getAllSessions)
                    {
                        if (!sessionDates.Contains(Convert.ToDateTime(date).Date))
                        {
                            sessionDates.Add(Convert.ToDateTime(date).Date);
                        }
                    }

                    // More distinct days than allowed fails the check. With the default of 10,
                    // sessions on 11 different days return false, while 10 days pass.
                    if (sessionDates.Count > maximumAllowedDays)
                    {
                        return validate = false;
                    }

                    // The folder must exist. Its files are summed through every subfolder and
                    // compared in megabytes, so 15,728,640 bytes is 15 MB and fails the default
                    // limit of 10. The sum runs through Task.Run but is read with .Result, so the
                    // call blocks until the whole tree has been read.
                    if (Directory.Exists(logPath))
                    {
                        var dirInfo = new DirectoryInfo(logPath);
                        if (ConvertBytesToMegabytes(Task.Run(() => dirInfo.EnumerateFiles("*", SearchOption.AllDirectories)
                            .Sum(file => file.Length)).Result) > maximumAllowedSize)
                        {
                            return validate = false;
                        }
                    }
                    else
                    {
                        return validate = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ServiceDetailsDAL  ValidateUserSession Called..", ex);
                return false;
            }
            return validate;
        }

        /// <summary>
        /// Divides by 1024 twice in single precision before widening to double. 5,242,880 bytes
        /// gives 5.0, and very large totals lose their low digits.
        /// </summary>
        private static double ConvertBytesToMegabytes(long bytes)
        {
            return (bytes / 1024f) / 1024f;
        }

        private static double ConvertMegabytesToGigabytes(double megabytes)
        {
            return megabytes / 1024.0;
        }
        /// <summary>
        ///     This method is used for fetching serice details based on ID for Offline API configuration passthrough
        /// </summary>
        /// <param name="serviceid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<SSOServiceOpenConnect> GetSSOServiceOpenCon(long serviceid, long userid)
        {
            var encryptDecrypt_F = new EncryptDecrypt_F();
            var Sso = new List<SSOServiceOpenConnect>();
            try
            {
                using (var _db = new DBContext())
                {
                    // Returns one element per LOB mapping of the service, because the join to
                    // sso_lobs_services is on service id; a service with no mapping yields an
                    // empty list. Fields come back as stored, without decryption, apart from the
                    // substitutions below.
                    Sso = (from ss in _db.sso_services
                           join sls in _db.sso_lobs_services on ss.ss_service_id equals sls.lsg_ss_service_id
                           where ss.ss_service_id == serviceid
                           select new SSOServiceOpenConnect
                           {
                               // When the stored username equals the fixed literal compared below
                               // and the service type is not 2, the requesting user's own username
                               // from sso_users is used. For the password, a named service (flag
                               // 1) takes the vault password found by username alias and domain.
                               // Otherwise the same literal rule supplies the user's password, and
                               // failing that the service's own password is used.
                               ss_service_id = ss.ss_service_id,
                               ss_service_type_id = ss.ss_service_type_id,
                               ss_username =
                          ss.ss_username == "6mSO5k4LzNq5e/uHtVb+o5TBR+JzGaR3H73OcIYUnT4=" && ss.ss_service_type_id != 2
                                    ? _db.sso_users.Where(ssu => ssu.ssu_id == userid)
                                        .Select(ssu => ssu.ssu_username).FirstOrDefault()
                                    : ss.ss_username,
                               ss_password =
                           ss.ss_is_named_service == 1
                                    ? _db.sso_arcos_users_vault.Where(auv =>
                                            auv.auv_username_alias == ss.ss_username &&
                                            auv.auv_domain == ss.ss_domain_name)
                                        .Select(auv => auv.auv_password_alias).FirstOrDefault()
                                    : ss.ss_username == "6mSO5k4LzNq5e/uHtVb+o5TBR+JzGaR3H73OcIYUnT4=" && ss.ss_service_type_id != 2
                                        ? _db.sso_users.Where(ssu => ssu.ssu_id == userid)
                                            .Select(ssu => ssu.ssu_password).FirstOrDefault()
                                        : ss.ss_password,
                               ss_domain_name = ss.ss_domain_name,
                               ss_instance = ss.ss_instance,
                               ss_port = ss.ss_port,
                               ss_last_logged_in = ss.ss_last_logged_in,
                               ss_server_host = ss.ss_server_host,
                               ss_server_ip = ss.ss_server_ip,
                               ss_last_logged_out = ss.ss_last_logged_out,
                               ss_created_by = ss.ss_created_by,
                               ss_created_on = ss.ss_created_on,
                               ss_modified_by = ss.ss_modified_by,
                               ss_modified_on = ss.ss_modified_on,
                               ss_valid_until = ss.ss_valid_until,
                               ss_RDP_options = ss.ss_RDP_options,
                               ss_is_user_lock_to_console = ss.ss_is_user_lock_to_console,
                               ss_use_service_id = ss.ss_use_service_id,
                               ss_field_1 = ss.ss_field_1,
                               ss_field_2 = ss.ss_field_2,
                               ss_field_3 = ss.ss_field_3,
                               ss_field_4 = ss.ss_field_4,
                               ss_is_named_service = ss.ss_is_named_service,
                               ss_is_vault_service = ss.ss_is_vault_service,
                               ss_dynamic_port = ss.ss_dynamic_port,
                               ss_iskey_enabled = ss.ss_iskey_enabled,

                               ss_is_imagebased_sso = ss.ss_is_imagebased_sso,
                               ss_image_id = ss.ss_image_id,
                               ss_ats_id = ss.ss_ats_id,
                               lsg_sls_id = sls.lsg_sls_id,
                               ss_server_types = ss.ss_server_types
                           }).ToList();
                }
                return Sso;
            }
            catch (Exception ex)
            {
                Log.Error("ServiceDetailsDAL  GetSSOServiceOpenCon Called..", ex);
                // On error the method returns the initial empty list, because the variable is only
                // assigned after ToList completes.
                return Sso;
            }
        }

        /// <summary>
        ///     This method is used for fetching services parameter values based on serviceid and parameter id
        /// </summary>
        /// <param name="serviceid"></param>
        /// <param name="spmid"></param>
        /// <returns></returns>
        public List<ServicesParamConfig> GetServicesParamConfig(long serviceid, long spmid)
        {
            var encryptDecrypt_F = new EncryptDecrypt_F();
            var Sso = new List<ServicesParamConfig>();
            try
            {
                using (var _db = new DBContext())
                {
                    // Rows are filtered in the database, then Distinct runs in memory on the
                    // loaded entities before each is copied to the DTO. spmid selects the kind of
                    // setting; GetServiceSessionTimeout and GetVideoLogConfig query ids 1 and 2 of
                    // this table directly.
                    Sso = _db.sso_services_param_config.Where(ss => ss.spc_sso_services_id == serviceid && ss.spc_spm_id ==spmid).ToList().Distinct().
                        Select(x => new ServicesParamConfig()
                        {
                            spc_id = x.spc_id,
                            spc_sso_services_id = x.spc_sso_services_id,
                            spc_spm_id = x.spc_spm_id,
                            spc_value = x.spc_value,
                            spc_created_by = x.spc_created_by,
                            spc_created_on = x.spc_created_on,
                            spc_modified_by = x.spc_modified_by,
                            spc_modified_on = x.spc_modified_on,
                        }).ToList();
                }
                return Sso;
            }
            catch (Exception ex)
            {
                Log.Error("ServiceDetailsDAL  GetSSOServiceOpenCon Called..", ex);
                // Failures here are logged and rethrown, while GetServiceParameters swallows them.
                throw ex;
            }
        }

        /// <summary>
        ///     This method is used for fetching service parameters based on service ID
        /// </summary>
        /// <param name="serviceid"></param>
        /// <returns></returns>
        public List<SsoServicesParam> GetServiceParameters(long serviceid)
        {
            var ssoServiceParams = new List<SsoServicesParam>();
            try
            {
                using (var _db = new DBContext())
                {
                    //Get Service Details
                    ssoServiceParams = _db.sso_services_param.Where(ss => ss.ssp_sso_services_id == serviceid).ToList()
                        .Distinct().Select(x =>
                            new SsoServicesParam
                            { 
                                ssp_sso_services_id = x.ssp_sso_services_id,
                                ssp_stv_id = x.ssp_stv_id,
                                ssp_allow_pwd_change = x.ssp_allow_pwd_change,
                                ssp_min_pwd_age = x.ssp_min_pwd_age,
                                ssp_max_pwd_age = x.ssp_max_pwd_age,
                                ssp_useglobal_pwd_policy = x.ssp_useglobal_pwd_policy,
                                ssp_pwd_policy = x.ssp_pwd_policy,
                                ssp_freefield1 = x.ssp_freefield1,
                                ssp_freefield2 = x.ssp_freefield2,
                                ssp_freefield3 = x.ssp_freefield3,
                                ssp_freefield4 = x.ssp_freefield4,
                                ssp_freefield5 = x.ssp_freefield5,
                                ssp_freefield6 = x.ssp_freefield6,
                                ssp_freefield7 = x.ssp_freefield7,
                                ssp_freefield8 = x.ssp_freefield8,
                                ssp_last_pwd_change_on = x.ssp_last_pwd_change_on,
                                ssp_current_pwd_age = x.ssp_current_pwd_age,
                                ssp_created_by = x.ssp_created_by,
                                ssp_created_on = x.ssp_created_on,
                                ssp_modified_by = x.ssp_modified_by,
                                ssp_modified_on = x.ssp_modified_on,
                                ssp_allow_pwd_change_OnDisconnect = x.ssp_allow_pwd_change_OnDisconnect,
                                ssp_allow_autoheal = x.ssp_allow_autoheal,
                                ssp_allow_Reconciliation = x.ssp_allow_Reconciliation
                            }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a caller cannot tell a failure from a
                // service with no parameter rows: both return an empty list.
                Log.Error("ServiceDetailsDAL  GetServiceParameters Called..", ex);
            }
            return ssoServiceParams;
        }

        /// <summary>
        /// Rebuilds full connection details from a session id by following the service log, then
        /// its login-log row, then the user, then the service definition. If any link is missing,
        /// the method returns an empty ServiceDetailsBySessionId rather than null.
        /// </summary>
        public ServiceDetailsBySessionId GetServiceDetailsBySessionIdDAL(long sessionId)
        {
            try
            {
                var serviceDetails = new ServiceDetailsBySessionId();

                using (var sso_db = new DBContext())
                {
                    var ssoServiceLog = sso_db.sso_service_log
                        .FirstOrDefault(x => x.ssl_log_id == sessionId);
                    if (ssoServiceLog != null)
                    {
                        var ssoUserLog = sso_db.sso_user_log
                            .FirstOrDefault(x => x.sul_id == ssoServiceLog.ssl_id);
                        if (ssoUserLog != null)
                        {
                            var ssoUsers = sso_db.sso_users
                                .FirstOrDefault(x => x.ssu_id == ssoUserLog.sul_user_id);
                            if (ssoUsers != null)
                            {
                                var ssoServices = sso_db.sso_services
                                    .FirstOrDefault(x => x.ss_service_id == ssoServiceLog.ssl_service_id);

                                if (ssoServices != null)
                                {
                                    // For a named service, the password is taken from the vault
                                    // entry matching the session user's username and the service
                                    // domain. The entity property is changed only in memory before
                                    // FillDetails decrypts it, and this method makes no
                                    // SaveChanges call.
                                    if (Convert.ToBoolean(ssoServices.ss_is_named_service))
                                    {
                                        var vault = sso_db.sso_arcos_users_vault
                                            .FirstOrDefault(x => x.auv_username_alias == ssoUsers.ssu_username &&
                                                                 x.auv_domain == ssoServices.ss_domain_name);
                                        if (vault != null)
                                        {
                                            ssoServices.ss_password = vault.auv_password_alias;
                                        }
                                    }

                                    var serviceDetailsDAL = new ServiceDetailsDAL();
                                    serviceDetails = serviceDetailsDAL.FillDetails(ssoServices);
                                    // Order matters. FillDetails supplies ServiceID,
                                    // ServiceTypeId, IpAddress and Port, which the VPN, video log,
                                    // restriction and timeout steps read, and each step updates or
                                    // returns the same object.
                                    serviceDetails.PuttyWebServiceUrl = null;

                                    serviceDetails = GetVPNDetails(serviceDetails);
                                    serviceDetails.IsEnableVideoLog = GetVideoLogConfig(serviceDetails);

                                    // Restrictions are resolved for the session's user id, and the
                                    // timeout starts from that user's access-control row before
                                    // any service override.
                                    serviceDetails = GetRDPRestrictedProcesses(serviceDetails, ssoUsers.ssu_id.ToString());

                                    serviceDetails.ServiceSessiontimeout = GetServiceSessionTimeout(ssoUsers.ssu_id, serviceDetails.ServiceID);
                                    //Update with param information

                                    //Get Start File Parameters here
                                    var startFileParameter = serviceDetails.Field4;

                                    // Field4 holds a start-file template. Its <AIPADD> and
                                    // <ASPORT> markers are replaced with the decrypted address and
                                    // port, so "open <AIPADD> <ASPORT>" with address H and port
                                    // 3389 becomes "open H 3389".
                                    startFileParameter = startFileParameter.Replace("<AIPADD>", serviceDetails.IpAddress);
                                    startFileParameter = startFileParameter.Replace("<ASPORT>", serviceDetails.Port);

                                    //All parameter passes
                                    if (serviceDetails.ServiceType == "AppWebBrowser")
                                    {
                                        // Only the AppWebBrowser type gets launch parameters here:
                                        // username, password, window title and the filled template
                                        // joined by <AP>, for example "u<AP>p<AP>title<AP>open H
                                        // 3389".
                                        serviceDetails.LaunchParameters = serviceDetails.ServiceUsername +
                                                                          "<AP>" + serviceDetails.ServicePassword +
                                                                          "<AP>" + serviceDetails.ServiceWindowTitle +
                                                                          "<AP>" + startFileParameter;
                                    }

                                    // These values are copied from the service row without
                                    // decryption, unlike the fields FillDetails fills.
                                    serviceDetails.IsImageBasedSSO = Convert.ToBoolean(ssoServices.ss_is_imagebased_sso);
                                    serviceDetails.ImageId = Convert.ToString(ssoServices.ss_image_id);
                                    serviceDetails.UseServiceId = Convert.ToString(ssoServices.ss_use_service_id);

                                    //AWS Information
                                    serviceDetails.AwsIamArn = Convert.ToString(ssoServices.ss_AWS_iam_arn);
                                    serviceDetails.AwsSecretKey = Convert.ToString(ssoServices.ss_AWS_Secret_Key);
                                    serviceDetails.AwsAccessKey = Convert.ToString(ssoServices.ss_AWS_Access_Key);
                                    serviceDetails.AWSRole = Convert.ToString(ssoServices.ss_AWS_Role);
                                    serviceDetails.AwsRoleArn = Convert.ToString(ssoServices.ss_AWS_Role_ARN);
                                    // The AWS region is read from the ss_server_ipv6 column.
                                    serviceDetails.AWSRegion = Convert.ToString(ssoServices.ss_server_ipv6);
                                    
                                    //SSLAcceleratorTimetunneling service
                                    serviceDetails.SslAtsId = string.IsNullOrEmpty(Convert.ToString(ssoServiceLog.ssl_ats_id)) ? "0":Convert.ToString(ssoServiceLog.ssl_ats_id);

                                    //Client Preference Path
                                    serviceDetails.AtsPreferencePath = ssoServices.ss_ats_preference_path;
                                    return serviceDetails;
                                }
                            }

                        }

                    }
                }
                return serviceDetails;
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This method is used for fetching service's last password changed data
        /// </summary>
        /// <returns></returns>
        public DateTime GetServiceLastPwdChanged(int serviceId)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Only the first parameter row of the service is read.
                    var ssoServiceParam = sso_db.sso_services_param.FirstOrDefault(x => x.ssp_sso_services_id == serviceId);
                    if (ssoServiceParam != null)
                    {
                        return Convert.ToDateTime(ssoServiceParam.ssp_last_pwd_change_on);
                    }
                }
                // With no parameter row, Convert.ToDateTime(null) gives DateTime.MinValue, so
                // callers receive that value instead of an exception.
                return Convert.ToDateTime(null);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // The new exception carries only the message, not the original type or stack
                // trace.
                throw new Exception(ex.Message.ToString());
            }
        }

        /// <summary>
        /// This method is used for fetching AWS IAM roles of a service
        /// </summary>
        /// <returns></returns>
        public List<IAMRoles> GetServiceAWSRoles(int serviceID)
        {
            var iAmRoles = new List<IAMRoles>();
            try
            {
               
                using (var sso_db = new DBContext())
                {
                    return iAmRoles;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw new Exception(ex.Message.ToString());
            }
        }

        /// <summary>
        /// This method is used for fetching AWS IAM role details
        /// </summary>
        /// <returns></returns>
        public IAMRolesDetails GetServiceAWSRolesDetails(int roleId)
        {
            var iAmRolesDetails = new IAMRolesDetails();
            try
            {
               
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw new Exception(ex.Message.ToString());
            }
            return iAmRolesDetails;
        }

        /// <summary>
        /// This method is used for fetching ust_access_duration_hh,ust_access_duration_mm,ust_access_duration_ss data
        /// </summary>
        /// <returns></returns>
        public UsersServicesTimebased GetUsersServicesTimebased(long SessionID)
        {
            try
            {
                dynamic usersServicesTimebased = null;
                using (var context = new DBContext())
                {
                    // SessionID is matched against ust_id, the time-based assignment id, not a
                    // service-log id; the method returns null when no row matches. ToList runs
                    // before FirstOrDefault, so all matching rows are loaded and the first is
                    // picked in memory.
                    usersServicesTimebased = context.ssR_Users_Services_timebased
                        .Where(usTimebased => usTimebased.ust_id == SessionID)
                        .Select(usTimebased => new UsersServicesTimebased
                        {
                            ust_access_duration_HH = usTimebased.ust_access_duration_HH,
                            ust_access_duration_MM = usTimebased.ust_access_duration_MM,
                            ust_access_duration_SS = usTimebased.ust_access_duration_SS
                        })
                        .ToList()
                        .FirstOrDefault();
                }
                return usersServicesTimebased;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used for fetching ssp_last_pwd_change_on data
        /// </summary>
        /// <returns></returns>
        public LastPwdChanged GetServicesParamByServiceID(long ServiceID)
        {
            try
            {
                dynamic lPwdChanged = null;
                using (var context = new DBContext())
                {
                    // Returns the first parameter row's last password change and stv id, or null
                    // when the service has no parameter row.
                    lPwdChanged = context.sso_services_param
                        .Where(lPwdChanged => lPwdChanged.ssp_sso_services_id == ServiceID)
                        .Select(lPwdChanged => new LastPwdChanged
                        {
                            ssp_last_pwd_change_on = lPwdChanged.ssp_last_pwd_change_on,
                            ssp_stv_id= lPwdChanged.ssp_stv_id
                        }).ToList().FirstOrDefault();
                }
                return lPwdChanged;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used for fetching restricted processes
        /// </summary>
        /// <param name="details"></param>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public ServiceDetailsBySessionId GetRDPRestrictedProcesses(ServiceDetailsBySessionId details, string Userid)
        {
            var commands = new List<string>();
            var isProcessBlocking = false;
            var restrictedProcessesList = new List<RequestRestrictedProcess>();

            try
            {
                // Commands are fetched for every service type, with workflow "0" and list type
                // "Restricted", but process-level rules are only looked up for type "1".
                commands = GetCriticalRestrictedCommands(Userid, details.ServiceID, details.ServiceTypeId, "0", "Restricted");

                if (details.ServiceTypeId == "1")
                {
                    if (commands.Count > 0)
                    {
                        foreach (var command in commands)
                        {
                            // A case-insensitive match on this command name anywhere in the list
                            // turns on process blocking, and only then is
                            // GetProcessLevelRestriction called.
                            if (command.ToLowerInvariant() == "arcos-ts-monitor")
                            {
                                isProcessBlocking = true;
                            }
                        }

                        if (isProcessBlocking)
                        {
                            details.RestrictedCommands = commands.ToArray();
                            restrictedProcessesList = GetProcessLevelRestriction(Userid, details);
                        }
                        else
                        {
                            details.RestrictedCommands = commands.ToArray();
                            details.RestrictedProcesses = restrictedProcessesList;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in GetRDPRestrictedProcesses - " + ex.Message);
                throw ex;
            }

            // This block sets the output whatever the branches above did. RestrictedCommands is
            // always the full command array, and RestrictedProcesses is the process list when it
            // has entries and null otherwise, so the empty list assigned earlier never reaches the
            // caller.
            if (restrictedProcessesList.Count > 0)
            {
                details.RestrictedCommands = commands.ToArray();
                details.RestrictedProcesses = restrictedProcessesList;
            }
            else
            {
                details.RestrictedCommands = commands.ToArray();
                details.RestrictedProcesses = null;
            }
            return details;
        }

        /// <summary>
        /// This method is used for fetching the active critical commands that ask for user confirmation for a service type
        /// </summary>
        /// <param name="serviceTypeId"></param>
        /// <returns></returns>
        public List<string> GetCriticalCommands(long serviceTypeId)
        {
            try
            {
                List<string> processList = new List<string>();
                using (DBContext sso_db = new DBContext())
                {
                    // Selects only commands that are active and flagged to ask the user for
                    // confirmation for this service type; duplicates are removed in the query
                    // before copying.
                    var criticalCommandList = from acc in sso_db.sso_arcos_command_critical
                                              where acc.acc_isactive == 1 && acc.acc_ask_user_confirmation == 1 && acc.acc_service_type_id == serviceTypeId
                                              select acc.acc_command;

                    foreach(var param in criticalCommandList.Distinct().ToList())
                    {
                        processList.Add(param);
                    }
                       
                    return processList;
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This method is used for fetching from table values details 
        /// </summary>
        /// <param name="CodeDescription"></param>
        /// <param name="CodeValue"></param>
        /// <returns></returns>
        public List<string> GetFromTableValues(string CodeDescription, string CodeValue)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Returns the distinct descriptions for one code and value pair. Both must
                    // match exactly, and an empty list means there is no entry.
                    return sso_db.sso_table_values.Where(stv => stv.tbv_code == CodeDescription && stv.tbv_value == CodeValue).Select(stv => stv.tbv_description).Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same connection details as the session-based method from a service id alone,
        /// with no session or user. Restrictions are looked up for user "0" and the timeout for
        /// user 0, so a user-specific lockout applies only if an access-control row exists for id
        /// 0.
        /// </summary>
        public ServiceDetailsBySessionId GetServiceDetailsByServiceId(long serviceId)
        {
            try
            {
                var serviceDetails = new ServiceDetailsBySessionId();

                using (var sso_db = new DBContext())
                {
                    var ssoServices = sso_db.sso_services.FirstOrDefault(x => x.ss_service_id == serviceId);

                    if (ssoServices != null)
                    {
                        if (Convert.ToBoolean(ssoServices.ss_is_named_service))
                        {
                            var vault = sso_db.sso_arcos_users_vault
                                .FirstOrDefault(x => x.auv_username_alias == "" &&
                                                     x.auv_domain == ssoServices.ss_domain_name);
                            if (vault != null)
                            {
                                ssoServices.ss_password = vault.auv_password_alias;
                            }
                        }

                        var serviceDetailsDAL = new ServiceDetailsDAL();
                        serviceDetails = serviceDetailsDAL.FillDetails(ssoServices);
                        serviceDetails.PuttyWebServiceUrl = null;

                        serviceDetails = GetVPNDetails(serviceDetails);
                        serviceDetails.IsEnableVideoLog = GetVideoLogConfig(serviceDetails);

                        serviceDetails = GetRDPRestrictedProcesses(serviceDetails, "0");

                        //Optional Not to Override Step
                        serviceDetails.ServiceSessiontimeout = GetServiceSessionTimeout(0, serviceDetails.ServiceID);

                        //Update with param information

                        //Get Start File Parameters here
                        var startFileParameter = serviceDetails.Field4;

                        // Same template replacement and AppWebBrowser launch string as in
                        // GetServiceDetailsBySessionIdDAL.
                        startFileParameter = startFileParameter.Replace("<AIPADD>", serviceDetails.IpAddress);
                        startFileParameter = startFileParameter.Replace("<ASPORT>", serviceDetails.Port);

                        //All parameter passes
                        if (serviceDetails.ServiceType == "AppWebBrowser")
                        {
                            serviceDetails.LaunchParameters = serviceDetails.ServiceUsername +
                                                              "<AP>" + serviceDetails.ServicePassword +
                                                              "<AP>" + serviceDetails.ServiceWindowTitle +
                                                              "<AP>" + startFileParameter;
                        }

                        serviceDetails.IsImageBasedSSO = Convert.ToBoolean(ssoServices.ss_is_imagebased_sso);
                        serviceDetails.ImageId = Convert.ToString(ssoServices.ss_image_id);
                        serviceDetails.UseServiceId = Convert.ToString(ssoServices.ss_use_service_id);
                        //AWS Information
                        serviceDetails.AwsIamArn = Convert.ToString(ssoServices.ss_AWS_iam_arn);
                        serviceDetails.AwsSecretKey = Convert.ToString(ssoServices.ss_AWS_Secret_Key);
                        serviceDetails.AwsAccessKey = Convert.ToString(ssoServices.ss_AWS_Access_Key);
                        serviceDetails.AWSRole = Convert.ToString(ssoServices.ss_AWS_Role);
                        serviceDetails.AwsRoleArn = Convert.ToString(ssoServices.ss_AWS_Role_ARN);
                        serviceDetails.AWSRegion = Convert.ToString(ssoServices.ss_server_ipv6);
                        
                        //SSLAcceleratorTimetunneling service
                        serviceDetails.SslAtsId = string.IsNullOrEmpty(Convert.ToString(0)) ? "0" : Convert.ToString(0);
                        //Client Preference Path
                        serviceDetails.AtsPreferencePath = ssoServices.ss_ats_preference_path;

                        return serviceDetails;
                    }
                }
                return serviceDetails;
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This method is used for fetching apps settings information
        /// </summary>
        /// <param name="AppCode"></param>
        /// <returns></returns>
        public PamAppSettings GetAppSettings(string AppCode)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Takes the first active row for the app code, turning its flags into
                    // booleans; null is returned when no active row exists.
                    return sso_db.sso_pamappsettings.Where(pSetting => pSetting.AppCode == AppCode && pSetting.ISActive == 1).Select(pSetting=>new PamAppSettings()
                    {
                        AppCode = pSetting.AppCode,
                        ApplicationName = pSetting.ApplicationName,
                        CreatedBy = pSetting.CreatedBy,
                        CreatedOn = Convert.ToDateTime(pSetting.CreatedOn),
                        EffectiveDate = Convert.ToDateTime(pSetting.EffectiveDate),
                        ExpiryDate = Convert.ToDateTime(pSetting.ExpiryDate),
                        ID = pSetting.ID,
                        ISActive = Convert.ToBoolean(pSetting.ISActive),
                        IPaddress = pSetting.IPaddress,
                        IsSSL = Convert.ToBoolean(pSetting.IsSSL),
                        ModifiedBy = pSetting.ModifiedBy,
                        ModifiedOn = Convert.ToDateTime(pSetting.ModifiedOn),
                        Password = pSetting.Password,
                        Port = pSetting.Port,
                        Port1 = pSetting.Port1,
                        Port2 = pSetting.Port2,
                        URL = pSetting.URL,
                        UserName = pSetting.UserName
                    }).Distinct().FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This method is used for fetching information about whether SSM or firewall is active or not.
        /// </summary>
        /// <param name="ServerIP"></param>
        /// <returns></returns>
        public ProfileDetailAccessControl IsSSMorFWActive(string ServerIP)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                }
                return new ProfileDetailAccessControl();
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This method used for Ssh-Key generated status for a service
        /// </summary>
        /// <param name="Serviceide"></param>
        /// <returns></returns>
        public List<SshKeyVault> GetKeyGenerateStatus(long Serviceide)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Returns every SSH key vault row stored for the service, with both the plain
                    // and the encrypted key texts and the passphrase as stored.
                    return sso_db.sso_sshkey_vault.Where(sshkeyVault => sshkeyVault.ssv_serviceid == Serviceide).Select(sshkeyVault => new SshKeyVault
                    {
                        ssv_created_by = sshkeyVault.ssv_created_by,
                        ssv_created_on = Convert.ToDateTime(sshkeyVault.ssv_created_on),
                        ssv_field_1 = sshkeyVault.ssv_field_1,
                        ssv_field_2 = sshkeyVault.ssv_field_2,
                        ssv_field_3 = sshkeyVault.ssv_field_3,
                        ssv_field_4 = sshkeyVault.ssv_field_4,
                        ssv_id = sshkeyVault.ssv_id,
                        ssv_iskey_available = Convert.ToBoolean(sshkeyVault.ssv_iskey_available),
                        ssv_modified_by = sshkeyVault.ssv_modified_by,
                        ssv_modified_on = Convert.ToDateTime(sshkeyVault.ssv_modified_on),
                        ssv_passphrase = sshkeyVault.ssv_passphrase,
                        ssv_serviceid = sshkeyVault.ssv_serviceid,
                        ssv_sshkey_openssh = sshkeyVault.ssv_sshkey_openssh,
                        ssv_sshkey_openssh_encrypted = sshkeyVault.ssv_sshkey_openssh_encrypted,
                        ssv_sshkey_putty = sshkeyVault.ssv_sshkey_putty,
                        ssv_sshkey_putty_encrypted = sshkeyVault.ssv_sshkey_putty_encrypted
                    }).Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        ///     This method is used for getting VPN settings
        ///     ARCOS will first look for LOB based server and fetch/Pass their server information
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public ServiceDetailsBySessionId GetVPNDetails(ServiceDetailsBySessionId details)
        {
            try
            {
                var retValue = string.Empty;
                var encryptDecrypt = new EncryptDecrypt();


                //Use LOB based server 
                retValue = GetClientsExeParametersForVPN_LOBVPN(details.ServiceID, "localhost");

                // The LOB gateway string uses <AP> as its separator. With four or more parts they
                // are the use flag, an encrypted IP, the port, the username and an optional fifth
                // part for the password; a shorter string sets only the flag and IP, taken as
                // given. An empty result leaves details unchanged.
                if (!string.IsNullOrEmpty(retValue))
                {
                    // RemoveEmptyEntries drops empty fields, so "true<AP>X<AP>22<AP>admin" gives
                    // four parts and an empty password, and an empty field moves the later values
                    // to lower positions.
                    var retValues = retValue.Split(new[] { "<AP>" }, StringSplitOptions.RemoveEmptyEntries);

                    if (retValues.Length > 3)
                    {
                        // Only the IP is decrypted here; port, username and password are passed on
                        // as stored.
                        details.UseGatewayServer = retValues[0];
                        details.GatewayServerIp = encryptDecrypt.TextDecrypt(retValues[1]);
                        details.GatewayServerPort = retValues[2];
                        details.GatewayServerUsername = retValues[3];
                        details.GatewayServerPassword = retValues.Length > 4 ? retValues[4] : "";
                    }
                    else
                    {
                        details.UseGatewayServer = retValues[0].ToString();
                        details.GatewayServerIp = retValues[1].ToString();
                    }
                }

                return details;
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex); throw ex;
            }
        }

        /// <summary>
        /// Produces a gateway string in the &lt;AP&gt; format GetVPNDetails reads, always starting
        /// with "true". When avd_isen is exactly "true" the values are joined as given, and any
        /// other value, including "True", decrypts each part first. For example "true", "ip", "22",
        /// "u", "p", "0" gives "true&lt;AP&gt;ip&lt;AP&gt;22&lt;AP&gt;u&lt;AP&gt;p&lt;AP&gt;0".
        /// </summary>
        public string returnVPN(string avd_isen, string avd_ipaddress, string avd_port, string avd_username, string avd_userpassword, string avd_usedfordb)
        {
            var encryptDecrypt = new EncryptDecrypt();
            if (avd_isen.Equals("true"))
            {
                return "true<AP>" + avd_ipaddress + "<AP>" + avd_port + "<AP>" + avd_username + "<AP>" + avd_userpassword +
                       "<AP>" + avd_usedfordb;
            }
            else
            {
                return "true<AP>" + encryptDecrypt.TextDecrypt(avd_ipaddress) + "<AP>" + encryptDecrypt.TextDecrypt(avd_port) + "<AP>" +
                       encryptDecrypt.TextDecrypt(avd_username) + "<AP>" + encryptDecrypt.TextDecrypt(avd_userpassword) + "<AP>" + encryptDecrypt.TextDecrypt(avd_usedfordb);
            }
        }

        /// <summary>
        /// Turns a stored service row into decrypted connection details. Username, domain, host,
        /// IP, port, free fields and instance go through TextDecrypt, while the password goes
        /// through DecryptText_XWD with the configured encryption level.
        /// </summary>
        private ServiceDetailsBySessionId FillDetails(sso_services selectedTuples)
        {
            var encryptDecrypt = new EncryptDecrypt();
            var pamSessionsData = new ServiceDetailsBySessionId();

            //All Features would be check for Component Version 5.5.0 Onwards

            pamSessionsData.ServiceUsername = encryptDecrypt.TextDecrypt(selectedTuples.ss_username);

            // The level must be loaded before the password line below decrypts with it; an empty
            // config value keeps the earlier EncryptionLevel.
            var getencryptionLevel = GetARCOSConfigforSession(216, 1);
            if (!string.IsNullOrEmpty(getencryptionLevel))
            {
                EncryptionLevel = Convert.ToInt32(getencryptionLevel);
            }

            pamSessionsData.ServicePassword = encryptDecrypt.DecryptText_XWD(selectedTuples.ss_password, Convert.ToString(EncryptionLevel), DateTime.Now, DateTime.Now);
            pamSessionsData.ServiceID = Convert.ToString(selectedTuples.ss_service_id);
            // ServiceType is the enum name for the stored type id and is later used for the
            // AppWebBrowser check and the window title. An id not defined in the enum converts to
            // its number as text.
            pamSessionsData.ServiceType = Convert.ToString((ServiceType)selectedTuples.ss_service_type_id);
            pamSessionsData.ServiceTypeId = Convert.ToString(selectedTuples.ss_service_type_id);
            pamSessionsData.ServiceDomain = encryptDecrypt.TextDecrypt(selectedTuples.ss_domain_name);
            pamSessionsData.HostName = encryptDecrypt.TextDecrypt(selectedTuples.ss_server_host);
            pamSessionsData.IpAddress = encryptDecrypt.TextDecrypt(selectedTuples.ss_server_ip);
            pamSessionsData.Port = encryptDecrypt.TextDecrypt(selectedTuples.ss_port);

            //Integration for User Lock to Console
            pamSessionsData.IsUserLockToConsole = false;
            if (Convert.ToBoolean(selectedTuples.ss_is_user_lock_to_console))
            {
                pamSessionsData.IsUserLockToConsole = true;
            }

            //Key Based Authentication
            pamSessionsData.IsKeyEnabled = false;
            if (Convert.ToBoolean(selectedTuples.ss_iskey_enabled))
            {
                pamSessionsData.IsKeyEnabled = true;
            }

            //Free Field Data
            pamSessionsData.Field1 = encryptDecrypt.TextDecrypt(selectedTuples.ss_field_1);
            pamSessionsData.Field2 = encryptDecrypt.TextDecrypt(selectedTuples.ss_field_2);
            pamSessionsData.Field3 = encryptDecrypt.TextDecrypt(selectedTuples.ss_field_3);
            pamSessionsData.Field4 = encryptDecrypt.TextDecrypt(selectedTuples.ss_field_4);
            pamSessionsData.InstanceName = encryptDecrypt.TextDecrypt(selectedTuples.ss_instance);
            
            // Description and window title share one value built from the already decrypted host,
            // IP, user, instance and type name, so this call has to follow those assignments.
            pamSessionsData.Description = GetSessionTitle(pamSessionsData.HostName, pamSessionsData.IpAddress, pamSessionsData.ServiceUsername, pamSessionsData.InstanceName, pamSessionsData.ServiceType);
            pamSessionsData.ServiceWindowTitle = pamSessionsData.Description;

            // Set to empty here; both detail builders then overwrite it with null.
            pamSessionsData.PuttyWebServiceUrl = "";
            pamSessionsData.RDPOptions = Convert.ToBoolean(selectedTuples.ss_RDP_options);
            pamSessionsData.DynamicPort = Convert.ToString(selectedTuples.ss_dynamic_port); 

            return pamSessionsData;
        }

        /// <summary>
        /// Returns the default value of the configuration row matching both ids, or an empty string
        /// when none exists. Callers here treat empty as not configured: 216/1 gives the encryption
        /// level, 160/1 the title format and 48/1 the video log switch.
        /// </summary>
        public string GetARCOSConfigforSession(long aps_id, long aps_id_subid)
        {
            try
            {
                using (var dbContext = new DBContext())
                {
                    var value = dbContext.sso_arcos_config.FirstOrDefault(x => x.aps_id == aps_id && x.aps_id_subid == aps_id_subid);
                    if(value != null)
                    {
                        return value.aps_defaultvalue;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Errors while reading the configuration or building the title are logged and give an
        /// empty title, though GetSessionTitleParam can itself return null without throwing.
        /// </summary>
        public string GetSessionTitle(string hostname, string ipaddress, string username,string instanceName, string servicetype)
        {
            try
            {
                var titleConfiguiration = GetSessionTitleConfiguiration();
                return GetSessionTitleParam(titleConfiguiration, hostname, ipaddress, username, instanceName, servicetype);
            }
            catch (Exception ex)
            {
                Log.Error(ex); return "";
            }
        }

        /// <summary>
        /// Uses config 160/1 when present; otherwise the fixed order is IP address, user, host
        /// name, DB instance, service type.
        /// </summary>
        public string GetSessionTitleConfiguiration()
        {
            var title = GetARCOSConfigforSession(160, 1);
            if (!title.Equals(""))
            {
                return title;
            }
            return "IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE";
        }

        /// <summary>
        /// Walks the comma-separated tokens case-insensitively, adding each value after its
        /// separator, then drops the first character. With the default list, IP "H", user "u", host
        /// "srv", instance "db1" and type "SSH" build ":H", ":H@u", ":H@u:srv(db1)" and
        /// ":H@u:srv(db1)-SSH", and the method returns "H@u:srv(db1)-SSH".
        /// </summary>
        public string GetSessionTitleParam(string title, string hostname, string ipaddress, string username, string instanceName, string servicetype)
        {
            try
            {
                // An empty title returns the default token list itself, not a built title.
                if (title == "" || title == string.Empty)
                {
                    return "IPADDRESS,USER,HOSTNAME,DBINSTANCE,SERVICETYPE";
                }
                var strTemp = title.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var strTitle = string.Empty;

                foreach (var item in strTemp)
                {
                    switch (item.ToLowerInvariant())
                    {
                        case "hostname":
                            strTitle = strTitle + ":" + hostname;
                            // DBINSTANCE adds nothing on its own. The instance in parentheses
                            // follows the host name only when that token is in the list and the
                            // name is non-empty, once for each DBINSTANCE token.
                            for (var index = 0; index < strTemp.Length; index++)
                            {
                                if (strTemp[index].ToLowerInvariant() == "dbinstance" && !string.IsNullOrEmpty(instanceName))
                                {
                                    strTitle = strTitle + "(" + instanceName + ")";
                                }
                            }
                            break;
                        case "ipaddress":
                            strTitle = strTitle + ":" + ipaddress;
                            break;
                        case "user":
                            strTitle = strTitle + "@" + username;
                            break;
                        case "servicetype":
                            strTitle = strTitle + "-" + servicetype.ToString();
                            break;
                        default:
                            break;
                    }
                }

                // If no token matched, strTitle is empty and Substring throws, so the catch
                // returns null.
                return strTitle.Substring(1, strTitle.Length - 1);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return null;
            }
        }

        /// <summary>
        ///     This method is used for getting Video log option config setting value
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public bool GetVideoLogConfig(ServiceDetailsBySessionId details)
        {
            // Defaults to enabled. The other settings are read only when the rdp_csr table value
            // "1" has description "1". In that case the global config 48/1 must be "1", and
            // service parameter 2 equal to "1" turns logging off while any other stored value
            // leaves it on. If the global value is not "1", logging is off whatever the service
            // says.
            var isEnableVideoLog = true;
            try
            {
                using (var sso_db = new DBContext())
                {
                    //Service Param Global Check
                    var ssoService = sso_db.sso_services_param_config.FirstOrDefault(ss =>ss.spc_sso_services_id == Convert.ToInt32(details.ServiceID) && ss.spc_spm_id == 2);

                    //Get Client IP configuration
                    var ipDetectionEnabled = sso_db.sso_table_values.FirstOrDefault(ss => ss.tbv_code == "rdp_csr" && ss.tbv_value == "1");

                    if (ipDetectionEnabled != null && ipDetectionEnabled.tbv_description.Equals("1"))
                    {
                        //Take Order of Global Configuration
                        isEnableVideoLog = GetARCOSConfigforSession(48, 1) == "1";

                        //Check Service Param
                        if (isEnableVideoLog)
                        {
                            if (ssoService != null) 
                            { 
                                if (ssoService.spc_value.Equals("1"))
                                {
                                    isEnableVideoLog = false;
                                } 
                                else 
                                { 
                                    isEnableVideoLog = true; 
                                }
                            }
                        }
                        else
                        {
                            isEnableVideoLog = false;
                        }
                    }
                }

                return isEnableVideoLog;
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Case-insensitive substring test, so any type name containing ssh or telnet counts, such
        /// as "SecureSSH" or "TelnetAlt". A null type throws, and the exception is rethrown.
        /// </summary>
        public bool IsSSHORTelnetTypeService(string serviceType)
        {
            try
            {
                if (serviceType.ToLowerInvariant().IndexOf("ssh") >= 0)
                    return true;
                if (serviceType.ToLowerInvariant().IndexOf("telnet") >= 0)
                    return true;
            }
            catch (Exception ex)
            {
                Log.Error(902.ToString() + "-VLD-ISTTS-", ex);
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// The result is a number of milliseconds as text, built in three steps, and a later step
        /// can replace an earlier one.
        /// </summary>
        public string GetServiceSessionTimeout(long userId, string serviceId)
        {
            try
            {
                var serviceTimeout = (long)0;

                using (var sso_db = new DBContext())
                {
                    var ssoUserControl = sso_db.sso_users_accesscontrol.FirstOrDefault(x => x.sua_user_id == userId);
                    if (ssoUserControl != null)
                    {
                        // A user-specific lockout applies only when the user's setting is not
                        // global. Its minutes are multiplied by 60000, so 15 becomes 900000.
                        if (ssoUserControl.sua_session_locakout_isglobal == 0)
                        {
                            serviceTimeout = Convert.ToInt64(ssoUserControl.sua_session_lockout) * 60000;
                        }
                    }

                    // The ses_tim fallback is used exactly as stored, with no conversion from
                    // minutes to milliseconds.
                    if (serviceTimeout <= 0)
                    {
                        var ssoValues = sso_db.sso_table_values.FirstOrDefault(x => x.tbv_code == "ses_tim");
                        if (ssoValues != null)
                        {
                            serviceTimeout = Convert.ToInt64(ssoValues.tbv_description);
                        }
                    }

                    //Service level custom timeout
                    var ssoService = sso_db.sso_services_param_config.FirstOrDefault(x => x.spc_sso_services_id ==Convert.ToInt64(serviceId) && x.spc_spm_id == 1);
                    // Service parameter 1 replaces both when its text differs from the current
                    // result, and it is read as minutes: with 900000 so far and a value of "20",
                    // the result is 1200000. A value equal to the current result text leaves it
                    // unchanged, and a non-numeric value throws.
                    if (ssoService != null)
                    {
                        var customTimeout = ssoService.spc_value;
                        if (customTimeout != Convert.ToString(serviceTimeout))
                        {
                            serviceTimeout = Convert.ToInt64(customTimeout) * 60000;
                        }
                    }
                    return serviceTimeout.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// This function gets the host region time zone of a service session
        /// </summary>
        /// <returns></returns>
        public string GetLocalTimeZoneId(long sessionId)
        {
            try
            {
                var Timezone = "";
                using (var sso_db = new DBContext())
                {
                    // Returns an empty string when the session has no service-log row; otherwise
                    // it returns the stored host region time zone, which may itself be null.
                    var ssoServiceLog = sso_db.sso_service_log.FirstOrDefault(x => x.ssl_log_id == sessionId);
                    if (ssoServiceLog != null)
                    {
                        Timezone = ssoServiceLog.ssl_Host_Region_Timezone;   
                    }
                }

                return Timezone;
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns 1 only when no matching session row is still live and the service allows a
        /// password change on disconnect; otherwise it returns 0. No rows are written here.
        /// </summary>
        public int InsertPwdViewHistoryDisconnect(long serviceId, long sessionId)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    var ssoServiceParam = (from ss in sso_db.sso_service_log.Where(ss => ss.ssl_service_id == Convert.ToInt64(serviceId) && ss.ssl_log_id == Convert.ToInt64(sessionId))
                                           select new
                                           {
                                               // A row counts as live when its logout flag is
                                               // timerupdate, in any case, and its logout time is
                                               // at most 4 minutes ago. EndUserServiceSession
                                               // stamps timer updates one minute ahead, so after a
                                               // last update at 10:00 the row reads 10:01 and stays
                                               // live until 10:05.
                                               interval = DateTime.Now.Subtract(Convert.ToDateTime(ss.ssl_service_logged_out)).TotalMinutes,
                                               isSessionActive = ss.ssl_logout_flag.ToLower().Equals(Convert.ToString("timerupdate")) == true && DateTime.Now.Subtract(Convert.ToDateTime(ss.ssl_service_logged_out)).TotalMinutes <= 4 ? 1:0,
                                               ssl_service_id=ss.ssl_service_id
                                           }).ToList();

                    // When no row matches at all, this test also passes, so an unknown session
                    // still reaches the disconnect setting check.
                    if (ssoServiceParam != null && !ssoServiceParam.Where(c => c.isSessionActive == 1).Any())
                    {
                        //Check Propagate password on disconnect is true
                        var ssoParam = sso_db.sso_services_param.Where(sso_s_c => sso_s_c.ssp_sso_services_id == serviceId && Convert.ToString(sso_s_c.ssp_allow_pwd_change_OnDisconnect) == "1").Select(sso_s_c => new { ssp_sso_services_id= sso_s_c.ssp_sso_services_id }).ToList();
                        // The result is 1 only if the service has a parameter row whose
                        // allow-on-disconnect flag is "1".
                        if(ssoParam != null && ssoParam.Count > 0)
                        {
                            return 1;
                        }
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }
        }

        #region EndUserServiceSession

        /// <summary>
        /// Updates a service session from the client. It can record the connector IP, and for the
        /// Logout or TimerUpdate flags it stamps the logout time and flag on the service-log row
        /// and its login-log row. Any other flag only updates the IP. On success the method returns
        /// "Record Updated", and errors are rethrown.
        /// </summary>
        public string EndUserServiceSession(string ServerConnectionLogID, string UpdateLogoutTimeFlag, string IPAddress, string TimerUpdateUTC)
        {
            var functionReturnValue = "";
            try
            {
                using (var sso_db = new DBContext())
                {
                    DateTime DateTimeNow = DateTime.Now;
                    // A null TimerUpdateUTC converts to DateTime.MinValue here, and the source end
                    // time below is then stored as null.
                    var utctimeNow = Convert.ToDateTime(TimerUpdateUTC);
                    // TimerUpdate acts as a heartbeat: both the local and the client UTC times are
                    // moved one minute ahead, so the session reads as open slightly past the
                    // update, which the 4-minute test in InsertPwdViewHistoryDisconnect measures
                    // against.
                    if (UpdateLogoutTimeFlag == "TimerUpdate")
                    {
                        DateTimeNow = DateTime.Now.AddMinutes(1);

                        utctimeNow = utctimeNow.AddMinutes(1);
                    }

                    //*Update user IP address
                    if (Convert.ToString(IPAddress) != "")
                    {
                        // The connector IP is saved with its own SaveChanges, before the logout
                        // update.
                        var ssl = sso_db.sso_service_log.FirstOrDefault(x => x.ssl_log_id == Convert.ToInt64(ServerConnectionLogID));
                        if (ssl != null)
                        {
                            ssl.ssl_connector_ipaddress = IPAddress;
                            sso_db.SaveChanges();
                        }
                    }

                    //*End logging user session
                    if (UpdateLogoutTimeFlag == "Logout" || UpdateLogoutTimeFlag == "TimerUpdate")
                    {
                        // The login-log id comes from the service-log row; when that row is
                        // missing, the id stays 0 and the second lookup searches for id 0.
                        var sul_id = (long)0;
                        var ssl = sso_db.sso_service_log.FirstOrDefault(x => x.ssl_log_id == Convert.ToInt64(ServerConnectionLogID));
                        if (ssl != null)
                        {
                            sul_id = ssl.ssl_id;
                            ssl.ssl_service_logged_out = Convert.ToString(DateTimeNow.ToString("yyyy-MM-dd HH:mm:ss"));
                            ssl.ssl_logout_flag = Convert.ToString(UpdateLogoutTimeFlag);
                            ssl.ssl_SessionEndTime_source = TimerUpdateUTC == null? null : utctimeNow.ToString("yyyy-MM-dd HH:mm:ss");
                            sso_db.SaveChanges();
                        }
                        // The parent login-log row gets the same time and flag, so its active_till
                        // follows the latest heartbeat or logout.
                        var sul = sso_db.sso_user_log.FirstOrDefault(x => x.sul_id == Convert.ToInt64(sul_id));
                        if (sul != null)
                        {
                            sul.sul_active_till = Convert.ToString(DateTimeNow.ToString("yyyy-MM-dd HH:mm:ss"));
                            sul.sul_logout_flag = Convert.ToString(UpdateLogoutTimeFlag);
                            sso_db.SaveChanges();
                        }
                    }
                }
                functionReturnValue = "Record Updated";
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GSDSI-", ex);
                throw ex;
            }

            return functionReturnValue;
        }

        #endregion EndUserServiceSession

        #region GetChildServiceFieldData

        /// <summary>
        /// This function gets the sso service child data
        /// </summary>
        /// <param name="SessionID"></param>
        /// <returns>List of service childs</returns>
        public List<sso_child_services_data> GetChildServiceFieldData(long SessionID)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Joins the session's service-log row with the child entries of its service
                    // and keeps only active ones whose child type equals ssl_child_servicetype_id,
                    // the value GetServiceDetails stores from SessionIdMapping. Distinct runs in
                    // memory after the rows are loaded.
                    return sso_db.sso_service_log.Join(sso_db.sso_child_services, e => e.ssl_service_id, d => d.ss_service_id, (e, d) => new { e, d })
                        .Where(z => z.e.ssl_log_id == SessionID &&
                        z.d.ss_child_service_type_id == z.e.ssl_child_servicetype_id &&
                        z.d.ss_is_Active == 1).Select(h =>
                            new sso_child_services_data
                            {
                                ss_service_id = Convert.ToInt64(h.d.ss_service_id),
                                ss_service_type_id = h.d.ss_service_type_id,
                                ss_child_service_type_id = h.d.ss_child_service_type_id,
                                ss_freefield1 = h.d.ss_freefield1,
                                ss_freefield2 = h.d.ss_freefield2,
                                ss_freefield3 = h.d.ss_freefield3,
                                ss_freefield4 = h.d.ss_freefield4,
                                ss_is_Active = h.d.ss_is_Active
                            }).ToList().Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GCSFD-", ex);
                throw ex;
            }
        }
        #endregion

        #region GetORSetActionTypeForSessionsOutsideARCOS 

        /// <summary>
        /// This function gets the Defualt Action for outside arcos control management
        /// </summary>
        /// <returns>List of Default action type</returns>
        public List<sso_outside_arcos_accessaction> GetORSetActionTypeForSessionsOutsideARCOS()
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Lists only the rows whose soa_is_active equals exactly 1, turning the id
                    // into an int and the active flag into a bool.
                    return sso_db.sso_outside_arcos_access_action.Where(e => e.soa_is_active == 1L).Select(e => new sso_outside_arcos_accessaction { soa_id = Convert.ToInt32(e.soa_id), soa_action = e.soa_action, soa_is_active = Convert.ToBoolean(e.soa_is_active) }
                        ).Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GCSFD-", ex);
                throw ex;
            }
        }
        #endregion

        #region  UpdateRemoteSessionID

        /// <summary>
        /// This function is used for updating the remote session id
        /// </summary>
        /// <param name="RemoteSessionID"></param>
        /// <param name="SessionID"></param>
        /// <returns>Number of updated records</returns>
        public int UpdateRemoteSessionID(string RemoteSessionID, long SessionID)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // First throws when no service-log row has this id, and the error is logged
                    // and rethrown. Otherwise the tracked row is changed, and SaveChanges returns
                    // the number of written entries: 1 here, or 0 if the value was already the
                    // same.
                    sso_db.sso_service_log.First(g => g.ssl_log_id == SessionID).ssl_ServiceSessionIDRemote = RemoteSessionID;
                    return sso_db.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-GCSFD-", ex);
                throw ex;
            }
        }

        #endregion

        #region Activity Logging

        /// <summary>
        /// This function is used for inserting Activity Json for the sessionID
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns>Number of updated records</returns>
        public int InsertActivityJson(string sessionId, string arcosConfig, string activityJson, string session_ended,string imagecaptured)
        {
            try
            {
                using (var sso_db = new DBContext())
                {
                    // Upsert keyed by session id. An existing row gets new activity JSON, end flag
                    // and image count but keeps its original arcos_config, while a new row also
                    // stores the config. Non-numeric session, end-flag or count strings throw
                    // FormatException, which is rethrown, and the return value is the SaveChanges
                    // count.
                    var sessionJson = sso_db.session_activity_logs.FirstOrDefault(x => x.session_id == Convert.ToInt64(sessionId));
                    if (sessionJson != null)
                    {
                        sessionJson.activity_json = activityJson;
                        sessionJson.session_ended = Convert.ToInt64(session_ended);
                        sessionJson.image_captured_count = Convert.ToInt64(imagecaptured);
                        return sso_db.SaveChanges();
                    }
                    else
                    {
                        var loglevel = new session_activity_logs();
                        loglevel.session_id = Convert.ToInt64(sessionId);
                        loglevel.activity_json = activityJson;
                        loglevel.arcos_config = arcosConfig;
                        loglevel.session_ended = Convert.ToInt64(session_ended);
                        loglevel.image_captured_count = Convert.ToInt64(imagecaptured);
                        sso_db.Add(loglevel);
                        return sso_db.SaveChanges();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(903.ToString() + "-SDC-IAJ-", ex);
                throw ex;
            }
        }
        #endregion

    }

}
