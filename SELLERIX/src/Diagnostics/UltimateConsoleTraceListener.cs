/*
 * Writes each TraceData event to the console as one timestamped line, with the same layout as the
 * text writer listener. It reads data[0] as the message and data[1] as the category.
 */
namespace SELLERIX.Diagnostics;

using System;
using System.Diagnostics;

public class UltimateConsoleTraceListener : UltimateTextWriterTraceListener
{
	public override void TraceData(TraceEventCache eventCache, string source,
			TraceEventType eventType, int id, params object[] data)
	{
		var message = string.Format("{0} [{1:MM/dd/yyyy HH:mm:ss.ff}] {2} - {3}: {4}", source, DateTime.Now, eventType, data[1], data[0]);
		Console.WriteLine(message);
	}
}
