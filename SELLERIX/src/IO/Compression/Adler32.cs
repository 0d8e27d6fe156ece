using System;



namespace SELLERIX.IO.Compression
{
	/// <summary>
	/// Adler32 checksum algorithm implementation.
	/// </summary>
	internal abstract class Adler32 
	{
		/// <summary>
		/// Modulo used to reduce the sum.
		/// </summary>
		private const int Modulo = 65521;

		/// <summary>
		/// Maximal number of iterations without modulo. Number 5552 is NMAX from ZLib.
		/// </summary>
		private const int MaxWithoutModulo = 5552;

		/// <summary>
		/// Calculates a new Adler32 checksum by updating the given checksum with more data.
		/// </summary>
		/// <param name="adler32">Current value of Adler32 checksum.</param>
		/// <param name="buffer">Buffer with new data.</param>
		/// <param name="offset">Position where the new data begin.</param>
		/// <param name="count">Size of new data in bytes.</param>
		/// <returns>New Adler32 checksum.</returns>
		/// <exception cref="ArgumentException">The sum of offset and count is larger than the buffer length.</exception>
		/// <remarks>
		/// Implementation in this method is based on implementation in the ZLib library.
		/// Original code is in <tt>adler32.c</tt>.
		/// </remarks>
		public static uint Update(uint adler32, byte[] buffer, int offset, int count)
		{
			// Only the upper bound is checked; a negative offset or count is not rejected here and
			// a negative count leaves the checksum unchanged.
			int end = offset + count;
			if (end > buffer.Length) throw new ArgumentException("The sum of offset and count is larger than the buffer length.");

			// The checksum packs two 16-bit sums: s1 in the low half and s2 in the high half. A
			// fresh checksum starts from 1, so s1 = 1 and s2 = 0.
			uint s1 = adler32 & 0xffff;
			uint s2 = (adler32 >> 16) & 0xffff;

			while (count > 0)
			{
				// Work in blocks of at most 5552 bytes so s2 cannot overflow 32 bits before the
				// modulo. For example, 12000 bytes are summed as 5552, 5552 and 896.
				int toDo = count < MaxWithoutModulo ? count : MaxWithoutModulo;
				count -= toDo;

				while (toDo-- > 0)
				{
					s1 += buffer[offset++];
					s2 += s1;
				}

				// Both sums are reduced modulo 65521 after each block, so each stays below 65521
				// when the next block starts.
				s1 %= Modulo;
				s2 %= Modulo;
			}

			return (s2 << 16) | s1;
		}
	}
}
