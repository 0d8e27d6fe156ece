using System;
using System.Collections.Generic;
using System.Reflection;

namespace SELLERIX.Utility
{
	internal static class SystemUtil
	{
		/// <summary>
		/// Loads each display name at most once and caches it under that exact string, holding the
		/// cache's lock throughout. A failing Assembly.Load throws, and nothing is cached.
		/// </summary>
		public static Assembly LoadAssembly(string assembly)
		{
			lock (_assemblies)
			{
				Assembly result;
				if (_assemblies.TryGetValue(assembly, out result)) return result;

				result = Assembly.Load(assembly);
				_assemblies.Add(assembly, result);
				return result;
			}
		}
		private static Dictionary<string, Assembly> _assemblies = new Dictionary<string, Assembly>();
		/// <summary>
		/// Not locked itself; if two threads race here, LoadAssembly's cache hands both the same
		/// Assembly.
		/// </summary>
		private static Assembly PosixAssembly
		{
			get
			{
				if (_posixAssembly == null)
					_posixAssembly = LoadAssembly("Mono.Posix, Version=2.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
				return _posixAssembly;
			}
		}
		private static Assembly _posixAssembly;
		internal static string CoreLocation
		{
			get
			{
				// The empty string is stored before the lookup, so a failed lookup is not retried
				// and callers see the empty string.
				if (_mscorlibLocation == null)
				{
					_mscorlibLocation = "";
					try
					{
						_mscorlibLocation = typeof(int).GetType().Assembly.Location;
					}
					catch { }
				}
				return _mscorlibLocation;
			}
		}
		private static string _mscorlibLocation;
		internal static readonly Version UnknownVerison = new Version(0, 0, 0, 0);
		public static Version CoreVersion
		{
			get
			{
				if (_mscorlibVersion == null)
				{
					_mscorlibVersion = UnknownVerison;
					try
					{
						_mscorlibVersion = typeof(int).GetType().Assembly.GetName().Version;
					}
					catch { }
				}
				return _mscorlibVersion;
			}
		}
		private static Version _mscorlibVersion;
		internal static void CheckPlatform()
		{
		}
		/// <summary>
		/// Decided only by the OS platform ID: Unix and MacOSX give true, and any other value gives
		/// false.
		/// </summary>
		public static bool IsMono
		{
			get
			{
				switch (Environment.OSVersion.Platform)
				{
					case PlatformID.Unix:
					case PlatformID.MacOSX:
						return true;
					default:
						return false;
				}
			}
		}
		/// <summary>
		/// Creates Mono.Unix.UnixSymbolicLinkInfo by reflection with the path as its only
		/// constructor argument, so Mono.Posix is loaded only when this class is used. A null or
		/// empty path throws ArgumentNullException.
		/// </summary>
		public class UnixSymbolicLinkInfoWrapper
		{
			private readonly object _inner;
			private readonly Type _innerType;

			public UnixSymbolicLinkInfoWrapper(string path)
			{
				if (string.IsNullOrEmpty(path)) throw new ArgumentNullException("path");

				_inner = SystemUtil.PosixAssembly.CreateInstance("Mono.Unix.UnixSymbolicLinkInfo", false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, null, new string[] { path }, null, null);
				_innerType = _inner.GetType();
			}

			public string ContentsPath
			{
				get
				{
					// The property is looked up by name on every read.
					PropertyInfo prop = _innerType.GetProperty("ContentsPath");
					if (prop == null) throw new InvalidOperationException("Cannot find the 'ContentsPath' property.");

					return (string)prop.GetValue(_inner, null);
				}
			}
		}
		/// <summary>
		/// _monoMajorVersion caches the result: 0 means not yet computed, and -1 means not Mono or
		/// not parseable, which the method returns as null. The major version is parsed from the
		/// text before the first space of Mono.Runtime.GetDisplayName; for example, a display name
		/// "5.20.1 (x)" gives 5.
		/// </summary>
		public static int? GetMonoMajorVersion()
		{
			int result = _monoMajorVersion;
			if (result == 0)
			{
				result = -1;
				try
				{
					Type runtimeType = Type.GetType("Mono.Runtime", false);
					if (runtimeType != null)
					{
						var getDisplayNameMethod = runtimeType.GetMethod("GetDisplayName", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
						if (getDisplayNameMethod != null)
						{
							string displayName = getDisplayNameMethod.Invoke(null, null) as String;
							if (displayName != null)
							{
								int spaceIdx = displayName.IndexOf(' ');
								// Requires at least two characters before the space. Text with no
								// space, or a prefix that Version cannot parse, leaves the result
								// at -1.
								if (spaceIdx > 1)
								{
									var monoVersion = new Version(displayName.Substring(0, spaceIdx));
									result = monoVersion.Major;
								}
							}
						}
					}
				}
				catch { }
				_monoMajorVersion = result;
			}
			return result >= 0 ? (int?)result : null;
		}
		private static int _monoMajorVersion;
	}
}
