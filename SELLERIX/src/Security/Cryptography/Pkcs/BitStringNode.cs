using System;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// BIT STRING of whole octets; Value is the data without the unused-bits octet.
	/// </summary>
	internal class BitStringNode : PrimitiveNode
	{
		private byte[] _value;

		public BitStringNode()
			: base(Asn1Type.BitString, null)
		{
		}

		public BitStringNode(byte[] value)
			: base(Asn1Type.BitString, Prefix(value))
		{
			_value = value;
		}

		public byte[] Value
		{
			get { return _value; }
		}

		public override void Finish()
		{
			base.Finish();
			if (Contents.Length == 0)
				throw new System.Security.Cryptography.CryptographicException("Invalid ASN.1 bit string.");
			_value = new byte[Contents.Length - 1];
			Array.Copy(Contents, 1, _value, 0, _value.Length);
		}

		private static byte[] Prefix(byte[] value)
		{
			byte[] contents = new byte[value.Length + 1];
			value.CopyTo(contents, 1);
			return contents;
		}
	}
}
