/*
 * Availability of a command as one of four values, No, Yes, Unknown or NotSupported, numbered 0 to
 * 3.
 */
namespace SELLERIX {
    internal enum CommandAvailabilityState {
        No,
        Yes,
        Unknown,
        NotSupported
    }
}
