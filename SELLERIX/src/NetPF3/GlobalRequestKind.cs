/*
 * Three kinds of global request: general, and TCP forwarding with or without a port.
 */
namespace SELLERIX.NetPF3
{
    internal enum GlobalRequestKind
    {
        General,
        TcpForwardWithPort,
        TcpForwardWithoutPort
    }
}
