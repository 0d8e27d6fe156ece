namespace EvdaNia
{
    /// <summary>
    /// Manages the computer objects.
    /// </summary>
    public class Computers
    {
        /// <summary>
        /// IP address
        /// </summary>
        public string IPAddress = string.Empty;
        /// <summary>
        /// MAC address
        /// </summary>
        public string MACAddress = string.Empty;
        /// <summary>
        /// Computer name
        /// </summary>
        public string Name = string.Empty;
        /// <summary>
        /// Computer details
        /// </summary>
        public string Details = string.Empty;
        /// <summary>
        /// Access type Master
        /// </summary>
        public int FilterTypeMaster = 0;
        /// <summary>
        /// Specifies the type of the filer.
        /// </summary>
        public string FilterType = string.Empty;

        //Created by and modified by user IDs
        /// <summary>
        /// Common details.
        /// </summary>
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();


    }

}
