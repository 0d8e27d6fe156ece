using System.Management;

namespace TalveRel
{
    public static class HardwareDetails
    {
        public static string GetProcessorID()
        {
            string hdd_id = "Unknown";

            try
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    if (hdd_id == "Unknown")
                    {
                        hdd_id = mo.Properties["ProcessorId"].Value.ToString().Replace(" ", "");
                        return hdd_id;
                    }
                    else
                    {
                        return hdd_id;
                    }
                }
                return hdd_id;
            }
            catch
            {
                return "No Processor ID";
            }
        }

        public static string GetBIOSSerialID()
        {
            string hdd_id = "Unknown";

            // Get the serial number.
            try
            {
                ManagementClass mc = new ManagementClass("Win32_BIOS");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    if (hdd_id == "Unknown")
                    {
                        hdd_id = mo.Properties["SerialNumber"].Value.ToString().Replace(" ", "");
                        return hdd_id;
                    }
                    else
                    {
                        return hdd_id;
                    }
                }

                return hdd_id;
            }
            catch
            {
                return "No BIOS Serial";
            }
        }
    }
}
