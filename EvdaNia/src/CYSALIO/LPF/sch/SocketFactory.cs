using CYSALIO.LPF.java.net;

namespace CYSALIO.LPF.sch
{
    /// <summary>
    /// A socket factory interface defining the API used for SSH connections.
    /// </summary>
    public interface SocketFactory
    {
        /// <summary>
        /// Creates a <see cref="Socket"/> to the specified host on the specified port.
        /// </summary>
        /// <param name="host">The host to connect.</param>
        /// <param name="port">The port to connect.</param>
        /// <returns>A <see cref="Socket"/> connected the the specified host on the specified port.</returns>
        Socket createSocket(string host, int port);

        /// <summary>
        /// Gets an input stream for reading from this socket.
        /// </summary>
        /// <param name="socket">The <see cref="Socket"/> to return the <see cref="System.IO.Stream"/> from.</param>
        /// <returns>A <see cref="System.IO.Stream"/> for reading from this <see cref="Socket"/>.</returns>
        System.IO.Stream getInputStream(Socket socket);

        /// <summary>
        /// Gets output stream for writing to this
        /// <see cref="Socket"/>.
        /// </summary>
        /// <param name="socket">The <see cref="Socket"/> to return the <see cref="System.IO.Stream"/> from.</param>
        /// <returns>A <see cref="System.IO.Stream"/> for writing to this <see cref="Socket"/>.</returns>
        System.IO.Stream getOutputStream(Socket socket);
    }
}
