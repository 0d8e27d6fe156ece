using System;
using System.Windows.Forms;

namespace ARCOSWindowsProcess
{
    /// <summary>
    /// Lets a window handle of another process own a dialog (ShowDialog(owner)).
    /// </summary>
    public class IWin32WindowWrapper : IWin32Window
    {
        private readonly IntPtr _handle;

        public IWin32WindowWrapper(IntPtr handle)
        {
            _handle = handle;
        }

        public IntPtr Handle
        {
            get { return _handle; }
        }
    }
}
