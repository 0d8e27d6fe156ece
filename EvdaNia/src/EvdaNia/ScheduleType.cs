/*
 * How a schedule repeats, numbered 1 to 5; zero has no member.
 */
namespace EvdaNia
{
    public enum ScheduleType : int
    {
        OneTime = 1,
        Daily = 2,
        Weekly = 3,
        Interval = 4,
        Monthly = 5
    }
}
