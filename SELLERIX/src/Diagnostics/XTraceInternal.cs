/*
 * Static dispatcher that sends trace output to a shared list of TraceListener objects.
 * InitializeSettings applies defaults once, on first use of AutoFlush, UseGlobalLock, IndentSize,
 * Listeners or the indent methods: indent size 4, with auto-flush and the global lock both on.
 * Each output method loops over Listeners. When UseGlobalLock is on it serialises the whole loop
 * on CritSec; otherwise it locks only the listeners that are not thread safe, each one
 * individually. When AutoFlush is set, each listener is flushed straight after its write. The
 * indent level is kept per thread and copied into every listener whenever it changes.
 */
namespace SELLERIX.Diagnostics;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;
using System.Security.Principal;

internal static class XTraceInternal
{
	/// <summary>
	/// ThreadStatic gives each thread its own level, and the initializer runs only for the first
	/// thread, which is harmless here because the default is also 0. The listeners are shared, so
	/// their IndentLevel reflects whichever thread changed it last.
	/// </summary>
	[ThreadStatic]
	private static int _indentLevel = 0;
	private static int _indentSize;
	private static List<TraceListener> _listeners;
	/// <summary>
	/// Checked without a lock by InitializeSettings.
	/// </summary>
	private static bool _settingsInitialized;
	private static bool _useGlobalLock;
	/// <summary>
	/// The setter calls InitializeSettings before assigning, so a value set through AutoFlush is
	/// not overwritten by the one-time default.
	/// </summary>
	private static bool _autoFlush = true;

	/// <summary>
	/// Guards creation of the listener list, indent changes and Close, and also guards all dispatch
	/// while UseGlobalLock is on.
	/// </summary>
	internal static readonly object CritSec = new object();

	/// <summary>
	/// Passed as the source name to every listener by TraceEvent.
	/// </summary>
	internal static string AppName
	{
		get { return "App"; }
	}

	public static bool AutoFlush
	{
		get
		{
			InitializeSettings();
			return _autoFlush;
		}
		set
		{
			InitializeSettings();
			_autoFlush = value;
		}
	}

	/// <summary>
	/// Each read returns a new cache object, so every event records its own time and thread.
	/// </summary>
	internal static TraceEventCache EventCache
	{
		get
		{
			return new TraceEventCache();
		}
	}

	/// <summary>
	/// Each Assert overload calls Fail only when condition is false; this form passes an empty
	/// message.
	/// </summary>
	public static void Assert(bool condition)
	{
		if (!condition)
			Fail(string.Empty);
	}

	public static void Assert(bool condition, string message)
	{
		if (!condition)
			Fail(message);
	}

	public static void Assert(bool condition, string message, string detailMessage)
	{
		if (!condition)
			Fail(message, detailMessage);
	}

	/// <summary>
	/// Closes every listener but leaves them all in the list. It reads _listeners rather than
	/// Listeners, so it does nothing, and creates nothing, when no list exists.
	/// </summary>
	public static void Close()
	{
		if (_listeners != null)
		{
			lock (CritSec)
			{
				for (int i = 0; i < _listeners.Count; i++)
				{
					_listeners[i].Close();
				}
			}
		}
	}

	/// <summary>
	/// Dispatch pattern shared by the output methods. With the global lock on, output from
	/// different threads cannot interleave across listeners. Without it, only listeners whose
	/// IsThreadSafe is false are locked, on the listener object itself.
	/// </summary>
	public static void Fail(string message)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.Fail(message);
					// The flush stays inside the same lock as the write, so another thread's
					// output cannot land between them.
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.Fail(message);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.Fail(message);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	/// <summary>
	/// Same locking and flushing as Fail(message); the detail message is passed through unchanged.
	/// </summary>
	public static void Fail(string message, string detailMessage)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.Fail(message, detailMessage);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.Fail(message, detailMessage);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.Fail(message, detailMessage);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	/// <summary>
	/// Does nothing when the list was never created, and flushes regardless of AutoFlush.
	/// </summary>
	public static void Flush()
	{
		if (_listeners != null)
		{
			if (UseGlobalLock)
			{
				lock (CritSec)
				{
					for (int i = 0; i < Listeners.Count; i++)
					{
						Listeners[i].Flush();
					}
				}
			}
			else
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];

					if (!listener.IsThreadSafe)
					{
						lock (listener)
						{
							listener.Flush();
						}
					}
					else
						listener.Flush();
				}
			}
		}
	}

	/// <summary>
	/// Raises this thread's level by one, capped at int.MaxValue so it cannot overflow, then copies
	/// it to every listener. Example: at level 2, Indent sets level 3 on each listener.
	/// </summary>
	public static void Indent()
	{
		lock (CritSec)
		{
			InitializeSettings();
			if (_indentLevel < int.MaxValue)
			{
				_indentLevel++;
			}

			for (int i = 0; i < Listeners.Count; i++)
			{
				Listeners[i].IndentLevel = _indentLevel;
			}
		}
	}

	/// <summary>
	/// Every settings accessor calls this before reading or writing its field, so explicit settings
	/// are applied on top of the defaults rather than replaced by them.
	/// </summary>
	static void InitializeSettings()
	{
		if (!_settingsInitialized)
		{
			SetIndentSize(4);
			_autoFlush = true;
			_useGlobalLock = true;
			_settingsInitialized = true;
		}
	}

	/// <summary>
	/// Negative sizes clamp to 0. The size is copied only to listeners that already exist; the
	/// _listeners check keeps this from creating the list during initialization.
	/// </summary>
	static void SetIndentSize(int value)
	{
		lock (CritSec)
		{
			if (value < 0)
			{
				value = 0;
			}

			_indentSize = value;

			if (_listeners != null)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					Listeners[i].IndentSize = _indentSize;
				}
			}
		}
	}

	/// <summary>
	/// A null args selects the listener overload that takes no arguments, so format is passed as a
	/// plain message. Otherwise format and args go to the formatting overload. Each listener
	/// receives a new EventCache and AppName as the source.
	/// </summary>
	public static void TraceEvent(TraceEventType eventType, int id, string format, params object[] args)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				if (args == null)
				{
					for (int i = 0; i < Listeners.Count; i++)
					{
						TraceListener listener = Listeners[i];
						listener.TraceEvent(EventCache, AppName, eventType, id, format);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					for (int i = 0; i < Listeners.Count; i++)
					{
						TraceListener listener = Listeners[i];
						listener.TraceEvent(EventCache, AppName, eventType, id, format, args);
						if (AutoFlush)
							listener.Flush();
					}
				}
			}
		}
		else
		{
			if (args == null)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					if (!listener.IsThreadSafe)
					{
						lock (listener)
						{
							listener.TraceEvent(EventCache, AppName, eventType, id, format);
							if (AutoFlush)
								listener.Flush();
						}
					}
					else
					{
						listener.TraceEvent(EventCache, AppName, eventType, id, format);
						if (AutoFlush)
							listener.Flush();
					}
				}
			}
			else
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					if (!listener.IsThreadSafe)
					{
						lock (listener)
						{
							listener.TraceEvent(EventCache, AppName, eventType, id, format, args);
							if (AutoFlush)
								listener.Flush();
						}
					}
					else
					{
						listener.TraceEvent(EventCache, AppName, eventType, id, format, args);
						if (AutoFlush)
							listener.Flush();
					}
				}
			}
		}
	}

	/// <summary>
	/// Lowers this thread's level by one, never below 0, then copies it to every listener.
	/// </summary>
	public static void Unindent()
	{
		lock (CritSec)
		{
			InitializeSettings();
			if (_indentLevel > 0)
			{
				_indentLevel--;
			}

			for (int i = 0; i < Listeners.Count; i++)
			{
				Listeners[i].IndentLevel = _indentLevel;
			}
		}
	}

	/// <summary>
	/// The four Write overloads differ only in which listener Write they call; locking and flushing
	/// follow Fail.
	/// </summary>
	public static void Write(object value)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.Write(value);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.Write(value);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.Write(value);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	public static void Write(string message)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.Write(message);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.Write(message);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.Write(message);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	public static void Write(object value, string category)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.Write(value, category);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.Write(value, category);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.Write(value, category);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	public static void Write(string message, string category)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.Write(message, category);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.Write(message, category);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.Write(message, category);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	/// <summary>
	/// Each WriteIf forwards to the matching Write only when condition is true.
	/// </summary>
	public static void WriteIf(bool condition, object value)
	{
		if (condition)
			Write(value);
	}

	public static void WriteIf(bool condition, string message)
	{
		if (condition)
			Write(message);
	}

	public static void WriteIf(bool condition, object value, string category)
	{
		if (condition)
			Write(value, category);
	}

	public static void WriteIf(bool condition, string message, string category)
	{
		if (condition)
			Write(message, category);
	}

	/// <summary>
	/// The plain WriteLine overloads follow the same dispatch pattern as Write.
	/// </summary>
	public static void WriteLine(object value)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.WriteLine(value);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.WriteLine(value);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.WriteLine(value);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	public static void WriteLine(string message)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.WriteLine(message);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.WriteLine(message);
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.WriteLine(message);
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	/// <summary>
	/// Sends a structured line through TraceData with the data ordered value, category, source; the
	/// Ultimate listeners read data[0] as the message and data[1] as the category. The source name
	/// comes from source.ToString(), so a null source throws.
	/// </summary>
	public static void WriteLine(TraceEventCache eventCache, object source, TraceEventType eventType, int id, string value, string category)
	{
		if (UseGlobalLock)
		{
			lock (CritSec)
			{
				for (int i = 0; i < Listeners.Count; i++)
				{
					TraceListener listener = Listeners[i];
					listener.TraceData(eventCache, source.ToString(), eventType, id, new object[]{value, category, source});
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
		else
		{
			for (int i = 0; i < Listeners.Count; i++)
			{
				TraceListener listener = Listeners[i];

				if (!listener.IsThreadSafe)
				{
					lock (listener)
					{
						listener.TraceData(eventCache, source.ToString(), eventType, id, new object[] { value, category, source });
						if (AutoFlush)
							listener.Flush();
					}
				}
				else
				{
					listener.TraceData(eventCache, source.ToString(), eventType, id, new object[] { value, category, source });
					if (AutoFlush)
						listener.Flush();
				}
			}
		}
	}

	/// <summary>
	/// The getter returns this thread's level without locking or initializing. The setter clamps
	/// negatives to 0 and copies the value to listeners that already exist.
	/// </summary>
	public static int IndentLevel
	{
		get
		{
			return _indentLevel;
		}
		set
		{
			lock (CritSec)
			{
				if (value < 0)
				{
					value = 0;
				}

				_indentLevel = value;

				if (_listeners != null)
				{
					for (int i = 0; i < Listeners.Count; i++)
					{
						Listeners[i].IndentLevel = _indentLevel;
					}
				}
			}
		}
	}

	/// <summary>
	/// The setter routes through SetIndentSize, so negatives become 0 and existing listeners are
	/// updated.
	/// </summary>
	public static int IndentSize
	{
		get
		{
			InitializeSettings();
			return _indentSize;
		}
		set
		{
			InitializeSettings();
			SetIndentSize(value);
		}
	}

	/// <summary>
	/// Reads the field directly, so it returns false without creating the list when none exists
	/// yet.
	/// </summary>
	public static bool HasListeners()
	{
		return _listeners != null && _listeners.Count > 0;
	}

	/// <summary>
	/// Creates the list on first access using double-checked locking on CritSec. The same instance
	/// is returned every time, so changes to it affect all later dispatch.
	/// </summary>
	public static List<TraceListener> Listeners
	{
		get
		{
			InitializeSettings();
			if (_listeners == null)
			{
				lock (CritSec)
				{
					if (_listeners == null)
					{
						_listeners = new List<TraceListener>();
					}
				}
			}
			return _listeners;
		}
	}

	/// <summary>
	/// Switches between locking everything on CritSec and locking per listener; the new value takes
	/// effect at the start of the next output call.
	/// </summary>
	public static bool UseGlobalLock
	{
		get
		{
			InitializeSettings();
			return _useGlobalLock;
		}
		set
		{
			InitializeSettings();
			_useGlobalLock = value;
		}
	}
}
