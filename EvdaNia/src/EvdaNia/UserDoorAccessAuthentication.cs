/*
 * Settings for one door-access authentication endpoint: service type and service IDs, a
 * description, a URL and eight general-purpose value slots.
 */
namespace EvdaNia
{
    public class UserDoorAccessAuthentication
    {
        /// <summary>
        /// Both IDs are strings defaulting to "0", not ints, so numeric comparisons need a parse
        /// first.
        /// </summary>
        public string ServiceTypeID = "0";
        public string ServiceID = "0";
        public string Description = string.Empty;
        public string URL = string.Empty;
        public string Value1 = string.Empty;
        public string Value2 = string.Empty;
        public string Value3 = string.Empty;
        public string Value4 = string.Empty;
        public string Value5 = string.Empty;
        public string Value6 = string.Empty;
        public string Value7 = string.Empty;
        public string Value8 = string.Empty;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
    }
}
