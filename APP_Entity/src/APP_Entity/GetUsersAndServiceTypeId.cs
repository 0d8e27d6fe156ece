/*
 * Two lists, user ids as long and type ids as string; both start null.
 */
using System.Collections.Generic;

namespace APP_Entity
{
    public class GetUsersAndServiceTypeId 
    {
        public List<long> UserIds { get; set; }
        public List<string> ServiceTypeIds { get; set; }
    }
}
