/*
 * Holds a service type identifier and its name, both as strings.
 */
namespace TalveRel
{
    public class ServiceTypeModel
    {
        public string ServiceTypeId { get; set; }
        public string ServiceType { get; set; }
    }
}
