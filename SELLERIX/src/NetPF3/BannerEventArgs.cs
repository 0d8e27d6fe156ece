/*
 * Event data that carries the banner text from the secure shell connection's Banner event to its
 * handlers, fixed when the object is built.
 */
namespace SELLERIX.NetPF3
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides data for the <see cref="SecureShellConnection.Banner"/> event.
    /// </summary>
    [Serializable]
    public class BannerEventArgs : AsyncEventArgs
    {
        private readonly string _message;

        public string Banner
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Only code in this assembly can create it, and the message is stored as given, including
        /// null.
        /// </summary>
        internal BannerEventArgs(AsyncOperation asyncOp, string message)
            : base(asyncOp)
        {
            _message = message;
        }
    }
}
