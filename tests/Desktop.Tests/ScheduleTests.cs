using System;
using System.Reflection;
using EvdaNia;
using Xunit;

namespace Desktop.Tests
{
    public class ScheduleTests
    {
        private static DateTime Next(Schedule schedule)
        {
            typeof(Schedule).GetMethod("CalculateNextInvokeTime", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(schedule, null);
            return schedule.NextInvokeTime;
        }

        [Fact]
        public void CalendarKindsAdvanceByTheirPeriod()
        {
            DateTime start = new DateTime(2031, 1, 31, 10, 0, 0), expiry = start.AddYears(1);

            Assert.Equal(DateTime.MaxValue, Next(new OneTimeSchedule("o", start, "", expiry)));
            Assert.Equal(start.AddDays(1), Next(new DailySchedule("d", start, "", expiry)));
            Assert.Equal(start.AddDays(7), Next(new WeeklySchedule("w", start, "", expiry)));
            Assert.Equal(start.AddDays(7), Next(new SelectedWeekSchedule("s", start, "", expiry, "2")));
            Assert.Equal(new DateTime(2031, 2, 28, 10, 0, 0), Next(new MonthlySchedule("m", start, "", expiry, "Jan,Feb", "31", "", "")));
        }

        [Fact]
        public void IntervalStaysInsideItsDailyWindow()
        {
            DateTime day = new DateTime(2031, 3, 10);
            IntervalSchedule schedule = new IntervalSchedule("i", day.AddHours(16), "", day.AddYears(1), 1800, TimeSpan.FromHours(9), TimeSpan.FromHours(17));

            Assert.Equal(day.AddHours(16.5), Next(schedule));
            Assert.Equal(day.AddDays(1).AddHours(9), Next(schedule)); // 17:00 is outside: next day's 09:00

            schedule.NextInvokeTime = day.AddHours(8);
            Assert.Equal(day.AddHours(9), Next(schedule)); // 08:30 is early: the same day's 09:00
        }

        [Fact]
        public void IntervalRunsThroughAnOvernightWindow()
        {
            DateTime day = new DateTime(2031, 3, 10);
            IntervalSchedule schedule = new IntervalSchedule("n", day.AddHours(23), "", day.AddYears(1), 1800, TimeSpan.FromHours(22), TimeSpan.FromHours(6));

            Assert.Equal(day.AddHours(23.5), Next(schedule));

            schedule.NextInvokeTime = day.AddHours(6);
            Assert.Equal(day.AddHours(22), Next(schedule)); // 06:30 is past the window: 22:00 that day
        }
    }
}
