/*
 * Holds one TLS debug event's type, source, level and optional payload, which is null, built from
 * a Fragment or copied from a buffer slice, depending on the constructor used.
 */
using System;

namespace SELLERIX.NetPF3
{
	internal class TlsDebugEventArgs : EventArgs 
	{
		private TlsDebugEventType _type;
		private TlsDebugEventSource _source;
		private TlsDebugLevel _level;
		private byte[] _data;

		public TlsDebugEventType Type { get { return _type; } }
		/// <summary>
		/// Group is the type's upper 16 bits: 0x00030005 gives 3.
		/// </summary>
		public TlsDebugEventGroup Group { get { return (TlsDebugEventGroup)( ((int)_type) >> 16); } }
		public TlsDebugEventSource Source { get { return _source; } }
		public TlsDebugLevel Level { get { return _level; } }

		public byte[] GetRawData()
		{
            // Returns the stored array, not a copy; null when no payload was given.
            return _data;
        }
        
		public TlsDebugEventArgs(TlsDebugEventType type, 
			TlsDebugEventSource source, 
			TlsDebugLevel level)
		{
			_type = type;
			_source = source;
			_level = level;
			_data = null;
		}

		internal TlsDebugEventArgs(TlsDebugEventType type, 
			TlsDebugEventSource source, 
			TlsDebugLevel level, 
			Fragment message)
		{
			_type = type;
			_source = source;
			_level = level;
			_data = message.ToArray();
		}

		public TlsDebugEventArgs(TlsDebugEventType type, 
			TlsDebugEventSource source, 
			TlsDebugLevel level, 
			byte[] buffer, 
			int offset, 
			int count)
		{
			_type = type;
			_source = source;
			_level = level;
			_data = new byte[count];
            // Copying detaches the payload from later changes to the caller's buffer.
            Array.Copy(buffer, offset, _data, 0, count);
		}
	}
}
