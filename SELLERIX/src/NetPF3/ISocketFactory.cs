/*
 * Creates ISocket instances; each socket reports its factory back through its Factory property.
 */
namespace SELLERIX.NetPF3
{
	internal interface ISocketFactory
	{
		ISocket CreateSocket();
	}
}
