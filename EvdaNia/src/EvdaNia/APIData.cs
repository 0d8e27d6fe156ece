/*
 * Plain data holders for user registration and HTTP calls: one class carries registration values,
 * one holds relative API paths, and two classes with identical fields hold request settings
 * together with a response string. Every string field starts as an empty string, so none is null
 * until a caller assigns null.
 */
namespace EvdaNia
{
    /// <summary>
    /// Every member is a string, including dates and flags such as CreatedOn and Active, so callers
    /// must format and parse those values themselves.
    /// </summary>
    public class APIRegisterMembers
    {
        public string Username = string.Empty;
        public string UsernameOld = string.Empty;
        public string Password = string.Empty;
        public string Email = string.Empty;
        public string CreatedOn = string.Empty;
        public string CreatedBy = string.Empty;
        public string IsDefault = string.Empty;
        public string Active = string.Empty;
        public string AccessType = string.Empty;
        public string AccessRowIds = string.Empty;
        public string AccessRowNames = string.Empty;
    }
    /// <summary>
    /// The paths start with a slash and carry no host or port, so a full address needs a base URL
    /// joined in front.
    /// </summary>
    public class APIMethods
    {
        public const string InsertUser = "/api/UserRegistration/InsertUser";
        /// <summary>
        /// Unlike the other paths this is a static field, not a const, so it can be reassigned at
        /// run time and callers read its current value.
        /// </summary>
        public static string UserRegistrationAndUpdate = "/api/Registration/UserRegistrationAndUpdate";
        public const string DeleteUser = "/api/UserRegistration/DeleteUser";
        public const string UpdateUser = "/api/UserRegistration/UpdateUser";
        public const string UserExists = "/api/UserRegistration/UserExists";
    }
    public class HttpRequestDetails
    {
        /// <summary>
        /// ID starts at 0 until set.
        /// </summary>
        public int ID = 0;
        public string url = string.Empty;
        public string userName = string.Empty;
        public string password = string.Empty;
        public string methodName = string.Empty;
        public string methodType = string.Empty;
        public string contenttype = string.Empty;
        public string postData = string.Empty;
        public string token = string.Empty;
        public string port = string.Empty;
        /// <summary>
        /// The response sits on the same object as the request inputs, so one instance carries both
        /// what is sent and what comes back.
        /// </summary>
        public string response = string.Empty;

    }

    /// <summary>
    /// Has the same fields as HttpRequestDetails but shares no base type, so neither can be passed
    /// where the other is expected, and a field added to one is absent from the other.
    /// </summary>
    public class HttpExternalAPIRequestDetails
    {
        public int ID = 0;
        public string url = string.Empty;
        public string userName = string.Empty;
        public string password = string.Empty;
        public string methodName = string.Empty;
        public string methodType = string.Empty;
        public string contenttype = string.Empty;
        public string postData = string.Empty;
        public string token = string.Empty;
        public string port = string.Empty;
        public string response = string.Empty;
    }
}
