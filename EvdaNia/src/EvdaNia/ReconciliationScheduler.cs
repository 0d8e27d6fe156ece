/*
 * Holds a reconciliation schedule for a line of business: scheduler id, schedule type,
 * LastDateTime (which defaults to creation time), email details, and id lists for service groups
 * and protocols, plus eight spare fields. It has the same shape as PasswordEnvelopeScheduler but
 * has ScheduleType instead of the envelope password and instant-send flag, and ProtocolIds instead
 * of ServiceTypeIds.
 */
using System;

namespace EvdaNia
{
    public class ReconciliationScheduler
    {
        public int LOBID = 0;
        public string Description = string.Empty;
        public int SchedulerID = 0;
        public int ScheduleType = 0;
        public DateTime LastDateTime = DateTime.Now;

        public string EmailToID = "";
        public string EmailSubject = "";
        public string EmailBody = "";
        public string ServiceGroupIds = string.Empty;
        public string ProtocolIds = string.Empty;

        public ObjectCommonProperties Properties = new ObjectCommonProperties();

        public string FreeField1 = "";
        public string FreeField2 = "";
        public string FreeField3 = "";
        public string FreeField4 = "";
        public string FreeField5 = "";
        public string FreeField6 = "";
        public string FreeField7 = "";
        public string FreeField8 = "";
    }
}
