/*
 * Stores data returned by an API, passed in APIInputEntity.Data, into local tables through the EF
 * DBContext. Each method opens its own context, checks Data for null, and then parses or cleans
 * the JSON. Several methods store the JSON encrypted with the shared EncryptDecrypt instance. Each
 * method returns a short status text on success and an empty string when Data is null or an
 * exception occurs, and exceptions are logged and not rethrown. Where a table needs an explicit
 * key, the next id is the current maximum plus one.
 */
using APP_Entity;
using APP_Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using APP_DAL.EFModels;
using Newtonsoft.Json;
using log4net;
using APP_Entity.CustomeModels;
using APIOutModels = APP_Entity;
using System.Net.Sockets;
using Microsoft.EntityFrameworkCore;
using OAPP_Entity.CustomeModels;

namespace APP_DAL
{
  public class SaveAPIOutputDAL
    {
        /// <summary>
        /// Created in the constructor and used by the methods that encrypt the text they store.
        /// </summary>
        APP_Common.EncryptDecrypt encryptDecrypt;
        private ILog Log = log4net.LogManager.GetLogger(typeof(SaveAPIOutputDAL));
        public SaveAPIOutputDAL()
        {
            encryptDecrypt = new APP_Common.EncryptDecrypt();
        }
      /// <summary>
      /// Replaces the whole domain table with the domains in Data, and an empty or null list leaves
      /// the existing rows untouched.
      /// </summary>
      public string SaveDomains(APP_Entity.APIInputEntity obj)
        {
            string retmsg = "";
            try
            {
                if(obj.Data != null)
                {
                    var resdata = JsonConvert.DeserializeObject<List<APP_Entity.CustomeModels.Domains>>(Convert.ToString(obj.Data));
                    if (resdata != null && resdata.Count > 0)
                    {
                        using (var db = new DBContext())
                        {

                            var dom = db.sso_arcos_domains;
                            // All existing domains are removed and committed before any new row is
                            // added.
                            db.sso_arcos_domains.RemoveRange(dom);
                            db.SaveChanges();

                            foreach (var item in resdata)
                            {
                                var dom1 = new APP_DAL.EFModels.sso_arcos_domains()
                                {
                                    DomainId = Convert.ToInt32(item.DomainId),
                                    DomainName = item.DomainName
                                };

                                db.sso_arcos_domains.Add(dom1);
                                // Each domain is committed on its own, so rows saved before a
                                // failing row stay in the table.
                                db.SaveChanges();
                            }
                        }
                        retmsg = "Domains added.";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputDAL  GetDomains Called..", ex);

            }
            return retmsg;
        } 
      /// <summary>
      /// Stores the config JSON encrypted for the user, then reads the service type ids from it and
      /// stores them encrypted as a comma-separated list.
      /// </summary>
      public string SaveConfigDetails(APP_Entity.APIInputEntity obj)
        {
            string retmsg = "";
            try
            {
                if(obj.Data != null)
                {
                    var data = Convert.ToString(obj.Data);
                    // Newlines are removed only from the stored copy, and the parse below still
                    // reads the raw Data.
                    data = data.Replace(Environment.NewLine, "");
                    using (var db = new DBContext())
                    {
                        var Confgs = new ConfigurationDetails()
                        {
                            UserId = obj.UserId,
                            ConfigDetails = encryptDecrypt.TextEncrypt(data),
                        };
                        db.ConfigurationDetails.Add(Confgs);
                        db.SaveChanges();
                            /****************User servic Tye ids ***************/
                            var serviceTypeList = JsonConvert.DeserializeObject<OAPP_Entity.CustomeModels.ConfigDetails>(Convert.ToString(obj.Data)).ServiceType;
                            if (serviceTypeList != null)
                            {
                                StringBuilder sb = new StringBuilder();
                                if (serviceTypeList.Count > 0)
                                {
                                    foreach (var item in serviceTypeList)
                                    {
                                        sb.Append(item.ServiceId);
                                        sb.Append(",");
                                    }
                                    var serviceIds = sb.ToString();
                                    // Drops the trailing comma, so ids 3 and 7 build "3,7," and
                                    // become "3,7".
                                    serviceIds = serviceIds.Substring(0, serviceIds.Length - 1);
                                    var serviceTypes = new UserServiceTypsIds()
                                    {
                                        UserId = obj.UserId,
                                        ServiceTypeIds = encryptDecrypt.TextEncrypt(serviceIds)
                                    };
                                    db.UserServiceTypsIds.Add(serviceTypes);
                                    db.SaveChanges();
                                }
                            }

                        retmsg = "Config Details added.";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputDAL  GetConfigDetails Called..", ex);

            }
            return retmsg;
        }
      /// <summary>
      /// Stores the assigned-service JSON for the user and, when the list has entries, a separate
      /// row with its offline ids and service ids each joined by commas.
      /// </summary>
      public string SaveAssignedServiceList(APP_Entity.APIInputEntity obj)
        {
            string retmsg = "";
            try
            {
                List<RequestAssignedServiceList> reqServices = new List<RequestAssignedServiceList>();
                if (obj.Data != null)
                {
                   var data = Convert.ToString(obj.Data);
                   // Only the full newline sequence of the running platform is removed, and both
                   // the parse and the stored copy use this cleaned text.
                   data = data.Replace(Environment.NewLine, "");
                    reqServices = JsonConvert.DeserializeObject<List<RequestAssignedServiceList>>(Convert.ToString(data)).ToList();
                    using (var db = new DBContext())
                    {
                        if (reqServices != null && reqServices.Count>0)
                        {
                            // For services with offline ids 11 and 12 and service ids 5 and 6,
                            // osIds is "11,12" and serIds is "5,6".
                            var osIds = string.Join(",",reqServices.Select(x => x.OfflineServiceId).ToList());
                            var serIds = string.Join(",", reqServices.Select(x => x.ServiceId).ToList());
                            var offservices = new OfflineServiceIds()
                            {
                                UserId = obj.UserId,
                                ServiceId = encryptDecrypt.TextEncrypt(osIds),
                                TimeBasedId = encryptDecrypt.TextEncrypt(serIds),
                            };
                            db.OfflineServiceIds.Add(offservices);
                            db.SaveChanges();
                        }
                        // This row is saved even when the parsed list is empty.
                        var userservices = new UserServices()
                        {
                            UserId = obj.UserId,
                            ServiceDetails = encryptDecrypt.TextEncrypt(data),
                        };
                        db.UserServices.Add(userservices);
                        db.SaveChanges();
                        retmsg = "user services added";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputDAL  SaveAssignedServiceList Called..", ex);

            }
            return retmsg;
        }
      /// <summary>
      /// Stores the child-process JSON unencrypted in ServiceChildApplication under a key it
      /// computes itself, with the service id and user id as strings.
      /// </summary>
      public string SaveChildProcesses(APP_Entity.APIInputEntity obj)
        {
            string retmsg = "";
            try
            {
                if(obj.Data != null)
                {
                    using (var db = new DBContext())
                    {
                        var str = Convert.ToString(obj.Data);
                        str = str.Replace(Environment.NewLine, "");
                        var data = JsonConvert.DeserializeObject<APP_Common.MasterChildServiceData>(Convert.ToString(str));
                        var childData = new ServiceChildApplication();
                        // FirstOrDefault on a long gives 0 for an empty table, which makes the
                        // first key 1. Otherwise the key is the maximum plus one, so with ids 4
                        // and 9 the new key is 10.
                        long pkId = db.ServiceChildApplication.AsNoTracking().Select(x => x.s_id).FirstOrDefault();
                        pkId = pkId > 0 ? db.ServiceChildApplication.AsNoTracking().Select(x => x.s_id).Max() + 1 : 1;
                        childData.s_id = pkId;
                        // Data keeps the cleaned text as it is, and the parsed object above is not
                        // stored.
                        childData.Data = str;
                        childData.ServiceId = Convert.ToString(obj.ServiceId);
                        childData.UserId = Convert.ToString(obj.UserId);
                        db.ServiceChildApplication.Add(childData);
                        db.SaveChanges();
                    }
                    retmsg = "Service Details added";
                }
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputDAL  SaveGetServiceDetails Called..", ex);

            }
            return retmsg;
        }
      /// <summary>
      /// Saves any child services found in the JSON plus one encrypted ServiceDetails row, and the
      /// single SaveChanges at the end commits all of them together.
      /// </summary>
      public string SaveGetServiceDetails(APP_Entity.APIInputEntity obj)
        {
            string retmsg = "";
            try
            {
                if(obj.Data != null)
                {
                    using (var db = new DBContext())
                    {
                        var data = Convert.ToString(obj.Data);
                        data = data.Replace(Environment.NewLine, "");
                        var details = new ServiceDetails();
                        var child_services = JsonConvert.DeserializeObject<APP_Common.MasterChildServiceData>(Convert.ToString(data));
                        // With no parsed object or no ChildServices list, only the ServiceDetails
                        // row is saved.
                        if (child_services != null && child_services.ChildServices != null)
                        {
                            long pkId = db.sso_child_services.AsNoTracking().Select(x => x.ss_id).FirstOrDefault();
                            pkId = pkId > 0 ? db.sso_child_services.AsNoTracking().Select(x => x.ss_id).Max() + 1 : 1;
                            int ind = 0;
                            foreach (var item in child_services.ChildServices)
                            {
                                var newobj = new sso_child_services();
                                // Child keys run on from the computed start, so with a maximum of
                                // 20 and three children they get 21, 22 and 23.
                                newobj.ss_id = pkId + ind;
                                newobj.ss_service_id = item.ss_service_id;
                                newobj.ss_service_type_id = item.ss_service_type_id;
                                newobj.ss_child_service_type_id = item.ss_child_service_type_id;
                                newobj.ss_freefield1 = item.ss_freefield1;
                                newobj.ss_freefield2 = item.ss_freefield2;
                                newobj.ss_freefield3 = item.ss_freefield3;
                                newobj.ss_freefield4 = item.ss_freefield4;
                                newobj.ss_is_Active = item.ss_is_Active;
                                db.sso_child_services.Add(newobj);
                                ind++;

                            }
                        }
                        // ServiceDetails gets its own key the same way, from its own table.
                        long detId = db.ServiceDetails.AsNoTracking().Select(x => x.Id).FirstOrDefault();
                        detId = detId > 0 ? db.ServiceDetails.AsNoTracking().Select(x => x.Id).Max() + 1 : 1;
                        details.Id = detId;                        
                        // If either conversion throws, nothing from this call is saved, because
                        // SaveChanges has not run yet.
                        details.UserId = Convert.ToInt64(obj.UserId);                       
                        details.ServiceId = Convert.ToInt64(obj.ServiceId);
                        details.ServiceDetails1 = encryptDecrypt.TextEncrypt(data);
                        db.ServiceDetails.Add(details);
                        db.SaveChanges();
                    }
                    retmsg = "Service Details added";
                }
            }
            catch (Exception ex)
            {
                Log.Error("SaveAPIOutputDAL  SaveGetServiceDetails Called..", ex);

            }
            return retmsg;
        }
    }

    /// <summary>
    /// Binds one entry of the assigned-service JSON. Json.NET fills these public fields by name,
    /// and only OfflineServiceId and ServiceId are read in this file.
    /// </summary>
    public class RequestAssignedServiceList
    {
        public string OfflineServiceId;
        public string ServiceId;
        public string ActualServiceId;
        public string IpAddress;
        public string HostName;
        public string ServiceDomain;
        public string ServiceType;
        public string ServiceTypeId;
        public string ServiceDisplayName;
        public string ServiceUsername;
        public string Instance;
        public string Field1;
        public string Field2;
        public string Field3;
        public string Field4;
        public long LOBId;
        public string LOBName;
        public string ServiceRename;
        public string IconString;
        public string Color;
        public string Description;
        public int AccessType;
        public string ReconcileStatus;
    }
}
