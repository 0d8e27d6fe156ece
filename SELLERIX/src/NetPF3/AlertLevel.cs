/*
 * TLS alert severity byte: 1 means warning and 2 means fatal.
 */
namespace SELLERIX.NetPF3
{
    internal enum AlertLevel : byte
    {
        Warning = 0x01,
        Fatal = 0x02,
    }
}
