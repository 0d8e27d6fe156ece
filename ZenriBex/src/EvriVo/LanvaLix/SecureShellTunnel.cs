using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using SELLERIX.NetPF3;

namespace EvriVo.LanvaLix
{
    /// <summary>
    /// Abstract class representing SecureShell tunnel.
    /// </summary>
    public abstract class SecureShellTunnel
    {
        // A list of currently connected clients sockets used to relay/tunnel messages
        private readonly object _syncLock = new Object();
        /// <summary>
        /// Guarded by _syncLock. StartTunnelling adds to it on the listener thread and Close
        /// removes from it on relay threads. StopTunnelling closes whatever is still in it.
        /// </summary>
        private List<Socket> _connectedSockets = new List<Socket>();

        // Size of the SecureShell channel buffer
        private const int ChannelBufferSize = 1024 * 4;

        /// <summary>
        /// Start a specific SecureShell tunnel.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Stop tunneling client/server messages and release all resources used by this tunnel.
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Start receiver and sender thread to relay/tunnel client/server messages.
        /// </summary>
        /// <param name="socket">Client requests/server response tunnel socket.</param>
        /// <param name="channel">SecureShell tunnel channel object.</param>
        protected void StartTunnelling(Socket socket, SecureShellChannel channel)
        {
            // The listener thread adds here while relay threads may be removing in Close at the
            // same time.
            lock (_syncLock)
                // Hang onto the socket for subsequent closing, when needed
                _connectedSockets.Add(socket);

            // Start thread to receive message from remote socket via SecureShell channel
            Thread receiveThread = new Thread(new ParameterizedThreadStart(StartReceiver));
            // Layout is fixed: [0] socket, [1] channel. StartReceiver and StartSender cast in that
            // order. Both threads share the same socket and channel.
            object[] args = new object[] { socket, channel };
            receiveThread.Start(args);

            // Start thread to send message to remote socket via SecureShell channel
            Thread sendThread = new Thread(new ParameterizedThreadStart(StartSender));
            args = new object[] { socket, channel };
            sendThread.Start(args);
        }

        /// <summary>
        /// Stop tunneling client/server messages and release all resources used by this tunnel.
        /// </summary>
        protected void StopTunnelling()
        {
            // The foreach holds _syncLock, so a relay thread woken by a close blocks in Close
            // until the loop ends. The list therefore never changes during enumeration.
            lock (_syncLock)
            {
                // Close all client/server tunneling sockets
                foreach (Socket connectedSocket in _connectedSockets)
                    try
                    {
                        // Closing the socket makes the pending Receive or Send in both relay
                        // threads fail, which sends them into Close.
                        connectedSocket.Close();
                    }
                    catch (SocketException)
                    {
                    }
                // Taken out of the list as they are closed, so their sender threads take the
                // failed Receive as the end.
                _connectedSockets.Clear();
            }
        }

        /// <summary>
        /// Receive messages from the remote socket via a SecureShell channel.
        /// </summary>
        /// <param name="arg">Arguments consist of a client request/server response socket, tunnel channel object.</param>
        private void StartReceiver(Object arg)
        {
            // Get arguments
            object[] args = arg as object[];
            // Must match the array order built in StartTunnelling.
            Socket socket = (Socket)args[0];
            SecureShellChannel channel = (SecureShellChannel)args[1];

            // Buffer used to read message from SecureShell channel
            byte[] buffer = new byte[ChannelBufferSize];

            // Read the message from a SecureShell channel
            try
            {
                // Relays channel to socket until the channel reports 0 bytes or an exception ends
                // the loop.
                while (true)
                {
                    // This read is blocking this thread until message is available from SecureShell channel.
                    int bytesReceived = channel.Receive(buffer, 0, buffer.Length);

                    // Client/server closed the connection, time to quit.
                    if (bytesReceived == 0) break;

                    // This write may be blocking this while message is being relayed to its destination.
                    // Such message could be segmented into more manageable smaller messages.
                    socket.Send(buffer, 0, bytesReceived, SocketFlags.None);
                }
            }
            catch (ObjectDisposedException) { Close(socket, channel); }
            catch (SocketException e)
            {
                // Closes before deciding to rethrow, so the pair is released even when the
                // exception escapes. 10054 (connection reset) and 10053 (connection aborted) are
                // treated as a normal end. An exception that escapes a thread ends the process.
                Close(socket, channel);
                // When tunneling has completed, this exception may be raised but can safely be ignored
                if (e.ErrorCode != 10054 && e.ErrorCode != 10053)
                    // An error occurred when attempting to access the socket.
                    throw;
            }
            catch (SecureShellException e)
            {
                // A closed connection is a normal end, as on the sender side.
                Close(socket, channel);
                // When tunneling has completed, this exception may be raised but can safely be ignored
                if (e.Status != SecureShellExceptionStatus.ConnectionClosed)
                    // An error occurred when attempting to access the SecureShell channel.
                    throw;
            }

            // Close runs from both the receiver and the sender thread for the same pair, and can
            // run twice on this thread after a handled exception.
            Close(socket, channel);
        }

        /// <summary>
        /// Send messages to the remote socket via a secure shell channel.
        /// </summary>
        /// <param name="arg">Arguments consist of a client request/server response socket, tunnel channel object.</param>
        private void StartSender(Object arg)
        {
            // Get arguments
            object[] args = arg as object[];
            Socket socket = (Socket)args[0];
            SecureShellChannel channel = (SecureShellChannel)args[1];

            // Buffer used to read message from socket
            byte[] buffer = new byte[ChannelBufferSize];

            // Read the message from a socket
            try
            {
                while (true)
                {
                    // This read is blocking this thread until message is received from client/server.
                    int bytesReceived = socket.Receive(buffer);
                    // Client/server closed the connection, time to quit.
                    if (bytesReceived == 0) break;

                    // This write may be blocking this while message is being relayed to its secure shell destination.
                    // Such message could be segmented into more manageable smaller messages.
                    channel.Send(buffer, 0, bytesReceived);
                }
            }
            catch (ObjectDisposedException) { }
            catch (SocketException e)
            {
                // A socket no longer in the list was closed under the blocking Receive by the
                // receiver or by StopTunnelling: the end of the pair, whatever code Receive gives.
                bool closedByTunnel;
                lock (_syncLock)
                    closedByTunnel = !_connectedSockets.Contains(socket);
                // When tunneling has completed, this exception may be raised but can safely be ignored
                if (e.ErrorCode != 10054 && e.ErrorCode != 10053 && !closedByTunnel)
                    // An error occurred when attempting to access the socket.
                    throw;
            }
            catch (SecureShellException e)
            {
                // When tunneling has completed, this exception may be raised but can safely be ignored
                if (e.Status != SecureShellExceptionStatus.ConnectionClosed)
                    // An error occurred when attempting to access the secure shell channel.
                    throw;
            }

            // Ends the pair from the sending side. Close is written to tolerate the receiver
            // closing the same pair.
            Close(socket, channel);
        }

        /// <summary>
        /// Close the SecureShell channel and remote machine socket connection.
        /// </summary>
        /// <param name="socket">Network socket.</param>
        /// <param name="channel">SecureShell tunnel channel object.</param>
        private void Close(Socket socket, SecureShellChannel channel)
        {
            // Removed before it is closed, so the sender thread woken by the close finds it gone.
            lock (_syncLock)
            {
                // Remove the socket from the list of connected sockets
                int indexOfSocket = _connectedSockets.IndexOf(socket);
                // -1 when the other relay thread or an earlier call already removed the socket.
                if (indexOfSocket != -1)
                    _connectedSockets.RemoveAt(indexOfSocket);
            }

            // Locking on the socket lets only one relay thread close the pair at a time, so the
            // socket and channel are closed together.
            lock (socket)
            {
                // Close the sockets and underlying streams
                socket.Close();
                // Close the SecureShell channel and underyling SecureShell streams.
                channel.Close();
            }
        }
    }
}
