using System;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// SSH message: Write serializes the payload (message id first) in the wire format of RFC 4251,
	/// section 5. Integers are big-endian, strings and byte blocks carry a uint32 length prefix.
	/// </summary>
	internal abstract class Packet
	{
		/// <summary>
		/// Messages that are only received do not override this.
		/// </summary>
		public virtual void Write(EnhancedMemoryStream output)
		{
			throw new NotSupportedException();
		}

		public static void Write(EnhancedMemoryStream output, byte value)
		{
			output.WriteByte(value);
		}

		public static void Write(EnhancedMemoryStream output, bool value)
		{
			output.WriteByte(value ? (byte)1 : (byte)0);
		}

		public static void Write(EnhancedMemoryStream output, uint value)
		{
			output.WriteByte((byte)(value >> 24));
			output.WriteByte((byte)(value >> 16));
			output.WriteByte((byte)(value >> 8));
			output.WriteByte((byte)value);
		}

		/// <summary>
		/// A null string is written as an empty one.
		/// </summary>
		public static void Write(EnhancedMemoryStream output, string value)
		{
			byte[] data = output.Encoding.GetBytes(value ?? "");
			Write(output, data, 0, data.Length, false);
		}

		/// <summary>
		/// A name-list: the names joined by commas, as one string.
		/// </summary>
		public static void Write(EnhancedMemoryStream output, string[] values)
		{
			Write(output, string.Join(",", values));
		}

		/// <summary>
		/// Writes each argument by its type: string, uint, int (as uint32), bool, byte or byte[]
		/// (length-prefixed).
		/// </summary>
		public static void Write(EnhancedMemoryStream output, object[] values)
		{
			foreach (object value in values)
			{
				if (value is string) Write(output, (string)value);
				else if (value is uint) Write(output, (uint)value);
				else if (value is int) Write(output, (uint)(int)value);
				else if (value is bool) Write(output, (bool)value);
				else if (value is byte) Write(output, (byte)value);
				else if (value is byte[]) Write(output, (byte[])value, false);
				else throw new NotSupportedException();
			}
		}

		/// <summary>
		/// raw writes the bytes alone; otherwise they are preceded by their uint32 length.
		/// </summary>
		public static void Write(EnhancedMemoryStream output, byte[] value, bool raw)
		{
			Write(output, value, 0, value.Length, raw);
		}

		public static void Write(EnhancedMemoryStream output, byte[] value, int offset, int count, bool raw)
		{
			if (!raw)
				Write(output, (uint)count);
			output.Write(value, offset, count);
		}
	}
}
