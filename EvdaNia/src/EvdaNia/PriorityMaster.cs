/*
 * Priorities 1 to 3, with None at 0 as the default.
 */
namespace EvdaNia
{
    public enum PriorityMaster : int
    {
        None = 0,
        Priority1 = 1,
        Priority2 = 2,
        Priority3 = 3
    }
}
