/*
 * Two filter bags for querying process logs and DBA logs: every field is public, strings default
 * to empty and ProcessLogType to 0, and nothing here checks or parses the values.
 */
namespace EvdaNia
{
    public class ViewProcessLogParams
    {
        public string ActionType = "";
        public string FilterFrom = "";
        public string FilterTo = "";
        public string UserName = "";
        public string UserIPMAC = "";
        public string ServiceIPAddress = "";
        public string ProcessName = "";
        public string ProcessTitle = "";
        public string UserGroup = "";
        public string ServiceGroup = "";
        public int ProcessLogType = 0;
        public string LogResponse = "";
        /// <summary>
        /// Group-admin status is held as a string rather than a bool, so callers pass and compare
        /// it as text.
        /// </summary>
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
    }
    public class ViewDBALogParams
    {
        public string FilterFrom = "";
        public string FilterTo = "";
        public string FilterBy = "";
        public string FilterText = "";
        public string IsGroupAdmin = "";
        public string UserIDViewBy = "";
        public string AdminServiceGroupID = "";
    }
}
