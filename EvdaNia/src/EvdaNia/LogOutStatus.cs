/*
 * Logout is 1 and TimerUpdate is 0, so a default value reads as TimerUpdate.
 */
namespace EvdaNia
{
    public enum LogoutStatus :int
    {
        Logout = 1,
        TimerUpdate = 0
    }
}
