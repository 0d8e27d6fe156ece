namespace SELLERIX.NetPF3
{
	using System.Net.Sockets;
	using SELLERIX.Helpers;
}
