/*
 * Factory contract that builds a ServerSocket from a port, a backlog and a bind address.
 */
using CYSALIO.LPF.java.net;

namespace CYSALIO.LPF.sch
{
    public interface ServerSocketFactory
    {
        CYSALIO.LPF.java.net.ServerSocket createServerSocket(int port, int backlog, InetAddress bindAddr);
    }
}
