/*
 * Serves the data side of a multi-tab client's handshake: each public method opens its own
 * short-lived DBContext and reads configuration, user, domain and service tables. Stored values
 * are decrypted with one shared EncryptDecrypt instance, and results go back either as JSON
 * strings or as entity objects. CheckOfflineAvailability is the one method here that writes: it
 * inserts an sso_user_log row for an offline session and returns that row's id as the session id.
 * Errors are caught and logged through log4net, so callers get a default or partly filled result
 * instead of an exception. The one exception is returnMinutesForAccessType3, which throws when the
 * current date or time falls outside its window. The last four methods never touch the database
 * and keep no state; they do arithmetic and string work on access-window times.
 */
using APP_Common;
using APP_Entity;
using APP_Entity.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.Json;
using APP_DAL.EFModels;
using APP_Common.Helpers;
using log4net;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace APP_DAL
{
    /// <summary>
    /// A database context is never kept between calls: every method creates and disposes its own,
    /// so the only state an instance carries is the logger and the EncryptDecrypt object.
    /// </summary>
    public class MultiTabDataDAL
    {

        // Create an Object of Log4Net
        ILog Log = LogManager.GetLogger(typeof(MultiTabDataDAL));

        // Create an Object of Encrypt and Decrypt Class
        EncryptDecrypt encryptDecrypt;

        // Create a Constructor
        public MultiTabDataDAL()
        {
            // Every method that decrypts a column, or compares against encrypted user and domain
            // names, goes through this one instance, so it must exist before any of them runs.
            encryptDecrypt = new EncryptDecrypt();
        }

        /// <summary>
        /// Offline Availability
        /// This Method is used to Check Offline is available
        /// </summary>
        /// <returns> string </returns>
        public string CheckOfflineAvailability(APP_Entity.User.User obj)
        {

            // Starts as an empty User and is serialized as-is when the offline flag parses as
            // false, because no branch below fills it on that path.
            APP_Entity.User.User userDetails = new APP_Entity.User.User();

            try
            {
                using (DBContext db = new DBContext())
                {

                    // Check Offline Availability
                    string IsOffline = (from x in db.sso_arcos_config.AsNoTracking() where x.aps_id == 346 select x.aps_defaultvalue).FirstOrDefault();

                    // Get Home Location
                    string TmpParentFolder = (from x in db.sso_arcos_config.AsNoTracking() where x.aps_id == 56 select x.aps_defaultvalue).FirstOrDefault();

                    // If Offline is Null or Empty, Return
                    if (!string.IsNullOrEmpty(IsOffline))
                    {
                        // Check Offline is Available or Not, If Availablbe go to user Authentication
                        if (Convert.ToBoolean(Convert.ToInt16(IsOffline)))
                        {
                            // These start empty so the ToUpperInvariant calls below have a string
                            // to work on when obj is null.
                            string userName = "", domainName = "";
                            // Get User Name & Domain Name
                            if (obj != null)
                            {
                                userName = obj.UserName;
                                domainName = obj.DomainName;
                            }

                            // The names are logged as received, before they are upper-cased and
                            // encrypted.
                            Log.Info("------------------------------");
                            Log.Info("User Name: " + userName);
                            Log.Info("------------------------------");

                            Log.Info("------------------------------");
                            Log.Info("Domain Name: " + domainName);
                            Log.Info("------------------------------");

                            // Encrypt the User Name & Domain Name
                            userName = encryptDecrypt.TextEncrypt(userName.ToUpperInvariant());
                            // Stored names are compared in encrypted form, so both values are
                            // upper-cased first; the query can only match if TextEncrypt turns
                            // equal input into equal output each time.
                            domainName = encryptDecrypt.TextEncrypt(domainName.ToUpperInvariant());
                            
                            // Get User Detals
                            var user = (from u in db.sso_users.AsNoTracking()
                                join d in db.sso_user_details on u.ssu_id equals d.sud_user_id
                                where u.ssu_username == userName && u.ssu_domain == domainName
                                select new APP_Entity.User.User()
                            {
                                // UserName in this projection is the encrypted name, and that
                                // encrypted value is what later goes into sul_UserName.
                                UserId = Convert.ToString(u.ssu_id),
                                UserName = userName,
                                UserType = Convert.ToInt32(u.ssu_user_type),
                                UserDisplayName = u.ssu_displayname,
                                PasswordChangeLevel = Convert.ToInt32(d.sud_pwd_chg_level)
                            }).FirstOrDefault();

                            // Check the User is Avlailable or Not
                            if (user != null)
                            {
                                // If User is Available
                                // Then Check Password Level 0, go to Session Management
                                if (user.PasswordChangeLevel == 0)
                                {
                                    // Get IP Address + Mac Address
                                    string iPAddress = obj.IPAddress + "["+ obj.IPMACAddress.Replace(" ","").Trim() + "][" + obj.ProcessorID.Replace(" ", "").Trim() + "][" + obj.BIOSSerialID.Replace(" ", "").Trim() + "]";
                                    // The finished string has the shape
                                    // IP[MAC][processor][BIOS][app type name followed by version],
                                    // with every space removed inside the first three brackets; a
                                    // MAC value of "AA BB CC" becomes [AABBCC]. The version comes
                                    // from the assembly that holds this class.
                                    iPAddress = iPAddress + "[" + ARCOSAppTypeName.GetTypName(ARCOSAppType.ARCOSMultiTab) + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "]";

                                    // Determine User Type
                                    UserType userType = (user.UserType == Convert.ToInt32(UserType.Admin)) ? UserType.Admin : UserType.User;

                                    // Build User Log Entity
                                    sso_user_log usrLog = new sso_user_log();
                                    usrLog.sul_user_id = Convert.ToInt32(user.UserId);
                                    usrLog.sul_ipaddress = iPAddress;
                                    // sul_active_from and sul_active_till get the same local
                                    // timestamp text in yyyy-MM-dd HH:mm:ss form, so a new offline
                                    // session is logged with zero length.
                                    usrLog.sul_active_from = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    usrLog.sul_active_till = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    usrLog.sul_timestamped_on = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    usrLog.sul_UserName = user.UserName;
                                    usrLog.sul_User_Display_Name = user.UserDisplayName;
                                    // The text comes from the two-way choice above, so any numeric
                                    // type other than Admin's code is stored as "User", while
                                    // sul_User_Type_ID keeps the raw number.
                                    usrLog.sul_User_Type = userType.ToString();
                                    usrLog.sul_User_Type_ID = user.UserType;
                                    usrLog.sul_connectiontype = "Offline";
                                    // Insert User Log Details
                                    var dt = usrLog;
                                    // The key is assigned here, not by the database. If the first
                                    // sul_id read is above zero, the next id is the current
                                    // maximum plus one; otherwise it is 1. For example, existing
                                    // ids 1, 2 and 7 give 8, and an empty table gives 0 from
                                    // FirstOrDefault and so 1.
                                    var id = (from x in db.sso_user_log.AsNoTracking() select x.sul_id).FirstOrDefault();
                                    dt.sul_id = id > 0 ? (from x in db.sso_user_log.AsNoTracking() select x.sul_id).Max() + 1 : 1;
                                    db.sso_user_log.Add(dt);
                                    // SaveChanges writes the row at once, so dt.sul_id holds the
                                    // id that was actually stored when it is read back as the
                                    // session id below.
                                    db.SaveChanges();

                                    // Build Object for Sending Response to Handshaking
                                    userDetails.TmpParentFolder = TmpParentFolder;
                                    // The log row's id is also the session id that the client
                                    // receives.
                                    userDetails.UserSessionId = Convert.ToString(dt.sul_id);
                                    userDetails.UserId = user.UserId;
                                    // The display name is stored encrypted and returned in clear;
                                    // UserName is left unset in this reply.
                                    userDetails.UserDisplayName = encryptDecrypt.TextDecrypt(user.UserDisplayName);
                                    userDetails.UserType = user.UserType;
                                }
                                else
                                {
                                    userDetails = new APP_Entity.User.User();
                                    // When the stored level is not zero, the reply carries only
                                    // that level, and no session row is written.
                                    userDetails.PasswordChangeLevel = user.PasswordChangeLevel;

                                    return System.Text.Json.JsonSerializer.Serialize(userDetails);
                                }
                            }
                            else
                            {
                                userDetails = new APP_Entity.User.User();
                                // -100 is returned when no user row matches the encrypted name and
                                // domain pair.
                                userDetails.PasswordChangeLevel = -100;

                                return System.Text.Json.JsonSerializer.Serialize(userDetails);
                            }
                        }
                    }
                    else
                    {
                        userDetails = new APP_Entity.User.User();
                        // -1000 is returned when config row 346 is missing or empty. This is
                        // separate from -100 for an unknown user, and from a flag that is set but
                        // false, which returns an all-default User.
                        userDetails.PasswordChangeLevel = -1000;

                        return System.Text.Json.JsonSerializer.Serialize(userDetails);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  CheckOfflineAvailability Called..", ex);
                // Any exception above ends here, and the caller then gets an empty string rather
                // than JSON. That includes a config value that Convert.ToInt16 cannot parse.
                return "";
            }

            // Reached in two cases: after a session was logged, or when the offline flag is set to
            // a false value.
            return
                System.Text.Json.JsonSerializer.Serialize(userDetails);
        }

        /// <summary>
        /// Get Domains
        /// Get Domains Details and Pass to Handshaking
        /// </summary>
        /// <returns> string </returns>
        public string GetDomains()
        {
            // Stays empty if the query fails, so the caller then receives the JSON text [] instead
            // of an error.
            List<Domains> listDomains = new List<Domains>();

            try
            {
                using (DBContext db = new DBContext())
                {
                    // Add Domains to Handsking
                    foreach (var dt in db.sso_arcos_domains.AsNoTracking().AsQueryable().ToList())
                    {
                        // DomainId is turned into a string for the client's JSON, and DomainName
                        // is copied as stored.
                        Domains domains = new Domains()
                        {
                            DomainId = Convert.ToString(dt.DomainId),
                            DomainName = dt.DomainName
                        };
                        listDomains.Add(domains);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  GetDomains Called..", ex);
            }

            return
                System.Text.Json.JsonSerializer.Serialize(listDomains);
        }

        /// <summary>
        /// Get Users And Service Type Id
        /// Get All UserIds & Service Ids and Pass back to Handshaking
        /// </summary>
        /// <returns></returns>
        public GetUsersAndServiceTypeId GetUsersAndServiceTypeId()
        {
            // The two lists are filled in step, so index i of ServiceTypeIds belongs to index i of
            // UserIds. A user with no UserServiceTypsIds row still gets an entry, holding whatever
            // TextDecrypt returns for a null input.
            GetUsersAndServiceTypeId userAndServiceDetails = new GetUsersAndServiceTypeId();

            List<long> lstUsers = new List<long>();
            List<string> lstServiceIds = new List<string>();
            try
            {
                using (DBContext db = new DBContext())
                {
                    // Add UserId and ServiceTypeId to Handsking
                    foreach (var user in db.sso_users.AsNoTracking().Select(x => x.ssu_id).AsQueryable().ToList())
                    {
                        lstUsers.Add(user);
                        // This issues one extra query per user, and FirstOrDefault means only one
                        // row counts if a user has several.
                        lstServiceIds.Add(encryptDecrypt.TextDecrypt((from x in db.UserServiceTypsIds.AsNoTracking() where x.UserId == user select x.ServiceTypeIds).FirstOrDefault()));
                    }
                }

                // Both properties are set only after every user has been read, so a failure part
                // way leaves them unassigned.
                userAndServiceDetails.UserIds = lstUsers;
                userAndServiceDetails.ServiceTypeIds = lstServiceIds;
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  GetDomains Called..", ex);
            }

            return
                userAndServiceDetails;
        }
        
        /// <summary>
        /// Get Configurtion Details
        /// Get the User Configuration Details and Pass Back to handShaking
        /// </summary>
        /// <returns> string </returns>
        public string GetConfigDetails(APIInputEntity obj)
        {
            // Returned as an empty string in three cases: obj is null, UserId is not positive, or
            // the lookup throws.
            string configDetails = "";
            try
            {
                if (obj != null)
                {
                    if (obj.UserId > 0)
                    {
                        using (DBContext db = new DBContext())
                        {
                            // Get Configuration Details
                            configDetails = (from x in db.ConfigurationDetails.AsNoTracking()
                                where x.UserId == obj.UserId
                                select x.ConfigDetails).FirstOrDefault();
                            // The column holds encrypted text and is decrypted before it leaves
                            // this class; decryption runs even when no row matched.
                            configDetails = encryptDecrypt.TextDecrypt(configDetails);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  GetConfigDetails Called..", ex);
            }

            return
                configDetails;
        }

        /// <summary>
        /// Get Master Child Service Data
        /// Get the Master Child Services Data
        /// </summary>
        /// <returns> string </returns>
        public string GetMasterChildServiceData(APIInputEntity obj)
        {
            string masterDetail = "";
            try
            {
                if (obj != null)
                {
                    if (obj.UserId > 0)
                    {
                        using (DBContext db = new DBContext())
                        {
                            // Get MasterChild Data
                            string UserId = Convert.ToString(obj.UserId);
                            // The table's UserId and ServiceId columns are compared as strings, so
                            // both inputs are converted first; for example, UserId 42 becomes
                            // "42".
                            string ServiceId = Convert.ToString(obj.ServiceId);
                            ServiceChildApplication childApplication = db.ServiceChildApplication.AsNoTracking().Where(d =>
                                d.UserId.Equals(UserId) &&
                                d.ServiceId.Equals(ServiceId)).FirstOrDefault();
                            if (childApplication != null)
                            {
                                // Data is returned as stored, without the decryption that the
                                // neighbouring methods apply.
                                masterDetail = childApplication.Data;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  GetMasterChildServiceData Called..", ex);
            }

            return
                masterDetail;
        }

        /// <summary>
        /// Get Assigned Service List
        /// Get the All Assigned Service List
        /// </summary>
        /// <returns> string </returns>
        public string GetAssignedServiceList(APIInputEntity obj)
        {
            // Holds the user's assigned services as decrypted JSON. Each entry in it is kept or
            // dropped according to its AccessType, and the entries kept are serialized with
            // Newtonsoft.
            string serviceDetails = "";
            // An entry is added only if it passes its time checks and its ServiceDisplayName is
            // not already present, so entries sharing a display name collapse to the first one
            // kept.
            List<RequestAssignedServiceList> list = new List<RequestAssignedServiceList>();
            try
            {
                if (obj != null)
                {
                    if (obj.UserId > 0)
                    {
                        using (DBContext db = new DBContext())
                        {
                            serviceDetails = (from x in db.UserServices.AsNoTracking()
                                where x.UserId == obj.UserId
                                select x.ServiceDetails).FirstOrDefault();
                            serviceDetails = encryptDecrypt.TextDecrypt(serviceDetails);
                            foreach (var item in JsonConvert
                                .DeserializeObject<List<RequestAssignedServiceList>>(
                                    Convert.ToString(serviceDetails)).ToList())
                            {
                                // For AccessType 3 and 2 this id is looked up as ust_id in the
                                // time-based table. For any other type it is used directly as
                                // ss_service_id.
                                long serviceId = Convert.ToInt64(item.ServiceId);
                                // AccessType 3 needs three things: the service's ss_valid_until is
                                // still ahead, now lies between the allowed from and to
                                // date-times, and the current clock time lies strictly between
                                // their times of day.
                                if (item.AccessType == 3)
                                {
                                    var serviceDt = db.ssR_Users_Services_timebased.AsNoTracking()
                                        .FirstOrDefault(x => x.ust_id == serviceId);
                                    var servcifLifeDt = db.sso_services.AsNoTracking()
                                        .FirstOrDefault(x => x.ss_service_id == serviceDt.ust_service_id);
                                    DateTime dtFromTime = Convert.ToDateTime(serviceDt.ust_access_allowed_fromtime);
                                    DateTime dtToTime = Convert.ToDateTime(serviceDt.ust_access_allowed_totime);
                                    DateTime datetime = DateTime.Now;
                                    string[] realTimeArr =
                                        datetime.ToString("HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture)
                                            .ToString()
                                            .Split(':');
                                    string[] fromTimeArr =
                                        dtFromTime.ToString("HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture)
                                            .ToString().Split(':');
                                    string[] toTimeArr =
                                        dtToTime.ToString("HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture)
                                            .ToString().Split(':');
                                    // The HH:mm:ss string round trip reduces each value to its
                                    // time of day in whole seconds; for example, 09:30:15 gives
                                    // 34215 total seconds.
                                    TimeSpan tsFromTime = new TimeSpan(Convert.ToInt32(fromTimeArr[0]),
                                        Convert.ToInt32(fromTimeArr[1]), Convert.ToInt32(fromTimeArr[2]));
                                    TimeSpan tsToTime = new TimeSpan(Convert.ToInt32(toTimeArr[0]),
                                        Convert.ToInt32(toTimeArr[1]), Convert.ToInt32(toTimeArr[2]));
                                    TimeSpan tsRealTime = new TimeSpan(Convert.ToInt32(realTimeArr[0]),
                                        Convert.ToInt32(realTimeArr[1]), Convert.ToInt32(realTimeArr[2]));
                                    // Example: with an allowed daily window of 08:00:00 to
                                    // 18:00:00, a call at 12:00:00 passes the time test, but one
                                    // at exactly 08:00:00 does not, because the comparisons are
                                    // strict.
                                    if (Convert.ToDateTime(servcifLifeDt.ss_valid_until) > DateTime.Now &&
                                        dtFromTime <= DateTime.Now && dtToTime >= DateTime.Now &&
                                        tsRealTime.TotalSeconds > tsFromTime.TotalSeconds &&
                                        tsRealTime.TotalSeconds < tsToTime.TotalSeconds &&
                                        !list.Any(x => x.ServiceDisplayName == item.ServiceDisplayName))
                                    {
                                        list.Add(item);
                                    }
                                }
                                else if (item.AccessType == 2)
                                {
                                    var serviceDt = db.ssR_Users_Services_timebased.AsNoTracking()
                                        .FirstOrDefault(x => x.ust_id == serviceId);
                                    var servcifLifeDt = db.sso_services.AsNoTracking()
                                        .FirstOrDefault(x => x.ss_service_id == serviceDt.ust_service_id);
                                    DateTime dtFromTime = Convert.ToDateTime(serviceDt.ust_access_fromtime);
                                    DateTime dtToTime = Convert.ToDateTime(serviceDt.ust_access_totime);

                                    if (Convert.ToDateTime(servcifLifeDt.ss_valid_until) > DateTime.Now &&
                                        dtFromTime <= DateTime.Now && dtToTime >= DateTime.Now &&
                                        !list.Any(x => x.ServiceDisplayName == item.ServiceDisplayName))
                                    {
                                        list.Add(item);
                                    }
                                }
                                else if (Convert.ToDateTime(db.sso_services.AsNoTracking()
                                                .FirstOrDefault(x => x.ss_service_id == serviceId).ss_valid_until) >
                                            DateTime.Now &&
                                        !list.Any(x => x.ServiceDisplayName == item.ServiceDisplayName))
                                {
                                    list.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part way keeps the entries already added, so the returned JSON can
                // hold a partial list.
                Log.Error("MultiTabDataDAL  GetAssignedServiceList Called..", ex);
            }

            return
                JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// Get Offline Users And Services Ids
        /// Get the All Offline Users and Service Ids
        /// </summary>
        /// <returns> OfflineUsersAndServicesIds </returns>
        public OfflineUsersAndServicesIds GetOfflineUsersAndServicesIds()
        {
            // Both id lists come from the OfflineServiceIds table: user ids are made distinct by
            // the query, while service ids are unpacked and made distinct in memory.
            OfflineUsersAndServicesIds offlineUsersAndServicesIds = new OfflineUsersAndServicesIds();
            List<long> lstUsers = new List<long>();
            List<long> lstServices = new List<long>();
            try
            {
                using (DBContext db = new DBContext())
                {
                    //  Get All Users
                    lstUsers = db.OfflineServiceIds.AsNoTracking().Select(x => x.UserId).Distinct().ToList();
                    // Each ServiceId cell holds an encrypted comma-separated list; a cell that
                    // decrypts to "5,9,5" adds 5 and 9, once each.
                    foreach (string serviceIds in db.OfflineServiceIds.AsNoTracking().Select(x => x.ServiceId).ToList())
                    {
                        foreach (string Id in encryptDecrypt.TextDecrypt(serviceIds).Split(","))
                        {
                            long serviceId = Convert.ToInt64(Id);
                            // The Contains check keeps the ids unique across all users, in the
                            // order they are first seen, at the cost of scanning the list on each
                            // id.
                            if (!lstServices.Contains(serviceId))
                            {
                                lstServices.Add(serviceId);
                            }
                        }
                    }
                }

                // Both properties are set only after every row is processed, so a failure such as
                // a non-numeric id in Convert.ToInt64 leaves both unassigned.
                offlineUsersAndServicesIds.UserIds = lstUsers;
                offlineUsersAndServicesIds.ServiceIds = lstServices;
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  GetOfflineUsersAndServicesIds Called..", ex);
            }

            return
                offlineUsersAndServicesIds;
        }

        /// <summary>
        /// GetOfflineUsersServicesIds
        /// Get the Offline Users Services Id
        /// </summary>
        /// <returns> GetOfflineUsersServicesIds </returns>
        public GetOfflineUsersServicesIds GetOfflineUsersServicesIds(APIInputEntity obj)
        {
            // obj.Data picks the mode. "GetUsers" fills only UserIds; "GetServices" fills only
            // RequestAssignedServiceList for obj.UserId. Any other value returns the object
            // untouched.
            GetOfflineUsersServicesIds userAndService = new GetOfflineUsersServicesIds();
            try
            {
                if (obj != null)
                {
                    if (!string.IsNullOrEmpty(obj.Data))
                    {
                        // string.Equals here is an exact, case-sensitive match, so "getusers"
                        // selects no mode.
                        if (obj.Data.Equals("GetUsers"))
                        {
                            //  Get All Users
                            using (DBContext db = new DBContext())
                            {
                                userAndService.UserIds = db.OfflineServiceIds.AsNoTracking().Select(x => x.UserId).Distinct().ToList();
                            }
                        }
                        else if (!string.IsNullOrEmpty(obj.Data) && obj.Data.Equals("GetServices"))
                        {
                            using (DBContext db = new DBContext())
                            {
                                string getData = (from x in db.UserServices.AsNoTracking() where x.UserId == obj.UserId select x.ServiceDetails).FirstOrDefault();
                                getData = encryptDecrypt.TextDecrypt(getData);
                                // Unlike GetAssignedServiceList, this returns the decrypted list
                                // as stored, with no validity, time-window or duplicate filtering.
                                userAndService.RequestAssignedServiceList = JsonConvert.DeserializeObject<List<RequestAssignedServiceList>>(Convert.ToString(getData)).ToList();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  GetOfflineUsersServicesIds Called..", ex);
            }

            return
                userAndService;
        }

        /// <summary>
        /// CheckApiUser
        /// </summary>
        /// <returns> bool </returns>
        public bool CheckApiUser(string userName,string password)
        {
            // True only when a row matches both values exactly and has Active equal to 1. A lookup
            // that throws is logged and reads as false.
            bool chk = false;
            try
            {
                using (DBContext db = new DBContext())
                {
                    //  Check API USER
                    if (db.sso_ApiUsers.AsNoTracking().FirstOrDefault(x =>
                            x.Username == userName && x.Password == password && x.Active == 1) != null)
                    {
                        chk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("MultiTabDataDAL  CheckApiUser Called..", ex);
            }

            return
                chk;
        }

        /// <summary>
        /// Check Difference
        /// Check Difference minuts For AccessType2
        /// used for calculating time & deciding which is minimum
        /// </summary>
        /// <returns></returns>
        public double checkdifference(double minutesreqforsession, double differenceInMinutes)
        {
            // will return minimum among these to
            return (Math.Min(minutesreqforsession, differenceInMinutes));

        }

        /// <summary>
        /// Difference
        /// Give the Difference minuts For AccessType2
        /// used for calculating time & deciding which is minimum
        /// </summary>
        /// <returns></returns>
        public double differ(string end_date)
        {
            // DateTime.Parse uses the current culture, so end_date must be in a form that culture
            // reads.
            DateTime end_date1 = DateTime.Parse(end_date);
            DateTime temp = DateTime.Now;
            // The result is negative once the end has passed; an end 90 minutes ahead gives about
            // 90.
            return (end_date1 - temp).TotalMinutes;
        }

        /// <summary>
        /// Access Type 3
        /// Give the Right time & date For AccessType3
        /// used for calculating time & date.
        /// returning minu for difference
        /// </summary>
        /// <returns></returns>
        public double returnMinutesForAccessType3(DateTime dt, DateTime dt2)
        {
            // Dates and times of day are checked separately. Today must fall within dt's and dt2's
            // dates, inclusive, and the current time of day within their times of day, also
            // inclusive. The result is the minutes left until dt2's time of day today.
            double difference=0;
            DateTime dbfromdate = dt.Date;
            DateTime dbtodate = dt2.Date;
            TimeSpan dbfromtime = dt.TimeOfDay;
            TimeSpan dbtotime = dt2.TimeOfDay;
            DateTime now = DateTime.Now;
            DateTime dtToday = now.Date;
            TimeSpan tmTimeOfToday = now.TimeOfDay;
            if (dbfromdate <= dtToday && dtToday <= dbtodate)  //between allowed date
            {
                if (dbfromtime <= tmTimeOfToday && tmTimeOfToday <= dbtotime) //allowed time
                {
                    // Example: with an allowed time window of 09:00 to 17:30 and a current time of
                    // 16:45, this gives 45 minutes.
                    difference = (dbtotime - tmTimeOfToday).TotalMinutes;
                }
                else
                {
                    // Each violation throws a plain Exception with its own message, and this
                    // method does not catch it, so callers must handle it.
                    throw new Exception("Time Condition Violated");
                }
            }
            else
            {
                throw new Exception("Date Condition Violated");
            }
            return difference;
        }

        /// <summary>
        /// Date and TIme Split 
        /// Get time and date Convert in string
        /// used for calculating time & date.
        /// returning $ seperated string
        /// </summary>
        /// <returns></returns>
        public string DateTime_to_TimeDate(string date12, string date22,string date32,string date42)
        {
            // Only the text before the first 'T' is taken from date12 and date22.
            string date1 = date12.Split('T')[0];
            string date2 = date22.Split('T')[0];
            string[] date3_split = date32.Split('T');
            // The second and third 'T'-separated pieces are joined with a space. date32 and date42
            // therefore need at least two 'T' characters, or indexing [2] throws
            // IndexOutOfRangeException.
            string date3 = date3_split[1] + " " + date3_split[2];
            var date4_split = date42.Split('T');
            string date4 = date4_split[1] + " " + date4_split[2];
            string from = date1 + " " + date3;
            string to = date2 + " " + date4;
            // For inputs "D1T…", "D2T…", "xTATB" and "yTCTD", the result is "D1 A B$D2 C D".
            return from + "$" + to;
        }
    }
}
