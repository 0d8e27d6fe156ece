namespace SELLERIX.NetPF3
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
	using SELLERIX.Helpers;

	/// <summary>
	/// SOCKS4 client (and SOCKS4a, which lets the proxy resolve the host name): asks the proxy that
	/// a socket is connected to for a connection to host:port.
	/// </summary>
	internal abstract class ProxySocks4Base
	{
		private readonly bool _socks4a;

		protected ProxySocks4Base(bool socks4a)
		{
			_socks4a = socks4a;
		}

		/// <summary>
		/// Sends the CONNECT request (VN 4, CD 1, port, IPv4 address, user id, NUL; SOCKS4a sends
		/// address 0.0.0.1 and the host name after the user id) and reads the 8-byte reply, in
		/// which code 90 grants the request.
		/// </summary>
		public void Connect(Socket socket, string host, int port, string userName)
		{
			byte[] address;
			IPAddress ip;
			if (IPAddress.TryParse(host, out ip) || !_socks4a)
			{
				if (ip == null)
				{
					IPAddress[] addresses;
					try
					{
						addresses = Dns.GetHostAddresses(host);
					}
					catch (SocketException e)
					{
						throw new ProxySocketException(ProxySocketStrings.ResolveFailed, ProxySocketExceptionStatus.UnknownHost, e);
					}
					ip = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork);
					if (ip == null)
						throw new ProxySocketException(ProxySocketStrings.ResolveFailed, ProxySocketExceptionStatus.UnknownHost, null);
				}
				if (ip.AddressFamily != AddressFamily.InterNetwork)
					throw new ProxySocketException(ProxySocketStrings.SocksUnsupportedIpv6, ProxySocketExceptionStatus.ProtocolError, null);
				address = ip.GetAddressBytes();
				host = null;
			}
			else
			{
				address = new byte[] { 0, 0, 0, 1 };
			}

			var request = new System.IO.MemoryStream();
			request.WriteByte(4);
			request.WriteByte(1);
			request.WriteByte((byte)(port >> 8));
			request.WriteByte((byte)port);
			request.Write(address, 0, 4);
			byte[] user = Encoding.ASCII.GetBytes(userName ?? "");
			request.Write(user, 0, user.Length);
			request.WriteByte(0);
			if (host != null)
			{
				byte[] name = Encoding.ASCII.GetBytes(host);
				request.Write(name, 0, name.Length);
				request.WriteByte(0);
			}
			socket.Send(request.ToArray());

			byte[] reply = new byte[8];
			for (int received = 0; received < reply.Length; )
			{
				int n = socket.Receive(reply, received, reply.Length - received, SocketFlags.None);
				if (n == 0)
					throw new ProxySocketException(ProxySocketStrings.SocketNotConnected, ProxySocketExceptionStatus.ConnectionClosed, null);
				received += n;
			}
			if (reply[0] != 0)
				throw new ProxySocketException(ProxySocketStrings.UnsupportedProtocol, ProxySocketExceptionStatus.InvalidResponse, null);
			if (reply[1] != 90)
				throw new ProxySocketException(string.Format(ProxySocketStrings.Socks4RequestFailed, reply[1]), ProxySocketExceptionStatus.ProtocolError, null);
		}
	}

	/// <summary>
	/// A proxy failure, with its status.
	/// </summary>
	[Serializable]
	internal class ProxySocketException : Exception
	{
		private readonly ProxySocketExceptionStatus _status;

		public ProxySocketException(string message, ProxySocketExceptionStatus status, Exception innerException)
			: base(message, innerException)
		{
			_status = status;
		}

		public ProxySocketExceptionStatus Status
		{
			get { return _status; }
		}
	}
}
