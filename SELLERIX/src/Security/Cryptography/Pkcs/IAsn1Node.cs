/*
 * Receives ASN.1 elements by type, constructed flag and position. It can create child nodes, take
 * content bytes, and write itself to an Asn1Encoder.
 */
namespace SELLERIX.Security.Cryptography.Pkcs
{
	internal interface IAsn1Node
	{
		void Begin(Asn1Type type, bool constructed, int position);
		IAsn1Node CreateNode(Asn1Type type, bool constructed, int position);
		void GrowNode(byte[] buffer, int offset, int count);
		void Finish();
		void Save(Asn1Encoder output);
	}
}
