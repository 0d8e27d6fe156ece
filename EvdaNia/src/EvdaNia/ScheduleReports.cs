/*
 * Holds the settings of a scheduled report and defines schedule kinds that work out when a job
 * fires next. Each schedule class passes its name, start time, kind and expiry to the Schedule
 * base and overrides CalculateNextInvokeTime. That method advances the inherited m_nextTime from
 * its current value: a one-time schedule jumps to DateTime.MaxValue, an interval schedule steps by
 * seconds within a daily time window, and the others step by one day, seven days or one calendar
 * month. Descriptions go into the inherited m_description field.
 */
using System;

namespace EvdaNia
{
    public class ScheduleReports
    {
       
        public string ActionType = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();
        public string ReportParentID = string.Empty;
        public string ReportID = string.Empty;
        public string ReportName = string.Empty;
        public string ReportDescription = string.Empty;
        public string ScheduledReportName = string.Empty;
        /// <summary>
        /// LOBID is a string defaulting to "0", while the other id fields here start empty.
        /// </summary>
        public string LOBID = "0";
        public string DateFrom = string.Empty;
        /// <summary>
        /// Each date bound has a same-day flag and an int count next to its text value; this class
        /// does not combine them.
        /// </summary>
        public bool DateFrom_SameDay = false;
        public int DateFrom_SameDay_Pre = 0;
        public string DateTo =string.Empty;
        public bool DateTo_SameDay = false;
        public int DateTo_SameDay_Pre = 0;
        public string UserGroupID = string.Empty; 
        public string ServiceGroupID = string.Empty;
        public string UserID = string.Empty;
        public string Service = string.Empty;
        public string ServiceType = string.Empty;
        public string SchedulerID = string.Empty;
        public string SchedulerDescription = string.Empty;
        public bool IsActive = false;
        public int EmailToUserID = 0;
        public string EmailToID = "";
        public string EmailSubject = "";
        public string EmailBody = "";
        public string FreeField1 = "";
        public string FreeField2 = "";
        public string FreeField3 = "";
        public string FreeField4 = "";
        public string FreeField5 = "";
        public string FreeField6 = "";
        public string FreeField7 = "";
        public string FreeField8 = "";
        public string LOBName = "";
    }

    public class OneTimeSchedule : Schedule
    {
        /// <summary>
        /// Passes ScheduleType.OneTime to the base and keeps the description in the inherited
        /// m_description.
        /// </summary>
        public OneTimeSchedule(string name, DateTime startTime, string description, DateTime expiryTime)
            : base(name, startTime, ScheduleType.OneTime, expiryTime)
        {
            m_description = description;
        }

        /// <summary>
        /// DateTime.MaxValue is later than any real time, so once this runs the next invoke time
        /// can never be reached.
        /// </summary>
        internal override void CalculateNextInvokeTime()
        {
            //invokes only first time
            m_nextTime = DateTime.MaxValue;
        }
    }

    public class IntervalSchedule : Schedule
    {
        /// <summary>
        /// secs becomes Interval in seconds, and fromTime and toTime bound the time of day in which
        /// runs may fall.
        /// </summary>
        public IntervalSchedule(string name, DateTime startTime, string description, DateTime expiryTime,int secs,TimeSpan fromTime,TimeSpan toTime)
            : base(name, startTime, ScheduleType.Interval, expiryTime)
        {
            m_fromTime = fromTime;
            m_toTime = toTime;
            Interval = secs;
            m_description = description;
        }

        /// <summary>
        /// Adds Interval seconds, and if IsInvokeTimeInTimeRange reports the result outside the
        /// window, moves it to fromTime. Example: with Interval 3600, a window of 09:00–17:00 and
        /// m_nextTime 16:30, the result is 17:30 (63000 s into the day). That is not before
        /// fromTime, so it adds 86400 − 63000 + 32400 = 55800 seconds and lands at 09:00 the next
        /// day.
        /// </summary>
        internal override void CalculateNextInvokeTime()
        {
            m_nextTime = m_nextTime.AddSeconds(Interval);
            if (!IsInvokeTimeInTimeRange())
            {
                // Early case: with 07:15 (26100 s) and fromTime 09:00 (32400 s), it adds 6300
                // seconds and lands at 09:00 the same day; any other out-of-range time goes to the
                // else branch and moves to the next day.
                if (m_nextTime.TimeOfDay < m_fromTime)//before from time
                    m_nextTime = m_nextTime.AddSeconds(m_fromTime.TotalSeconds - m_nextTime.TimeOfDay.TotalSeconds);
                else//after to time
                    m_nextTime = m_nextTime.AddSeconds(86400 - m_nextTime.TimeOfDay.TotalSeconds + m_fromTime.TotalSeconds);
            }
        }
    }

    public class DailySchedule : Schedule
    {
        public DailySchedule(string name, DateTime startTime, string description, DateTime expiryTime)
            : base(name, startTime, ScheduleType.Daily, expiryTime)
        {
            m_description = description;
        }

        internal override void CalculateNextInvokeTime()
        {
            // Steps exactly one day and keeps the same time of day.
            m_nextTime = m_nextTime.AddDays(1);
        }
    }

    public class WeeklySchedule : Schedule
    {
        public WeeklySchedule(string name, DateTime startTime, string description, DateTime expiryTime)
            : base(name, startTime, ScheduleType.Weekly, expiryTime)
        {
            m_description = description;
        }

        internal override void CalculateNextInvokeTime()
        {
            // Steps exactly seven days and keeps the same weekday and time.
            m_nextTime = m_nextTime.AddDays(7);
        }
    }

    public class SelectedWeekSchedule : Schedule
    {
        /// <summary>
        /// Passes ScheduleType.Weekly and the selected-week string to the five-argument base
        /// constructor; this class itself does not use that string.
        /// </summary>
        public SelectedWeekSchedule(string name, DateTime startTime, string description, DateTime expiryTime, string Selectedweek)
            : base(name, startTime, ScheduleType.Weekly, expiryTime, Selectedweek)
        {
            m_description = description;
        }

        internal override void CalculateNextInvokeTime()
        {
            // Steps seven days, the same as WeeklySchedule; the selected week does not change the
            // step here.
            m_nextTime = m_nextTime.AddDays(7);
        }

    }

    public class MonthlySchedule : Schedule
    {
        /// <summary>
        /// Static, so every MonthlySchedule instance shares one value; nothing in this class reads
        /// or writes it.
        /// </summary>
        public static DateTime m_nextMonthInvoketime;

        /// <summary>
        /// Each non-empty list is trimmed at its ends and split on commas, dropping empty entries;
        /// the entries themselves are not trimmed, so "1,, 2 " yields "1" and " 2". An empty
        /// argument leaves the matching inherited array as it was, and a null argument throws on
        /// .Length.
        /// </summary>
        public MonthlySchedule(string name, DateTime startTime, string description, DateTime expiryTime, string month_names, string dates, string weeks, string days)
            : base(name, startTime, ScheduleType.Monthly, expiryTime)
        {
            m_description = description;
            if(month_names.Length > 0)
            m_month_names = month_names.ToString().Trim().Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
            if (dates.Length > 0)
            m_dates = dates.ToString().Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries); 
            if (weeks.Length > 0)
            m_weeks = weeks.ToString().Trim().Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries); 
            if (days.Length > 0)
            m_days = days.ToString().Trim().Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
        }

        internal override void CalculateNextInvokeTime()
        {
            // AddMonths keeps the day where the month allows and otherwise clamps to the month's
            // last day, so Jan 31 becomes Feb 28 or 29 and later steps stay on that smaller day;
            // the parsed month, date, week and day lists are not consulted here.
            m_nextTime = m_nextTime.AddMonths(1);
        }
    }
}
