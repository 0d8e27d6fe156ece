using System;
using System.Web;

namespace OfflineMultiTabService.Models
{
    /// <summary>
    /// Token payload with snake_case names matching the JSON keys; expires_in is kept as a string.
    /// </summary>
    public class TokenOutput
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
    }
    /// <summary>
    /// Token state held by the service; expiresIn is an absolute time, not a duration.
    /// </summary>
    public class TokenResponse
    {
        /// <summary>
        /// ApiKey will be stored once it is genrated while authenticate credentials
        /// </summary>
        public string accessToken { get; set; }
        public DateTime expiresIn { get; set; }
        public string tokenType { get; set; }
        public string success { get; set; }
        public string message { get; set; }
    }
}
