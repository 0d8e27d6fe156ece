/*
 * Abstract base for timed schedule entries. It holds a name, a type, start, next and expiry times,
 * weekday flags, monthly selections, a time-of-day window and an interval. Subclasses supply
 * CalculateNextInvokeTime to move m_nextTime forward. CompareTo orders schedules by that next
 * time. Monthly selections are string arrays that the *String properties join into
 * comma-terminated text, which IsMonthlyDatesValid searches. Weekdays are kept as one
 * comma-separated string of seven booleans, Sunday first, written by SetWorkingWeekDays and read
 * by WeekDayActive.
 */
using System;

namespace EvdaNia
{
    public abstract class Schedule : IComparable
    {
        protected string m_name = "";
        protected int m_id;
        protected string m_description = "";
        protected ScheduleType m_type;
        protected DateTime m_startTime;
        protected DateTime m_nextTime;
        protected DateTime m_stopTime;
        protected DateTime m_expirydate;
        protected bool m_isexpirydate;
        /// <summary>
        /// Holds text such as "True,False,True,True,True,True,False", indexed by DayOfWeek. It
        /// stays null until SetWorkingWeekDays or the WorkingWeekDays setter assigns it.
        /// </summary>
        protected string m_Weekdays;
        protected string m_selected_week = "";
        protected TimeSpan m_fromTime;
        protected TimeSpan m_toTime;
        protected string[] m_month_names;
        protected int m_recurringday;
        protected string[] m_dates;
        protected string[] m_weeks;
        protected string[] m_days;
        protected bool m_isDays;
        protected bool m_isWeeks;
        protected bool m_active;
        protected int m_enabled;
        /// <summary>
        /// Starts at 0 and changes only through the Interval setter, which drops values of 3600000
        /// or more.
        /// </summary>
        private long m_interval = 0;
        protected string m_freefield1 = "";
        protected string m_freefield2 = "";
        protected string m_freefield3 = "";
        protected string m_freefield4 = "";
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

        public string FreeField1
        {
            get { return m_freefield1; }
            set { m_freefield1 = value; }
        }

        public string FreeField2
        {
            get { return m_freefield2; }
            set { m_freefield2 = value; }
        }

        public string FreeField3
        {
            get { return m_freefield3; }
            set { m_freefield3 = value; }
        }

        public string FreeField4
        {
            get { return m_freefield4; }
            set { m_freefield4 = value; }
        }

        /// <summary>
        /// Neither constructor calls this, so NextInvokeTime equals the start time until a subclass
        /// or caller invokes it.
        /// </summary>
        internal abstract void CalculateNextInvokeTime();

        /// <summary>
        /// StartTime and m_nextTime both get startTime. Fields not set here keep their defaults:
        /// the weekday string and every array field are null, Active and IsExpiryDate are false,
        /// and ID and Enabled are 0.
        /// </summary>
        public Schedule(string name, DateTime startTime, ScheduleType type, DateTime expiryTime)
        {
            StartTime = startTime;

            //set the next invoketime equal to the start
            m_nextTime = startTime;
            m_type = type;
            m_name = name;

            m_expirydate = expiryTime;
        }

        /// <summary>
        /// Same as the other constructor, but it also stores the selected week. Calling ToString on
        /// a null Selectedweek throws NullReferenceException before m_selected_week is assigned.
        /// </summary>
        public Schedule(string name, DateTime startTime, ScheduleType type, DateTime expiryTime, string Selectedweek)
        {
            StartTime = startTime;

            //set the next invoketime equal to the start
            m_nextTime = startTime;
            m_type = type;
            m_name = name;

            m_expirydate = expiryTime;

            m_selected_week = Selectedweek.ToString();
        }

        public ScheduleType Type
        {
            get
            {
                return m_type;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }
        public bool Active
        {
            get
            {
                return m_active;
            }
            set
            {
                m_active = value;
            }
        }

        public DateTime ExpiryDate
        {
            get
            {
                return m_expirydate;
            }
            set
            {
                m_expirydate = value;
            }
        }

        public bool IsExpiryDate
        {
            get
            {
                return m_isexpirydate;
            }
            set
            {
                m_isexpirydate = value;
            }
        }

        public int Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }
        //Recurring days of month

        public int RecurringDays
        {
            get
            {
                return m_recurringday;
            }
            set
            {
                m_recurringday = value;
            }
        }

        public string[] MonthlyMonths
        {
            get
            {
                return m_month_names;
            }
            set
            {
                m_month_names = value;
            }
        }
        /// <summary>
        /// Every element is followed by a comma, the last one included. For example, {"3","7"}
        /// gives "3,7,". A null or empty array gives "".
        /// </summary>
        public string MonthlyMonthsString
        {
            get
            {
                string sRetVal = "";
                if (MonthlyMonths != null)
                {
                    for (int Fcnt = 0; Fcnt < MonthlyMonths.Length; Fcnt++)
                    {
                        sRetVal = sRetVal + MonthlyMonths[Fcnt] + ",";
                    }
                }
                return sRetVal;
            }
        }

        public string[] MonthlyDates
        {
            get
            {
                return m_dates;
            }
            set
            {
                m_dates = value;
            }
        }

        /// <summary>
        /// The trailing comma after the last entry is what lets IsMonthlyDatesValid match that
        /// entry between two commas.
        /// </summary>
        public string MonthlyDatesString
        {
            get
            {
                string sRetVal = "";
                if (MonthlyDates != null)
                {
                    for (int Fcnt = 0; Fcnt < MonthlyDates.Length; Fcnt++)
                    {
                        sRetVal = sRetVal + MonthlyDates[Fcnt] + ",";

                    }
                }
                return sRetVal;
            }
        }

        /// <summary>
        /// A leading comma is added so each entry sits between commas, then spaces are removed and
        /// ",N," is searched for. Example: {"1"," 15"} gives ",1, 15," and then ",1,15,". Day 15 is
        /// found, but day 5 looks for ",5," and fails, so no partial match occurs. "05" does not
        /// match 5, and a null or empty array returns false.
        /// </summary>
        public bool IsMonthlyDatesValid(int pDayOfMonth)
        {
            if (MonthlyDatesString.Length > 0)
            {
                string sMonthlyDateString = "," + MonthlyDatesString.ToString();
                if (sMonthlyDateString.Replace(" ", "").IndexOf("," + pDayOfMonth + ",") >= 0) return true;
            }
            return false;
        }

        public string[] MonthlyWeekDays
        {
            get
            {
                return m_weeks;
            }
            set
            {
                m_weeks = value;
            }
        }

        /// <summary>
        /// Uses the same join as MonthlyMonthsString: every entry, the last included, is followed
        /// by a comma.
        /// </summary>
        public string MonthlyWeekDaysString
        {
            get
            {
                string sRetVal = "";
                if (MonthlyWeekDays != null)
                {
                    for (int Fcnt = 0; Fcnt < MonthlyWeekDays.Length; Fcnt++)
                    {
                        sRetVal = sRetVal + MonthlyWeekDays[Fcnt] + ",";

                    }
                }
                return sRetVal;
            }
        }

        public string[] MonthlyDays
        {
            get
            {
                return m_days;
            }
            set
            {
                m_days = value;
            }
        }

        /// <summary>
        /// Uses the same join as MonthlyMonthsString, so a null array gives "".
        /// </summary>
        public string MonthlyDaysString
        {
            get
            {
                string sRetVal = "";
                if (MonthlyDays != null)
                {
                    for (int Fcnt = 0; Fcnt < MonthlyDays.Length; Fcnt++)
                    {
                        sRetVal = sRetVal + MonthlyDays[Fcnt] + ",";

                    }
                }
                return sRetVal;
            }
        }

        public bool MonthlyIsDays
        {
            get
            {
                return m_isDays;
            }
            set
            {
                m_isDays = value;
            }
        }

        public bool MonthlyIsWeeks
        {
            get
            {
                return m_isWeeks;
            }
            set
            {
                m_isWeeks = value;
            }
        }

        //holds next time to do something
        //can be updated by CalculateNextInvokeTime
        public DateTime NextInvokeTime
        {
            get
            {
                return m_nextTime;
            }
            set
            {
                m_nextTime = value;
            }
        }

        /// <summary>
        /// bool.ToString gives "True" or "False". The order Sunday through Saturday matches
        /// DayOfWeek values 0 to 6, which WeekDayActive uses as the index. This overwrites any
        /// string set through WorkingWeekDays, and the same string is returned.
        /// </summary>
        public String SetWorkingWeekDays(bool blnsun, bool blnmon, bool blntue, bool blnwed, bool blnthu, bool blnfri, bool blnsat)
        {
            m_Weekdays = blnsun.ToString() + "," + blnmon.ToString() + "," + blntue.ToString() + "," + blnwed.ToString() + "," + blnthu.ToString() + "," + blnfri.ToString() + "," + blnsat.ToString();
            return m_Weekdays;
        }
        public bool WeekDayActive(DayOfWeek day)
        {
            if (!string.IsNullOrEmpty(m_Weekdays))
            {

                // Empty entries are dropped before indexing, so a string with fewer than (int)day
                // + 1 entries throws IndexOutOfRangeException. An entry that Convert.ToBoolean
                // cannot parse as true or false throws FormatException.
                return Convert.ToBoolean(m_Weekdays.ToString().Trim().Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)[(int)day]);
            }
            return false;
        }
        /// <summary>
        /// The setter stores the text unchecked, so it must follow the seven-entry format from
        /// SetWorkingWeekDays for WeekDayActive to work.
        /// </summary>
        public string WorkingWeekDays
        {
            get
            {
                return m_Weekdays;
            }
            set
            {
                m_Weekdays = value;
            }
        }
        public DateTime StartTime
        {
            get
            {
                return m_startTime;
            }
            set
            {
                m_startTime = value;
            }
        }
        /// <summary>
        /// A rejected value is ignored without any error. Example: setting 5000 and then 4000000
        /// leaves 5000. Negative values are accepted.
        /// </summary>
        public long Interval
        {
            get
            {
                return m_interval;
            }
            set
            {
                if (value < 3600000)//not greater than an hour
                    m_interval = value;
            }
        }

        public TimeSpan BetweenFromTime
        {
            get
            {
                return m_fromTime;
            }
            set
            {
                m_fromTime = value;
            }
        }

        public TimeSpan BetweenToTime
        {
            get
            {
                return m_toTime;
            }
            set
            {
                m_toTime = value;
            }
        }

        /// <summary>
        /// Only the time of day of m_nextTime is compared, never the date. Both bounds are
        /// exclusive, so a time equal to either end returns false. When from is later than to,
        /// the window runs overnight, from the from time past midnight to the to time. When they
        /// are equal, the result is always false.
        /// </summary>
        protected bool IsInvokeTimeInTimeRange()
        {
            // Overnight example with from 22:00 and to 06:00: 23:30 passes the first test and
            // 03:00 passes the second, but 12:00 fails both and returns false.
            if (m_fromTime <= m_toTime)
                return m_nextTime.TimeOfDay > m_fromTime && m_nextTime.TimeOfDay < m_toTime;
            else
                return m_nextTime.TimeOfDay > m_fromTime || m_nextTime.TimeOfDay < m_toTime;
        }
        #region IComparable Members

        /// <summary>
        /// Ascending order of m_nextTime, so sorting a collection of schedules puts the one due
        /// soonest first, and equal times return 0. A null argument is not a Schedule and throws.
        /// The other instance's protected field is read directly, which C# allows inside the same
        /// class.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is Schedule)
            {
                return m_nextTime.CompareTo(((Schedule)obj).m_nextTime);
            }
            else
                throw new Exception("Not a Schedule object");
        }

        #endregion

    }

}
