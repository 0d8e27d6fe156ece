/*
 * Holds a list of ServiceTypes that is null until assigned.
 */
using System.Collections.Generic;

namespace OAPP_Entity.CustomeModels
{
    public class ConfigDetails
    {
        public List<OAPP_Entity.CustomeModels.ServiceTypes> ServiceType { get; set; }
    }
}
