/*
 * Holds a set of values common to an object: a numeric ID and user ID, creator and modifier names
 * with timestamps, a validity end date, a record status, a priority, and three on/off flags. Each
 * public property is a plain get/set over a private field, with no validation. Whatever a caller
 * assigns is stored as-is. Only the field initializers decide what a new instance reports before
 * anything is set.
 */
using System;

namespace EvdaNia
{
    public class ObjectCommonProperties
    {
        private int strID = 0;
        public int ID
        {
            get { return strID; }
            set { strID = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so a new instance can be read and
        /// concatenated without a null check; the same holds for ModifiedBy.
        /// </summary>
        private string strCreatedBy = "";
        public string CreatedBy
        {
            get { return strCreatedBy; }
            set { strCreatedBy = value; }
        }
        /// <summary>
        /// There is no initializer, so until assigned this holds DateTime.MinValue; the same is
        /// true of ModifiedOn.
        /// </summary>
        private DateTime strCreatedOn;
        public DateTime CreatedOn
        {
            get { return strCreatedOn; }
            set { strCreatedOn = value; }
        }
        private string strModifiedBy = "";
        public string ModifiedBy
        {
            get { return strModifiedBy; }
            set { strModifiedBy = value; }
        }
        private DateTime strModifiedOn;
        public DateTime ModifiedOn
        {
            get { return strModifiedOn; }
            set { strModifiedOn = value; }
        }
        /// <summary>
        /// This is parsed with the current culture at construction. Because day and month are both
        /// 01, a day-first or a month-first reading gives the same day.
        /// </summary>
        private DateTime strValidUntil = Convert.ToDateTime("01-01-2058");
        public DateTime ValidUntil
        {
            get { return strValidUntil; }
            set { strValidUntil = value; }
        }

        #region "========================== Changed Constant For Switch Case To ENUM Constant Start ================="

        /// <summary>
        /// A new instance reports NotChanged until a caller sets GetRecordStatus, despite the
        /// property's Get prefix.
        /// </summary>
        private RecordStatus stmRecordStatus = RecordStatus.NotChanged;
        public RecordStatus GetRecordStatus
        {
            get { return stmRecordStatus; }
            set { stmRecordStatus = value; }
        }

        private PriorityMaster pmPriorityMaster = PriorityMaster.None;
        public PriorityMaster PriorityStatus
        {
            get { return pmPriorityMaster; }
            set { pmPriorityMaster = value; }
        }

        #endregion "========================== Changed Constant For Switch Case To ENUM Constant End  ================="

        /// <summary>
        /// All three flags here start true, unlike the numeric and status defaults, so a new
        /// instance counts as active unless a caller clears them.
        /// </summary>
        private Boolean bolIsActive = true;
        public Boolean IsActive
        {
            get { return bolIsActive; }
            set { bolIsActive = value; }
        }

        private Boolean bolIsImapActive = true;
        public Boolean IsImapActive
        {
            get { return bolIsImapActive; }
            set { bolIsImapActive = value; }
        }

        private Boolean bolSendToGroupAdmin = true;
        public Boolean IsSendToGroupAdmin
        {
            get { return bolSendToGroupAdmin; }
            set { bolSendToGroupAdmin = value; }
        }


        private int userID = 0;
        public int UserID
        {
            get { return userID; }
            set { userID = value; }
        }
    }
}
