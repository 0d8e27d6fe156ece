/*
 * Request carrier in which ServiceId is a public field, while UserId and Data are properties.
 */
namespace APP_Entity
{
    public class APIRequestEntity
    {
        public long ServiceId;

        public long UserId { get; set; }
        public string Data { get; set; }

    }
}
