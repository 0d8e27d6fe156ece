/*
 * Input carrier mixing public fields (UserId, ServiceId, UserSessionId) with string properties.
 */
namespace APP_Entity
{
    public class APIInputEntity
    {
        public long UserId;

        public string Data { get; set; }

        public long ServiceId;
        public long UserSessionId;
        public string SessionIdMapping { get; set; }
    }
}
