using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// Writes the DER encoding of IAsn1Node trees: definite, shortest lengths. Between BeginDer and
	/// EndDer the elements of a SET are also sorted by their encodings (X.690, 11.6).
	/// </summary>
	internal class Asn1Encoder
	{
		private readonly MemoryStream _output = new MemoryStream();
		private int _der;

		public static byte[] Encode(IAsn1Node node)
		{
			Asn1Encoder encoder = new Asn1Encoder();
			node.Save(encoder);
			return encoder.ToArray();
		}

		public byte[] ToArray()
		{
			return _output.ToArray();
		}

		public void BeginDer()
		{
			_der++;
		}

		public void EndDer()
		{
			_der--;
		}

		public void WriteSequence(params IAsn1Node[] nodes)
		{
			WriteConstructed(Asn1Type.Sequence, nodes);
		}

		public void WriteConstructed(Asn1Type type, IList nodes)
		{
			List<byte[]> parts = new List<byte[]>();
			int length = 0;
			foreach (IAsn1Node node in nodes)
			{
				byte[] part = EncodeChild(node);
				parts.Add(part);
				length += part.Length;
			}
			if (_der > 0 && type == Asn1Type.Set)
				parts.Sort(CompareEncodings);
			WriteHeader(0x20, (int)type, length);
			foreach (byte[] part in parts)
				_output.Write(part, 0, part.Length);
		}

		/// <summary>
		/// The node's encoding with its tag replaced by the context-specific tag [tag]; the
		/// constructed bit stays.
		/// </summary>
		public void WriteImplicit(int tag, IAsn1Node node)
		{
			byte[] encoding = EncodeChild(node);
			int pos = 0;
			Asn1Decoder.Header h = Asn1Decoder.ReadHeader(encoding, ref pos, encoding.Length);
			WriteHeader(0x80 | (h.Constructed ? 0x20 : 0), tag, encoding.Length - pos);
			_output.Write(encoding, pos, encoding.Length - pos);
		}

		/// <summary>
		/// A constructed context-specific [tag] holding the node's encoding.
		/// </summary>
		public void WriteExplicit(int tag, IAsn1Node node)
		{
			byte[] encoding = EncodeChild(node);
			WriteHeader(0xA0, tag, encoding.Length);
			_output.Write(encoding, 0, encoding.Length);
		}

		public void WritePrimitive(Asn1Type type, byte[] contents)
		{
			WriteHeader(0, (int)type, contents.Length);
			_output.Write(contents, 0, contents.Length);
		}

		/// <summary>
		/// An element with the given class and constructed bits (the high three bits of the first
		/// identifier octet) and tag number.
		/// </summary>
		internal void WriteElement(int classBits, int number, byte[] contents)
		{
			WriteHeader(classBits, number, contents.Length);
			_output.Write(contents, 0, contents.Length);
		}

		/// <summary>
		/// Writes an element that is already encoded.
		/// </summary>
		public void WriteRaw(byte[] encoding)
		{
			_output.Write(encoding, 0, encoding.Length);
		}

		private byte[] EncodeChild(IAsn1Node node)
		{
			Asn1Encoder encoder = new Asn1Encoder();
			encoder._der = _der;
			node.Save(encoder);
			return encoder.ToArray();
		}

		private void WriteHeader(int classBits, int number, int length)
		{
			if (number < 0x1F)
			{
				_output.WriteByte((byte)(classBits | number));
			}
			else
			{
				_output.WriteByte((byte)(classBits | 0x1F));
				int shift = 28;
				while (shift > 0 && (number >> shift) == 0)
					shift -= 7;
				for (; shift > 0; shift -= 7)
					_output.WriteByte((byte)(0x80 | ((number >> shift) & 0x7F)));
				_output.WriteByte((byte)(number & 0x7F));
			}
			if (length < 0x80)
			{
				_output.WriteByte((byte)length);
				return;
			}
			int count = length > 0xFFFFFF ? 4 : length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1;
			_output.WriteByte((byte)(0x80 | count));
			for (int i = count - 1; i >= 0; i--)
				_output.WriteByte((byte)(length >> (8 * i)));
		}

		private static int CompareEncodings(byte[] a, byte[] b)
		{
			int n = a.Length < b.Length ? a.Length : b.Length;
			for (int i = 0; i < n; i++)
			{
				if (a[i] != b[i])
					return a[i] - b[i];
			}
			return a.Length - b.Length;
		}
	}
}
