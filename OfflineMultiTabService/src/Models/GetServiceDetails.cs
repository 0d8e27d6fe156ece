/*
 * Plain data shapes for JSON exchange: a success and result wrapper, a service-details query with
 * defaulted access settings, id-list requests, and a flat record for one assigned service. None of
 * these types holds logic; callers or deserialization set their values.
 */
using System.Collections.Generic;
using System.Web;

namespace OfflineMultiTabService.Models
{
    /// <summary>
    /// Result and data are both typed object, so whichever side fills them decides their JSON
    /// content.
    /// </summary>
    public class APIGenericResponse
    {
        public bool Success { get; set; }
        public object Result { get; set; }
        public object data { get; set; }
    }
	public class GetServiceDetails
	{
		public string ServiceId { get; set; }
		public string ServiceTypeId { get; set; }
		/// <summary>
		/// IsOffline is a public field rather than a property; Newtonsoft.Json still reads and
		/// writes public fields, so it appears in the JSON like the rest.
		/// </summary>
		public bool IsOffline;
		public long UserId { get; set; }
		public string UserSessionId { get; set; }
		public string ServiceSessionId { get; set; }
		/// <summary>
		/// AccessType and ServiceOption start at 1, so a caller or JSON body that omits them sends
		/// 1.
		/// </summary>
		public int AccessType { get; set; } = 1;
		public int ServiceOption { get; set; } = 1;
	}

	public class GetUsersAndServiceTypeId
	{
		public List<long> UserIds { get; set; }
		public List<string> ServiceTypeIds { get; set; }
	}

	public class GetOfflineUsersServicesIds
	{
		public List<long> UserIds { get; set; }
		public List<RequestAssignedServiceList> RequestAssignedServiceList { get; set; }
	}
    public class RequestAssignedServiceList
    {
        public string OfflineServiceId;
        public string ServiceId;
        public string ActualServiceId;
        public string IpAddress;
        public string HostName;
        public string ServiceDomain;
        public string ServiceType;
        public string ServiceTypeId;
        public string ServiceDisplayName;
        public string ServiceUsername;
        public string Instance;
        public string Field1;
        public string Field2;
        public string Field3;
        public string Field4;
        public long LOBId;
        public string LOBName;
        public string ServiceRename;
        public string IconString;
        public string Color;
        public string Description;
        public int AccessType;
        public string ReconcileStatus;


    }
}
