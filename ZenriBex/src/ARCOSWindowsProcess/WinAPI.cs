using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ARCOSWindowsProcess
{
    /// <summary>
    /// user32 calls used by FindTopLevelWindow.
    /// </summary>
    internal static class WinAPI
    {
        public delegate bool CallBackPtr(IntPtr hwnd, int lParam);

        [DllImport("user32.dll")]
        public static extern int EnumWindows(CallBackPtr callPtr, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
    }
}
