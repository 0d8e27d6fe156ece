/*
 * Two plain data holders that carry lists: one pairs user ids with service ids, the other pairs
 * user ids with RequestAssignedServiceList entries.
 */
using APP_Common;
using APP_Entity;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Security.Policy;

namespace APP_DAL
{
    public class OfflineUsersAndServicesIds
    {
        /// <summary>
        /// Neither class initializes its lists, so each list is null until a caller assigns it.
        /// </summary>
        public List<long> UserIds { get; set; }
        public List<long> ServiceIds { get; set; }
    }

    public class GetOfflineUsersServicesIds
    {
        public List<long> UserIds { get; set; }
        public List<RequestAssignedServiceList> RequestAssignedServiceList { get; set; }
    }
}
