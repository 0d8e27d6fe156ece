/*
 * Two carriers of user data with no behavior. User keeps its ids, dates and group data as strings,
 * with UserType as int? and PasswordChangeLevel as int, so an unset level reads 0.
 * UserDetailsBySessionId holds UserID and SessionID as long, so moving values over from User needs
 * a parse of UserId and UserSessionId.
 */
namespace APP_Entity.User
{
    public class User
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string UserSessionId { get; set; }
        public string IPAddress { get; set; }
        public string IPMACAddress { get; set; }
        public string BIOSSerialID { get; set; }
        public string ProcessorID { get; set; }
        public string UserDisplayName { get; set; }
        public string DomainName { get; set; }
        public string LoggedOnDate { get; set; }
        public string FAAccessType { get; set; }
        public string OTP { set; get; }
        public string Challenge { set; get; }

        public string Executable { set; get; }

        public string LaunchParameters { set; get; }

        public int? UserType { set; get; }
        public string GroupId { set; get; }

        public string GroupName { set; get; }
        public string ServiceTypeId { get; set; }

        public int PasswordChangeLevel { get; set; }
        public string TmpParentFolder { get; set; }
    }
    public class UserDetailsBySessionId
    {
        public long UserID { get; set; }
        public string UserDisplayName { get; set; }
        public string UserName { get; set; }
        public string DomainName { get; set; }
        public long SessionTimeOutTime { get; set; }
        /// <summary>
        /// IsSessionAlive defaults to false and SessionTimeOutTime to 0 until they are set.
        /// </summary>
        public bool IsSessionAlive { get; set; }
        public long SessionID { get; set; }
        public string ARCXWD { get; set; }
    }
}
