using System;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// BER decoder that walks an encoding and drives the IAsn1Node callbacks: Begin, then
	/// CreateNode for each child of a constructed element (or GrowNode with the contents of a
	/// primitive one), then Finish. A universal child is offered at its index among its siblings;
	/// a context-specific child [n] as Tagged at 0x10000 + n (application 0x20000 + n, private
	/// 0x30000 + n). A child for which CreateNode returns null is skipped.
	/// </summary>
	internal static class Asn1Decoder
	{
		internal struct Header
		{
			public int Class;
			public bool Constructed;
			public int Number;
			/// <summary>-1 for the indefinite form.</summary>
			public int Length;
		}

		public static void Decode(IAsn1Node node, byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			Decode(node, data, 0, data.Length);
		}

		public static void Decode(IAsn1Node node, byte[] data, int offset, int count)
		{
			if (node == null)
				throw new ArgumentNullException("node");
			int pos = offset;
			Header header = ReadHeader(data, ref pos, offset + count);
			DecodeElement(node, data, header, pos, offset + count, 0);
		}

		/// <summary>
		/// Throws unless the element read has the expected type. SEQUENCE and SET must be
		/// constructed and the other universal types primitive; AnyString and AnyTime accept any
		/// string or time type, Unknown accepts everything.
		/// </summary>
		public static void CheckType(Asn1Type expected, Asn1Type actual, bool constructed)
		{
			bool ok;
			switch (expected)
			{
				case Asn1Type.Unknown:
					return;
				case Asn1Type.AnyString:
					ok = !constructed && IsString(actual);
					break;
				case Asn1Type.AnyTime:
					ok = !constructed && (actual == Asn1Type.UtcTime || actual == Asn1Type.GeneralizedTime);
					break;
				case Asn1Type.Sequence:
				case Asn1Type.Set:
					ok = constructed && actual == expected;
					break;
				case Asn1Type.Tagged:
					ok = actual == Asn1Type.Tagged;
					break;
				default:
					ok = !constructed && actual == expected;
					break;
			}
			if (!ok)
				throw new CryptographicException(string.Format("Invalid ASN.1 data: {0} expected, {1}{2} found.", expected, constructed ? "constructed " : "", actual));
		}

		internal static bool IsString(Asn1Type type)
		{
			switch ((int)type)
			{
				case 12: case 18: case 19: case 20: case 22: case 25: case 26: case 27: case 28: case 30:
					return true;
				default:
					return false;
			}
		}

		internal static Header ReadHeader(byte[] data, ref int pos, int end)
		{
			if (pos >= end)
				throw Malformed();
			Header h;
			int b = data[pos++];
			h.Class = b >> 6;
			h.Constructed = (b & 0x20) != 0;
			h.Number = b & 0x1F;
			if (h.Number == 0x1F)
			{
				h.Number = 0;
				do
				{
					if (pos >= end || h.Number > 0xFFFFFF)
						throw Malformed();
					b = data[pos++];
					h.Number = (h.Number << 7) | (b & 0x7F);
				} while ((b & 0x80) != 0);
			}
			if (pos >= end)
				throw Malformed();
			int length = data[pos++];
			if (length == 0x80)
			{
				if (!h.Constructed)
					throw Malformed();
				length = -1;
			}
			else if (length > 0x80)
			{
				int n = length & 0x7F;
				if (n > 4 || end - pos < n)
					throw Malformed();
				length = 0;
				for (int i = 0; i < n; i++)
					length = (length << 8) | data[pos++];
				if (length < 0)
					throw Malformed();
			}
			if (length > end - pos)
				throw Malformed();
			h.Length = length;
			return h;
		}

		internal static Asn1Type TypeOf(Header h)
		{
			return h.Class == 0 ? (Asn1Type)h.Number : Asn1Type.Tagged;
		}

		private static int PositionOf(Header h, int index)
		{
			switch (h.Class)
			{
				case 0: return index;
				case 2: return 0x10000 + h.Number;
				case 1: return 0x20000 + h.Number;
				default: return 0x30000 + h.Number;
			}
		}

		private static int DecodeElement(IAsn1Node node, byte[] data, Header h, int pos, int end, int position)
		{
			node.Begin(TypeOf(h), h.Constructed, position);
			if (h.Constructed)
			{
				int limit = h.Length < 0 ? end : pos + h.Length;
				int index = 0;
				while (true)
				{
					if (h.Length >= 0 && pos >= limit)
						break;
					if (h.Length < 0)
					{
						if (pos + 2 > limit)
							throw Malformed();
						if (data[pos] == 0 && data[pos + 1] == 0)
						{
							pos += 2;
							break;
						}
					}
					Header child = ReadHeader(data, ref pos, limit);
					int childPosition = PositionOf(child, index++);
					IAsn1Node childNode = node.CreateNode(TypeOf(child), child.Constructed, childPosition) ?? DummyNode.Value;
					pos = DecodeElement(childNode, data, child, pos, limit, childPosition);
				}
			}
			else
			{
				node.GrowNode(data, pos, h.Length);
				pos += h.Length;
			}
			node.Finish();
			return pos;
		}

		private static CryptographicException Malformed()
		{
			return new CryptographicException("Invalid ASN.1 encoding.");
		}
	}
}
