/*
 * Defines plain property bags for delegation data. DelegationDetail holds two user ids, an
 * approval type, a from/to time window, active, notify and deleted flags, and created/modified
 * audit fields. DelegationMaster holds a user id, an enable flag and the same kind of audit
 * fields. ARCOSDelegation declares no members.
 */
using System;

namespace EvdaNia
{
    class ARCOSDelegation
    {
    }
    public class DelegationDetail
    {
        public int WddWdmId { get; set; }
        public int WddDelegationUserId { get; set; }

        public int WddDelegatedUserId { get; set; }

        public int WddId { get; set; }

        public int WddApprovalTypeId { get; set; }
        /// <summary>
        /// The two ends of the window are not checked against each other. Both default to
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime WddDatetimeFrom { get; set; }
        public DateTime WddDatetimeTo { get; set; }

        public bool WddIsActive { get; set; }

        public string WddCreatedBy { get; set; }
        public DateTime WddCreatedOn { get; set; }
        public string WddModifiedBy { get; set; }
        public DateTime WddModifiedOn { get; set; }
        
        public bool WddIsNotify { get; set; }
        public bool WddIsDeleted { get; set; }
    }

    public class DelegationMaster
    {
        public int WdmId { get; set; }
        public int WdmSlsId { get; set; }

        public int WdmDelegationUserId { get; set; }
        public bool WdmIsenable { get; set; }

        public string WdmCreatedBy { get; set; }
        public DateTime WdmCreatedOn { get; set; }
        public string WdmModifiedBy { get; set; }
        public DateTime WdmModifiedOn { get; set; }
    }

}
