/*
 * A property bag for one scheduler row. It holds an id, a type and a name, start, next, stop and
 * schedule times, recurrence settings as strings and nullable numbers, four spare text fields, and
 * created and modified audit fields. Nothing here validates or links the values.
 */
using System;


namespace TalveRel
{
    /// <summary>
    /// Class Entity for sso_scheduler_master
    /// </summary>
    public class sso_scheduler_master
    {
        #region Properties
        /// <summary>
        /// asm_id is the only non-nullable value-type property, so a new instance holds 0 here
        /// rather than null.
        /// </summary>
        public long asm_id { get; set; }
        public Nullable<long> asm_scheduletype { get; set; }
        public string asm_schedulename { get; set; }
        public string asm_description { get; set; }
        public Nullable<System.DateTime> asm_starttime { get; set; }
        public Nullable<System.DateTime> asm_nexttime { get; set; }
        public Nullable<System.DateTime> asm_stoptime { get; set; }
        public Nullable<bool> asm_isstop { get; set; }
        public Nullable<System.DateTime> asm_scheduletime { get; set; }
        public string asm_workingweekdays { get; set; }
        public Nullable<long> asm_interval { get; set; }
        /// <summary>
        /// The from and to times are plain strings, so their format is left to whoever fills them.
        /// </summary>
        public string asm_fromtime { get; set; }
        public string asm_totime { get; set; }
        public string asm_months { get; set; }
        public Nullable<long> asm_recurringday { get; set; }
        public string asm_dates { get; set; }
        public string asm_weeksequence { get; set; }
        public string asm_month_days { get; set; }
        public Nullable<bool> asm_month_isdays { get; set; }
        public Nullable<bool> asm_month_isweeks { get; set; }
        /// <summary>
        /// Active and enabled are nullable longs, not bools, so they can hold any number or be
        /// unset.
        /// </summary>
        public Nullable<long> asm_active { get; set; }
        public Nullable<long> asm_enabled { get; set; }
        public string asm_freefield1 { get; set; }
        public string asm_freefield2 { get; set; }
        public string asm_freefield3 { get; set; }
        public string asm_freefield4 { get; set; }
        public string asm_created_by { get; set; }
        public Nullable<System.DateTime> asm_created_on { get; set; }
        public string asm_modified_by { get; set; }
        public Nullable<System.DateTime> asm_modified_on { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets nothing, so every string and nullable property starts as null.
        /// </summary>
        public sso_scheduler_master()
        {
        }

        #endregion
    }
}
