/*
 * Describes a process command attached to a profile: name, title, path, command text, service
 * type, spare fields and common details.
 */
namespace EvdaNia
{
    public class ProcessCommands
    {
        public int ID = 0;
        public int ProfileID = 0;
        /// <summary>
        /// Defaults to 1, while the other ids here start at zero.
        /// </summary>
        public int ServiceTypeID = 1;
        public string ProcessDescrption = string.Empty;
        public string ProcessCommand = string.Empty;
        public string ProcessName = string.Empty;
        public string ProcessTitle = string.Empty;
        public string ProcessPath = string.Empty;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

        public ProcessCommands()
        {
        }

        /// <summary>
        /// Sets only ProfileID and ID; every other field keeps its default, including a
        /// ServiceTypeID of 1.
        /// </summary>
        public ProcessCommands(int pProfileID,int pID)
        {
            ProfileID = pProfileID;
            ID = pID;
        }
    }
}
