/*
 * A growable in-memory byte stream that also carries a text encoding; nothing here applies that
 * encoding to reads or writes.
 */
using System.IO;
using System.Text;

namespace SELLERIX.NetPF3
{
	internal class EnhancedMemoryStream : System.IO.MemoryStream
	{
		Encoding _encoding;
		public EnhancedMemoryStream( Encoding encoding ) : base()
		{
			// Stored as given, including null, and can be replaced later through the setter.
			_encoding = encoding;
		}

		public Encoding Encoding
		{
			get
			{
				return _encoding;
			}
			set
			{
				_encoding = value;
			}
		}
	}
}
