/*
 * Records one process log entry tied to service and user sessions, with a log type, response text,
 * review details and four nullable timestamps that stay null until set.
 */
using System;

namespace EvdaNia
{
    public class ProcessDBLog : ICloneable
    {
        public int ID = 0;
        public int ServiceSessionID = 0;
        public int UserSessionID = 0;
        public int ServiceID = 0;
        public int UserID = 0;
        public string ProcessName = string.Empty;
        public string ProcessTitle = string.Empty;
        public int ProcessLogType = 0;
        public string RemoteSessionID = string.Empty;
        public string LogResponse = string.Empty;
        public int LogNo = 0;
        public int ReviewStatusID = 0;
        public string ReviewedBy = string.Empty;
        public DateTime? ReviewedOn = null;
        public DateTime? LoggedInTime = null;
        public DateTime? LoggedOutTime = null;
        public DateTime? TimeStampOn = null;

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy; every field is a value type, a nullable value or
        /// an immutable string, so the copy shares no mutable state with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion ICloneable Members

        /// <summary>
        /// Compares only ProcessName, ProcessTitle and ProcessLogType, ignoring ids, sessions,
        /// response and times, so two entries for the same process in different sessions count as
        /// equal. A null argument throws NullReferenceException on the first field access.
        /// </summary>
        public bool IsEqual(ProcessDBLog pValue)
        {
            if (ProcessName != pValue.ProcessName)
                return false;
            else if (ProcessTitle != pValue.ProcessTitle)
                return false;
            else if (ProcessLogType != pValue.ProcessLogType)
                return false;
            else
                return true;
        }
    }
}
