using System.Collections.Generic;
using APP_Entity.CustomeModels;

namespace APP_Common
{
    /// <summary>
    /// The child services of a service, as the client saves them.
    /// </summary>
    public class MasterChildServiceData
    {
        public List<sso_child_services_data> ChildServices { get; set; }
    }
}
