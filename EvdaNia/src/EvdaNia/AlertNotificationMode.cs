/*
 * Picks how an alert goes out: None (0, the default), Email or SMS.
 */
namespace EvdaNia
{
    public enum AlertNotificationMode : int
    {
        None = 0,
        Email = 1,
        SMS = 2
    }
}
