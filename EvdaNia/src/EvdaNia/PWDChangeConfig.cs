/*
 * Holds one password-change configuration entry keyed by ID, LOBID and ConfigID, with five value
 * strings, eight spare text fields and common audit details. Every field is public and starts at
 * zero or an empty string.
 */
namespace EvdaNia
{
    public class PWDChangeConfig
    {
        public int ID = 0;
        public int LOBID = 0;
        public int ConfigID = 0;
        public string ConfigValue = string.Empty;
        public string ConfigValue1 = string.Empty;
        public string ConfigValue2 = string.Empty;
        public string ConfigValue3 = string.Empty;
        public string ConfigValue4 = string.Empty;

        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public string FreeField5 = string.Empty;
        public string FreeField6 = string.Empty;
        public string FreeField7 = string.Empty;
        public string FreeField8 = string.Empty;

        /// <summary>
        /// Each instance builds its own ObjectCommonProperties, so two configs do not share one
        /// unless a caller assigns the same object to both.
        /// </summary>
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
    }
}
