/*
 * Describes one user as a flat set of string properties plus an IsOffline flag; identifiers, dates
 * and access type are all kept as text, with no parsing or validation here.
 */
using System.Net;
using System.Web;

namespace OfflineMultiTabService.Models
{
    public class User
    {
        /// <summary>
        /// UserId is a string here, whereas APIRequestEntity and GetServiceDetails carry user ids
        /// as long.
        /// </summary>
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
        public string OTP { get; set; }
        public string Challenge { get; set; }
        public string Executable { get; set; }
        public string LaunchParameters { get; set; }
        public string UserType { get; set; }
        public string GroupId { get; set; }
        public string GroupName { get; set; }
        public string ServiceTypeId { get; set; }
        public bool IsOffline { get; set; }
    }
}
