using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using SELLERIX.Security.Cryptography.Pkcs;

namespace SELLERIX.Security.Cryptography
{
	/// <summary>
	/// An object identifier in dotted form ("1.2.840.113549"); Value is the normalized text.
	/// </summary>
	internal class ObjectIdentifier
	{
		private readonly ulong[] _arcs;
		private readonly string _value;

		public ObjectIdentifier(string oid)
		{
			if (oid == null)
				throw new ArgumentNullException("oid");
			string[] parts = oid.Trim().Split('.');
			_arcs = new ulong[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				if (!ulong.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out _arcs[i]))
					throw new CryptographicException(string.Format("Invalid object identifier '{0}'.", oid));
			}
			_value = Check(_arcs, oid);
		}

		private ObjectIdentifier(ulong[] arcs)
		{
			_arcs = arcs;
			_value = Check(arcs, null);
		}

		public string Value
		{
			get { return _value; }
		}

		public override string ToString()
		{
			return _value;
		}

		/// <summary>
		/// Reads a DER-encoded OBJECT IDENTIFIER (tag 06, length, contents).
		/// </summary>
		public static ObjectIdentifier Parse(byte[] data)
		{
			OidNode node = new OidNode();
			Asn1Decoder.Decode(node, data);
			return node.Oid;
		}

		internal static ObjectIdentifier FromContents(byte[] contents)
		{
			List<ulong> arcs = new List<ulong>();
			ulong value = 0;
			for (int i = 0; i < contents.Length; i++)
			{
				if (value > (ulong.MaxValue >> 7))
					throw new CryptographicException("Invalid object identifier encoding.");
				value = (value << 7) | (uint)(contents[i] & 0x7F);
				if ((contents[i] & 0x80) != 0)
					continue;
				if (arcs.Count == 0)
				{
					ulong first = value < 80 ? value / 40 : 2;
					arcs.Add(first);
					arcs.Add(value - 40 * first);
				}
				else
				{
					arcs.Add(value);
				}
				value = 0;
			}
			if (contents.Length == 0 || (contents[contents.Length - 1] & 0x80) != 0)
				throw new CryptographicException("Invalid object identifier encoding.");
			return new ObjectIdentifier(arcs.ToArray());
		}

		internal byte[] ToContents()
		{
			List<byte> contents = new List<byte>();
			for (int i = 1; i < _arcs.Length; i++)
			{
				ulong value = i == 1 ? _arcs[0] * 40 + _arcs[1] : _arcs[i];
				int shift = 63;
				while (shift > 0 && (value >> shift) == 0)
					shift -= 7;
				for (; shift > 0; shift -= 7)
					contents.Add((byte)(0x80 | ((value >> shift) & 0x7F)));
				contents.Add((byte)(value & 0x7F));
			}
			return contents.ToArray();
		}

		private static string Check(ulong[] arcs, string text)
		{
			if (arcs.Length < 2 || arcs[0] > 2 || (arcs[0] < 2 && arcs[1] >= 40))
				throw new CryptographicException(string.Format("Invalid object identifier '{0}'.", text));
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < arcs.Length; i++)
			{
				if (i > 0)
					sb.Append('.');
				sb.Append(arcs[i].ToString(CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}
	}
}
