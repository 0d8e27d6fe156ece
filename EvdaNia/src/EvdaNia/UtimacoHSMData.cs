/*
 * UtimacoInput bundles a key label, password and integer slot with a list of UtimacoHSMData
 * entries. Each entry holds Udek1 and Udek2 plus start and end dates kept as strings.
 */
using System.Collections.Generic;

namespace EvdaNia
{
    public class UtimacoHSMData
    {
        public string Udek1 { get; set; }
        public string Udek2 { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }
    public class UtimacoInput
    {
        public string HSMLabel { get; set; }
        public string HSMPwd { get; set; }
        public int HSMSlot { get; set; }
        public List<UtimacoHSMData> HSMInpData { get; set; }
    }
}
