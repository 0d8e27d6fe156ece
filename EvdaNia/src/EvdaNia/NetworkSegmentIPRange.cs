/*
 * Describes an IP range from FromIP to ToIP, with a dual-factor type code and its text, four spare
 * text fields and shared common properties. All fields are public and start empty or zero, and
 * nothing here checks that the range is ordered.
 */
namespace EvdaNia
{
    public class NetworkSegmentIPRange
    {
        public string Description = string.Empty;
        public string FromIP = string.Empty;
        public string ToIP = string.Empty;
        public int DualFactorType = 0;
        public string DualFactorTypeDescription = string.Empty;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();
    }
}
