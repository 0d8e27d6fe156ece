/*
 * One access-review record tying an LOB, user group and service group, each as an ID plus a name,
 * to a validity date, next review date, up to two approver slots, status and level codes,
 * force-close details, notification flags and eight free fields. It is a plain field bag with no
 * methods, so any rules about these values live in the code that fills and reads it.
 */
using System;

namespace EvdaNia
{
    public class UserAccessReview
    {
        public int ID = 0;

        public String TransactionID = string.Empty;
        public string Description = string.Empty;
        public int LOBID = 0;

        public string LOBName = string.Empty;
        public int UserGroupID = 0;

        public string UserGroupName = string.Empty;
        public int ServiceGroupID = 0;

        public string ServiceGroupName = string.Empty;
        /// <summary>
        /// Every DateTime field here is set to DateTime.Now when the object is built, so an
        /// untouched date equals the construction time rather than an empty value.
        /// </summary>
        public DateTime ValidTill = System.DateTime.Now;
        public DateTime NextReviewDate = System.DateTime.Now;

        /// <summary>
        /// Defaults to 1; the slots below hold approvers 1 and 2, each with an ID, a mode
        /// defaulting to 1, contact details, a notified flag and a last-notified time.
        /// </summary>
        public int ApprovalLevels = 1;
        public int Approver1ID = 0;
        public int Approver1Mode = 1;
        public string Approver1User = string.Empty;
        public string Approver1Email = string.Empty;
        public string Approver1Mobile = string.Empty;
        public bool Approver1IsNotified = false;
        public DateTime Approver1LastNotified = System.DateTime.Now;
        
        public int Approver2ID = 0;
        public int Approver2Mode = 1;
        public string Approver2User = string.Empty;
        public string Approver2Email = string.Empty;
        public string Approver2Mobile = string.Empty;
        public bool Approver2IsNotified = false;
        public DateTime Approver2LastNotified = System.DateTime.Now;

        public int CurrentStatus = 0;
        public string CurrentStatusDescription = string.Empty;
        public int CurrentLevel = 0;
        public string CurrentLevelDescription = string.Empty;
        public bool IsForceClosed = false;
        public string ForceClosedComment = string.Empty;
        public string ForceClosedBy = string.Empty;
        public DateTime ForceClosedOn = System.DateTime.Now;

        public bool IsActive  =false;
        public bool IsUserNotifiedPre = false;
        public bool IsUserNotifiedPost = false;

        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
        public string FreeField5 = string.Empty;
        public string FreeField6 = string.Empty;
        public string FreeField7 = string.Empty;
        public string FreeField8 = string.Empty;

        public int ValidDays = 0;
        public int RepeatMonths = 0;
        public DateTime InitializedOn = System.DateTime.Now;

        public int UserID = 0;
        public int ServiceID = 0;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

    }
}
