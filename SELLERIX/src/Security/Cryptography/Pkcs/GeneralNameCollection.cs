using System.Collections.Generic;
using System.Text;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// GeneralNames ::= SEQUENCE OF GeneralName (RFC 5280, 4.2.1.6). Each name is kept encoded;
	/// rfc822Name [1], dNSName [2] and uniformResourceIdentifier [6] are read as IA5 text.
	/// </summary>
	internal class GeneralNameCollection : CryptographicCollection, IAsn1Node
	{
		public GeneralNameCollection()
			: base(Asn1Type.Sequence)
		{
		}

		IAsn1Node IAsn1Node.CreateNode(Asn1Type type, bool constructed, int position)
		{
			RawNode node = new RawNode();
			Add(node);
			return node;
		}

		public void Add(string name, GeneralNameKind kind)
		{
			Asn1Encoder encoder = new Asn1Encoder();
			encoder.WriteElement(0x80, (int)kind, Encoding.ASCII.GetBytes(name));
			Add(new RawNode(encoder.ToArray()));
		}

		public string[] GetNames(GeneralNameKind kind)
		{
			List<string> names = new List<string>();
			foreach (RawNode node in this)
			{
				byte[] value = node.Value;
				int pos = 0;
				Asn1Decoder.Header header = Asn1Decoder.ReadHeader(value, ref pos, value.Length);
				if (header.Class == 2 && !header.Constructed && header.Number == (int)kind)
					names.Add(Encoding.ASCII.GetString(value, pos, header.Length));
			}
			return names.ToArray();
		}
	}
}
