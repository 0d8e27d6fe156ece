/*
 * Log image colour modes 1 to 3; zero has no member.
 */
namespace EvdaNia
{
    public enum LogImageType : int
    {
        Colored = 1,
        BlackANDWhite = 2,
        GrayScaled = 3
    }
}
