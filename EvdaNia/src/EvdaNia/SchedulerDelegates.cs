/*
 * Invoke receives a schedule name; SchedulerEventDelegate also receives the event kind.
 */
namespace EvdaNia
{
    public delegate void Invoke(string scheduleName);

    public delegate void SchedulerEventDelegate(SchedulerEventType type, string scheduleName);
}
