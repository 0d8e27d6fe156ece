/*
 * Holds named domain and service-type pairs, with ConfigDetails wrapping a list of service types;
 * all values are strings.
 */
using System.Collections.Generic;
using System.Web;

namespace OfflineMultiTabService.Models
{
    public class Domains
    {
        public string DomainId { get; set; }
        public string DomainName { get; set; }
    }
    public class ServiceTypes
    {
        public string ServiceId { get; set; }
        public string ServiceType { get; set; }
    }
    public class ConfigDetails
    {
        public List<ServiceTypes> ServiceType{ get; set; }
    }
}
