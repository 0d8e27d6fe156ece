/*
 * Scheduler event kinds 0 to 3, so a default value reads as CREATED.
 */
namespace EvdaNia
{
    public enum SchedulerEventType : int
    {
        CREATED = 0,
        DELETED = 1,
        INVOKED = 2,
        UPDATED = 3
    }
}
