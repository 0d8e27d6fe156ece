/*
 * Passes service, session, command and settings queries to one ServiceDetailsDAL instance made in
 * the constructor, adding only logging and an error policy that differs by method. No method
 * changes its inputs or results. Four methods (AuthenticateUser, GetServiceDetails,
 * GetSSOServiceOpenCon and GetServiceParameters) log any exception and return null, so callers
 * must check for null. The AWS role methods rethrow without logging, and every other method logs
 * and rethrows. Besides the DAL and the logger the class holds no state, so calls can come in any
 * order.
 */
using System;
using System.Collections.Generic;

//ARCOS created files
using APP_DAL;
using APP_Entity;
using APP_Entity.CustomeModels;
using APP_Entity.User;
using log4net;
using System.Web;
using APP_Common;

namespace APP_BLL
{
    public class ServiceDetailsBLL
    {
        
        /// <summary>
        /// Set once in the constructor and used by every method, so a method called on an instance
        /// always has a DAL to use.
        /// </summary>
        ServiceDetailsDAL serviceDetailsDAL;

        /// <summary>
        /// The logger is keyed to this class's type and written to only in catch blocks.
        /// </summary>
        ILog Log = LogManager.GetLogger(typeof(ServiceDetailsBLL));

        public ServiceDetailsBLL()
        {
            serviceDetailsDAL = new ServiceDetailsDAL();
        }

        /// <summary>
        /// Returns the DAL's string unchanged. If the DAL throws, the error is logged and null is
        /// returned instead, so a null result may mean a failure and not an answer from the DAL.
        /// </summary>
        public string AuthenticateUser(User obj)
        {
            try
            {
                return serviceDetailsDAL.AuthenticateUser(obj);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  AuthenticateUser Called..", ax);
                return null;
            }
        }

        /// <summary>
        /// The APIInputEntity is forwarded as given. Failures come back as null, as in
        /// AuthenticateUser.
        /// </summary>
        public string GetServiceDetails(APIInputEntity obj)
        {
            try
            {
                return serviceDetailsDAL.GetServiceDetails(obj);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  GetServiceDetails Called..", ax);
                return null;
            }
        }

        /// <summary>
        /// Returns null on any failure, so callers cannot tell a failed query from a null DAL
        /// result. The two ids are forwarded in the same order, service id first.
        /// </summary>
        public List<SSOServiceOpenConnect> GetSSOServiceOpenCon(long serviceid, long userid)
        {
            try
            {
                return serviceDetailsDAL.GetSSOServiceOpenCon(serviceid, userid);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  GetSSOServiceOpenCon Called..", ax);
                return null;
            }
        }

        /// <summary>
        /// Unlike the lookups around it, this method logs and then rethrows, so a failure here
        /// reaches the caller as an exception and not as null.
        /// </summary>
        public List<ServicesParamConfig> GetServicesParamConfig(long serviceid, long spmid)
        {
            try
            {
                return serviceDetailsDAL.GetServicesParamConfig(serviceid, spmid);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  GetServicesParamConfig Called..", ax);
                throw ax;
            }
        }

        /// <summary>
        /// Failures are logged and turned into a null list.
        /// </summary>
        public List<SsoServicesParam> GetServiceParameters(long serviceid)
        {
            try
            {
                return serviceDetailsDAL.GetServiceParameters(serviceid);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  GetServiceParameters Called..", ax);
                return null;
            }
        }
        /// <summary>
        /// Calls the DAL method with the DAL suffix and passes the session id unchanged. Errors are
        /// logged and the caught exception object is thrown again.
        /// </summary>
        public ServiceDetailsBySessionId GetServiceDetailsBySessionIdBl(long sessionId)
        {
            try
            {
                return serviceDetailsDAL.GetServiceDetailsBySessionIdDAL(sessionId);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  GetServiceDetailsBySessionIdBl Called..", ax);
                throw ax;
            }
        }

        /// <summary>
        /// The method returns a DateTime, which is a value type and cannot carry null, so a failure
        /// can only be signalled by the rethrown exception after it is logged.
        /// </summary>
        public DateTime GetServiceLastPwdChanged(int serviceId)
        {
            try
            {
                var dbcCrud = new DatabaseCrud();
                return serviceDetailsDAL.GetServiceLastPwdChanged(serviceId);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GSLPC-", ax);
                throw ax;
            }
        }

        /// <summary>
        /// Rethrows without logging, so recording the error is left to whoever catches it.
        /// </summary>
        public List<IAMRoles> GetServiceAWSRoles(int serviceId)
        {
            try
            {
                return serviceDetailsDAL.GetServiceAWSRoles(serviceId);
            }
            catch (Exception ax)
            {
                throw ax;
            }
        }

        /// <summary>
        /// Like GetServiceAWSRoles, it takes a role id and rethrows with nothing logged.
        /// </summary>
        public IAMRolesDetails GetServiceAWSRolesDetails(int roleId)
        {
            try
            {
                return serviceDetailsDAL.GetServiceAWSRolesDetails(roleId);
            }
            catch (Exception ax)
            {
                throw ax;
            }
        }

        /// <summary>
        /// A bare throw sends the original exception on after it is logged.
        /// </summary>
        public UsersServicesTimebased GetUsersServicesTimebased(long SessionID)
        {
            try
            {
                return serviceDetailsDAL.GetUsersServicesTimebased(SessionID);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetUsersServicesTimebased-", ax);
                throw;
            }
        }

        public LastPwdChanged GetServicesParamByServiceID(long ServiceID)
        {
            try
            {
                return serviceDetailsDAL.GetServicesParamByServiceID(ServiceID);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetServicesParamByServiceID-", ax);
                throw;
            }
        }

        /// <summary>
        /// All five filters arrive as strings and go to the DAL unparsed and in the same order.
        /// This layer does no validation.
        /// </summary>
        public List<string> GetCriticalRestrictedCommands(string userId, string serviceId, string serviceTypeId, string timeBasedAccessId, string commandType)
        {
            try
            {
                return serviceDetailsDAL.GetCriticalRestrictedCommands(userId, serviceId, serviceTypeId, timeBasedAccessId, commandType);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetUsersServicesTimebased-", ax);
                throw;
            }
        }

        /// <summary>
        /// The service type id is the only filter. The list is returned unchanged, and failures are
        /// logged and rethrown.
        /// </summary>
        public List<string> GetCriticalCommands(long serviceTypeId)
        {
            try
            {
                return serviceDetailsDAL.GetCriticalCommands(serviceTypeId);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetCriticalCommands-", ax);
                throw;
            }
        }

        /// <summary>
        /// Both strings are forwarded in order, description first and then value.
        /// </summary>
        public List<string> GetFromTableValues(string CodeDescription,string CodeValue)
        {
            try
            {
                return serviceDetailsDAL.GetFromTableValues(CodeDescription, CodeValue);
            }
            catch (Exception ax)
            { 
                Log.Error("ServiceDetailsBLL  -SDC-GetFromTableValues-", ax);
                throw;
            }
        }

        /// <summary>
        /// The app code is passed straight through, and the settings object is returned as the DAL
        /// built it.
        /// </summary>
        public PamAppSettings  GetAppSettings(string AppCode)
        {
            try
            {
                return serviceDetailsDAL.GetAppSettings(AppCode);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetAppSettings-", ax);
                throw;
            }
        }

        /// <summary>
        /// The list of key vault records for the service comes from the DAL as is.
        /// </summary>
        public List<SshKeyVault> GetKeyGenerateStatus(long Serviceide)
        {
            try
            {
                return serviceDetailsDAL.GetKeyGenerateStatus(Serviceide);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetKeyGenerateStatus-", ax);
                throw;
            }
        }

        /// <summary>
        /// Returns the time zone id string for the session as the DAL gives it. No conversion is
        /// done here.
        /// </summary>
        public string GetLocalTimeZoneId(long sessionId)
        {
            try
            {
                return serviceDetailsDAL.GetLocalTimeZoneId(sessionId);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetLocalTimeZoneId-", ax);
                throw;
            }
        }
        /// <summary>
        /// The four string arguments, including the flag and the UTC timer value, reach the DAL
        /// unparsed and in order. The DAL's string result is returned.
        /// </summary>
        public string EndUserServiceSession(string ServerConnectionLogID, string UpdateLogoutTimeFlag, string IPAddress, string TimerUpdateUTC)
        {
            try
            {
                return serviceDetailsDAL.EndUserServiceSession(ServerConnectionLogID, UpdateLogoutTimeFlag, IPAddress, TimerUpdateUTC);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-EndUserServiceSession-", ax);
                throw;
            }
        }
        /// <summary>
        /// The session id is forwarded, and the DAL's list is returned as is.
        /// </summary>
        public List<sso_child_services_data> GetChildServiceFieldData(long SessionID)
        {
            try
            {
                return serviceDetailsDAL.GetChildServiceFieldData(SessionID);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetAppSettings-", ax);
                throw;
            }
        }
        /// <summary>
        /// Takes no arguments and returns the DAL's list unchanged.
        /// </summary>
        public List<sso_outside_arcos_accessaction> GetORSetActionTypeForSessionsOutsideARCOS()
        {
            try
            {
                return serviceDetailsDAL.GetORSetActionTypeForSessionsOutsideARCOS();
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetAppSettings-", ax);
                throw;
            }
        }
        /// <summary>
        /// Returns the DAL's integer result. The remote id comes first and the local session id
        /// second, matching the DAL call.
        /// </summary>
        public int UpdateRemoteSessionID(string RemoteSessionID, long SessionID)
        {
            try
            {
                return serviceDetailsDAL.UpdateRemoteSessionID(RemoteSessionID, SessionID);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-GetAppSettings-", ax);
                throw;
            }
        }

        /// <summary>
        /// The public name differs from its target: the call goes to InsertActivityJson with the
        /// same five strings in the same order, and that method's integer result is returned.
        /// </summary>
        public int updateSessionActivityLogs(string sessionId, string arcosConfig, string activityJson, string session_ended, string imagecaptured)
        {
            try
            {
                return serviceDetailsDAL.InsertActivityJson(sessionId, arcosConfig, activityJson,session_ended,imagecaptured);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  -SDC-updateSessionActivityLogs-", ax);
                throw;
            }
        }

    }
}
