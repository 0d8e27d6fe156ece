/*
 * Pair of strings: an id and a type name.
 */
namespace OAPP_Entity.CustomeModels
{
    public class ServiceTypes
    {
        public string ServiceId { get; set; }
        public string ServiceType { get; set; }
    }
}
