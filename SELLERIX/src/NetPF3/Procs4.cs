/*
 * ProxySocks4 resolves host names locally; ProxySocks4a sends unparsed names for the proxy to
 * resolve.
 */
namespace SELLERIX.NetPF3
{
	using System.Net.Sockets;
	using SELLERIX.Helpers;
	
	internal class ProxySocks4 : ProxySocks4Base
	{
		public ProxySocks4() : base(false) { }
	}
	
	internal class ProxySocks4a : ProxySocks4Base
	{
		public ProxySocks4a() : base(true) { }
	}
}
