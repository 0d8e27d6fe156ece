namespace SELLERIX.NetPF3
{
	/// <summary>
	/// A TLS debug event: its TlsDebugEventGroup in the upper 16 bits and the event within the group
	/// in the lower 16 (see TlsDebugEventArgs.Group). The TLS engine that raises the events names
	/// them.
	/// </summary>
	internal enum TlsDebugEventType
	{
	}
}
