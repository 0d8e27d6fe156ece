/*
 * Contract for a proxy that connects to a host and port through a SocketFactory with a timeout,
 * then exposes its streams and socket and can be closed.
 */
using System;

using CYSALIO.LPF.java.net;
using CYSALIO.LPF.java.lang;

namespace CYSALIO.LPF.sch
{
    public interface Proxy
    {
        void connect(SocketFactory socket_factory, CYSALIO.LPF.java.String host, int port, int timeout);

        System.IO.Stream getInputStream();
        System.IO.Stream getOutputStream();
        Socket getSocket();
        void close();
    }
}
