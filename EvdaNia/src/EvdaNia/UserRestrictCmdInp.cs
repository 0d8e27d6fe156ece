/*
 * Carries one restrict-command action: the action type, the ApsId, ApsSubId and LOBID keys, and
 * who performed it and when.
 */
using System;

namespace EvdaNia
{
    public class UserRestrictCmdInp
    {
        public string ActionType { get; set; }
        public long ApsId { get; set; }
        public long ApsSubId { get; set; }
        public long LOBID { get; set; }
        public string OperationBy{ get; set; }
        public DateTime OperationOn { get; set; }
    }
}
