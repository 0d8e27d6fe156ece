/*
 * Asks UserRestrictCommandDLL for the RDP startup commands of a service, connection and user. Any
 * failure is logged and rethrown with a bare throw.
 */
using System;
using System.Collections.Generic;
using APP_Entity.CustomeModels;
using log4net;
using APP_DAL;

namespace APP_BLL
{
    public class UserRestrictCommandBLL
    {
        UserRestrictCommandDLL _userRestrictCommandDLL;
        ILog Log = LogManager.GetLogger(typeof(UserRestrictCommandBLL));
        public UserRestrictCommandBLL()
        {
            _userRestrictCommandDLL = new UserRestrictCommandDLL();
        }
        /// <summary>
        /// The arguments are passed in the order service id, server connection id, user id, and the
        /// resulting command list is returned unchanged.
        /// </summary>
        public List<UserCommands> GetRDPStartupCommands(int serviceId, long ServerConnectionID, long UserID)
        {
            try
            {
                return _userRestrictCommandDLL.GetRDPStartupCommands(serviceId,ServerConnectionID,UserID);
            }
            catch (Exception ax)
            {
                Log.Error("ServiceDetailsBLL  GetRDPStartupCommands Called..", ax);
                throw;
            }
        }
    }
}
