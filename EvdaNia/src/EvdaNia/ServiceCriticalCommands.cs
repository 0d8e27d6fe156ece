/*
 * Describes a command tied to a service type, with text fields starting empty and three flags
 * starting false.
 */
namespace EvdaNia
{
    public class ServiceCriticalCommands
    {
        public int ACTID = 0;
        /// <summary>
        /// Starts at -1, unlike ACTID at 0, so an unset type differs from an ID of 0.
        /// </summary>
        public int ServiceTypeID = -1;
        public string ServiceType = string.Empty;
        public string Command = string.Empty;
        public string Description = string.Empty;
        public string DescriptionReason = string.Empty;
        public bool IsSystemDefined = false;
        public bool IsAskUserConfirmation = false;
        public bool IsApprovalProcess = false;
        public ObjectCommonProperties Properties = new ObjectCommonProperties();


        /// <summary>
        /// Returns only Command, so a list control or string formatting shows the command text.
        /// </summary>
        public override string ToString()
        {
            return Command;
        }
    }
}
