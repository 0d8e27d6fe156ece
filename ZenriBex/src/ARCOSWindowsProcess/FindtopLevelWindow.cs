/*
 * Finds the first top-level window whose title equals a caption, or starts with it when exact
 * matching is off. Find clears the stored handle and has EnumWindows call Report for each window
 * until Report returns false; it then returns the matched handle, or IntPtr.Zero if none matched.
 */
using System;
using System.Text;

namespace ARCOSWindowsProcess
{
    internal class FindTopLevelWindow
    {
        private readonly string _caption;
        private readonly bool _exact = false;
        private IntPtr _window;

        public FindTopLevelWindow(string caption, bool exact)
        {
            _caption = caption;
            _exact = exact;
        }

        public FindTopLevelWindow(string caption) : this(caption, false) { }

        public IntPtr Find()
        {
            // Cleared first so that a handle from an earlier call is not returned when no window
            // matches.
            _window = IntPtr.Zero;
            WinAPI.EnumWindows(new WinAPI.CallBackPtr(Report), 0);
            return _window;
        }

        private bool Report(IntPtr hwnd, int lParam)
        {
            string text = GetText(hwnd);
            // Windows with no title are skipped.
            if (!string.IsNullOrEmpty(text))
            {
                // In prefix mode, the caption "Note" matches a window titled "Notepad".
                if ((_exact && text == _caption) || (!_exact && text.StartsWith(_caption)))
                {
                    _window = hwnd;
                    return false;   // found it, stop enumerating
                }
            }

            return true;    // haven't found it, continue
        }

        private static String GetText(IntPtr hWnd)
        {
            // One extra character leaves room for the terminating null that GetWindowText writes
            // within the given capacity.
            int len = WinAPI.GetWindowTextLength(hWnd) + 1;
            var sb = new System.Text.StringBuilder(len);
            WinAPI.GetWindowText(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }
    }
}
