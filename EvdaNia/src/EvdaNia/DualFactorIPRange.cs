using System;

namespace EvdaNia
{
    /// <summary>
    /// Dual secure IP range authentication rule.
    /// </summary>
    public class DualFactorIPRange
    {
        /// <summary>
        /// Description
        /// </summary>
        public string Description = string.Empty;
        /// <summary>
        /// FromIP
        /// </summary>
        public string FromIP = string.Empty;

        /// <summary>
        /// ToIP
        /// </summary>
        public string ToIP = string.Empty;
        /// <summary>
        /// Dual Factor Type
        /// </summary>
        public int DualFactorType = 0;
        /// <summary>
        /// Dual Factor Type Description.
        /// </summary>
        public string DualFactorTypeDescription = string.Empty;
        /// <summary>
        /// Free Field 1
        /// </summary>
        public string FreeField1 = string.Empty;
        /// <summary>
        /// Free Field 2
        /// </summary>
        public string FreeField2 = string.Empty;
        /// <summary>
        /// Free Field 3
        /// </summary>
        public string FreeField3 = string.Empty;
        /// <summary>
        /// Free Field 4
        /// </summary>
        public string FreeField4 = string.Empty;
        /// <summary>
        /// Properties
        /// </summary>
        public ObjectCommonProperties Properties = new ObjectCommonProperties();

    }
}
