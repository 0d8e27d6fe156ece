/*
 * Abstracts a socket so callers can connect, listen, accept, send and receive without depending on
 * a single implementation. Each operation has a blocking form and a Begin/End pair in the standard
 * .NET asynchronous pattern. The IAsyncResult returned by a Begin call is passed to the matching
 * End call, which returns the result. Each instance exposes the ISocketFactory it came from.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace SELLERIX.NetPF3 
{
	internal interface ISocket
	{
		// Properties
		ISocketFactory Factory { get; }
		int Timeout { get; set; }
		int Available { get; }
		bool Connected { get; }
		EndPoint LocalEndPoint { get; }
		EndPoint RemoteEndPoint { get; }
		
		// Methods
		bool Poll(int microSeconds, SelectMode mode);
		SocketState GetConnectionState();

		void Connect(EndPoint remoteEP);
		void Connect(string serverName, int serverPort);

		IAsyncResult BeginConnect(
			EndPoint remoteEP, AsyncCallback callback, object state);

		IAsyncResult BeginConnect(string serverName, int serverPort, 
			AsyncCallback callback, object state);

		void EndConnect(IAsyncResult asyncResult);

		/// <summary>
		/// Listen takes another ISocket as its control socket and returns an EndPoint. Accept then
		/// returns a separate ISocket rather than reusing this one.
		/// </summary>
		EndPoint Listen(ISocket controlSocket);
		IAsyncResult BeginListen(
			ISocket controlSocket, AsyncCallback callback, object state);

		EndPoint EndListen(IAsyncResult asyncResult);

		ISocket Accept();
		IAsyncResult BeginAccept(AsyncCallback callback, object state);
		ISocket EndAccept(IAsyncResult asyncResult);

		int Send(byte[] buffer, int offset, int count, SocketFlags socketFlags);

		IAsyncResult BeginSend(byte[] buffer, int offset, int count, 
			SocketFlags socketFlags, AsyncCallback callback, object state);

		int EndSend(IAsyncResult asyncResult);

		int Receive(byte[] buffer, int offset, int count, 
			SocketFlags socketFlags);

		IAsyncResult BeginReceive(byte[] buffer, int offset, int count, 
			SocketFlags socketFlags, AsyncCallback callback, object state);

		int EndReceive(IAsyncResult asyncResult);

		void Shutdown(SocketShutdown how);
		void Close();
	}
}
