/*
 * Request envelope: a string payload in Data plus user, service and session-mapping identifiers.
 */
using System.Web;

namespace OfflineMultiTabService.Models
{
    public class APIRequestEntity
    {
        public long UserId { get; set; }
        public long ServiceId;
        public string Data { get; set; }
        public string SessionIdMapping { get; set; }
    }
}
