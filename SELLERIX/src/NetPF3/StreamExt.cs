using System.IO;

namespace SELLERIX.NetPF3
{
    /// <summary>
    /// Base class for all streams that support event model.
    /// </summary>
    internal abstract class StreamExt : Stream
    {
        /// <summary>
        /// Virtual <see cref="Stream"/> closing handler.
        /// </summary>
        protected virtual void OnClosing()
        {
        }

        /// <summary>
        /// Releases underlying streams and their resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // OnClosing runs only on an explicit Close or Dispose, never from a finalizer, so
            // overrides may still use managed objects.
            if (disposing)
                OnClosing();

            base.Dispose(disposing);
        }
    }
}
