/*
 * Holds fixed English message texts as const strings, split into general argument and state errors
 * and platform-compatibility errors. Because they are const, their values are copied into each
 * caller at compile time, so changing a text needs callers to be rebuilt.
 */
using System;
using System.Linq;

namespace SELLERIX
{
    static class CommonMessages
    {
        public const string ArgumentOutOfRange = "Argument is out of range of valid values.";
        /// <summary>
        /// Has composite-format placeholders {0} and {1} for the lower and upper bound, so it must
        /// be formatted with two values; 1 and 10 give "from 1 to 10".
        /// </summary>
        public const string ArgumentOutOfRangeSpecific = "Argument is out of range of valid values. It must be in a range from {0} to {1}.";
        public const string ArgumentCannotBeEmpty = "Argument cannot be empty.";
        public const string ObjectDisposed = "Object was disposed.";
        public const string TimeoutExceeded = "Timeout exceeded.";

        // Platform-specific messages
        public const string PlatformCfNotSupported = "This component does not support .NET Compact Framework. " +
            "Please use assemblies compiled for .NET Compact Framework.";
        public const string PlatformIosNotSupported = "This component does not support Xamarin iOS. " +
            "Please use assemblies compiled for Xamarin iOS.";
        public const string PlatformAndroidNotSupported = "This component does not support Xamarin Android. " +
            "Please use assemblies compiled for Xamarin Android.";
        public const string PlatformExpectedForIosLibrary = "This component has been compiled for Xamarin iOS. It can be used on non-Windows systems only.";
        public const string PlatformExpectedForAndroidLibrary = "This component has been compiled for Xamarin Android. It can be used on non-Windows systems only.";
    }
}
