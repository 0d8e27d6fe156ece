using System.Security.Cryptography.X509Certificates;
using System.Text;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Certificates
{
	/// <summary>
	/// An X.501 Name over the framework's X500DistinguishedName; ToString is its text form
	/// ("CN=host, O=Org").
	/// </summary>
	internal class DistinguishedName
	{
		private readonly X500DistinguishedName _name;

		public DistinguishedName(byte[] encodedName)
		{
			_name = new X500DistinguishedName(encodedName);
		}

		public byte[] ToArray()
		{
			return (byte[])_name.RawData.Clone();
		}

		public override string ToString()
		{
			return _name.Name;
		}

		/// <summary>
		/// The same name with every string value trimmed and its inner runs of white space
		/// collapsed to one space (RFC 5280, 7.1), so names that differ only in spacing compare
		/// equal. Values of other types stay as they are.
		/// </summary>
		public DistinguishedName Normalize()
		{
			RdnSequence name = new RdnSequence();
			Asn1Decoder.Decode(name, _name.RawData);
			RdnSequence normalized = new RdnSequence();
			for (int i = 0; i < name.Count; i++)
			{
				RelativeDistinguishedName rdn = new RelativeDistinguishedName();
				for (int j = 0; j < name[i].Count; j++)
				{
					AttributeTypeAndValue atv = name[i][j];
					rdn.Add(new AttributeTypeAndValue(atv.Type, new RawNode(NormalizeValue(atv.Value))));
				}
				normalized.Add(rdn);
			}
			return new DistinguishedName(Asn1Encoder.Encode(normalized));
		}

		private static byte[] NormalizeValue(byte[] value)
		{
			int pos = 0;
			Asn1Decoder.Header header = Asn1Decoder.ReadHeader(value, ref pos, value.Length);
			Encoding encoding;
			switch (header.Class == 0 && !header.Constructed ? header.Number : -1)
			{
				case 12: encoding = Encoding.UTF8; break;
				case 19: case 22: case 26: encoding = Encoding.ASCII; break;
				case 30: encoding = Encoding.BigEndianUnicode; break;
				default: return value;
			}
			string text = encoding.GetString(value, pos, header.Length);
			StringBuilder sb = new StringBuilder();
			foreach (string part in text.Split(new[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(part);
			}
			Asn1Encoder encoder = new Asn1Encoder();
			encoder.WriteElement(0, header.Number, encoding.GetBytes(sb.ToString()));
			return encoder.ToArray();
		}
	}
}
