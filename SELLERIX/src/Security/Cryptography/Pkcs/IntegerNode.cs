using System;
using System.Security.Cryptography;

namespace SELLERIX.Security.Cryptography.Pkcs
{
	/// <summary>
	/// INTEGER; Value is the big-endian two's complement contents.
	/// </summary>
	internal class IntegerNode : PrimitiveNode
	{
		public IntegerNode()
			: base(Asn1Type.Integer, null)
		{
		}

		public IntegerNode(int value)
			: base(Asn1Type.Integer, FromInt32(value))
		{
		}

		/// <summary>
		/// An unsigned big-endian value; a zero byte is put in front when the top bit is set.
		/// </summary>
		public IntegerNode(byte[] unsignedValue)
			: base(Asn1Type.Integer, FromUnsigned(unsignedValue))
		{
		}

		public byte[] Value
		{
			get { return Contents; }
		}

		/// <summary>
		/// The value without the sign byte, as an unsigned big-endian number.
		/// </summary>
		public byte[] ToUnsigned()
		{
			byte[] value = Contents;
			if (value.Length > 1 && value[0] == 0)
			{
				byte[] result = new byte[value.Length - 1];
				Array.Copy(value, 1, result, 0, result.Length);
				return result;
			}
			return (byte[])value.Clone();
		}

		public int ToInt32()
		{
			byte[] value = Contents;
			if (value.Length == 0 || value.Length > 4)
				throw new CryptographicException("The ASN.1 integer does not fit 32 bits.");
			int result = (sbyte)value[0];
			for (int i = 1; i < value.Length; i++)
				result = (result << 8) | value[i];
			return result;
		}

		/// <summary>
		/// True when both arrays hold the same bytes; false when either is null.
		/// </summary>
		public static bool Compare(byte[] a, byte[] b)
		{
			if (a == null || b == null || a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
					return false;
			}
			return true;
		}

		private static byte[] FromInt32(int value)
		{
			byte[] bytes = { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
			int start = 0;
			while (start < 3 && ((bytes[start] == 0 && bytes[start + 1] < 0x80) || (bytes[start] == 0xFF && bytes[start + 1] >= 0x80)))
				start++;
			byte[] result = new byte[4 - start];
			Array.Copy(bytes, start, result, 0, result.Length);
			return result;
		}

		private static byte[] FromUnsigned(byte[] value)
		{
			int start = 0;
			while (start < value.Length - 1 && value[start] == 0)
				start++;
			int pad = value.Length == 0 || value[start] >= 0x80 ? 1 : 0;
			byte[] result = new byte[value.Length - start + pad];
			Array.Copy(value, start, result, pad, value.Length - start);
			return result;
		}
	}
}
