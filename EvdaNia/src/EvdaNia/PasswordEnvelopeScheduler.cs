/*
 * Holds settings for scheduled password-envelope sending for a line of business: scheduler id,
 * envelope password, email details and id lists for service groups and service types, plus eight
 * spare fields. LastDateTime defaults to the moment the object is built, and IsSendInstantaneously
 * starts false.
 */
using System;

namespace EvdaNia
{
    public class PasswordEnvelopeScheduler
    {
        public int LOBID = 0;
        public string Description = string.Empty;
        public int SchedulerID = 0;
        public string EnvelopePassword = "";
        public bool IsSendInstantaneously = false;
        public DateTime LastDateTime = DateTime.Now;

        public string EmailToID = "";
        public string EmailSubject = "";
        public string EmailBody = "";
        /// <summary>
        /// Each id list is kept as a single string; this class neither splits nor checks it.
        /// </summary>
        public string ServiceGroupIds = string.Empty;
        public string ServiceTypeIds = string.Empty;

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
