/*
 * Tracks one asynchronous operation for callers that poll or wait, holding the caller's state
 * object, a completion flag, an error and a manual-reset event. The code running the work calls
 * SetCompleted when it ends, which records the error and flag and then signals the event so
 * waiters wake. Dispose closes the event, and CompletedSynchronously always reports false.
 */
using System;
using System.Threading;


namespace SELLERIX
{
    public class ExtendedAsyncResult : IAsyncResult, IDisposable
    {
        private object _state;
        /// <summary>
        /// 0 while pending, 1 when finished normally, 2 when canceled.
        /// </summary>
        private int _completed;
        private Exception _error;
        private ManualResetEvent _resetEvent = new ManualResetEvent(false);


        internal ExtendedAsyncResult(object state)
        {
            _state = state;
        }

        public object AsyncState
        {
            get { return _state; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return _resetEvent; }
        }

        bool IAsyncResult.CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            // CompareExchange with equal comparand and value reads the flag atomically without
            // changing it, so both 1 and 2 count as completed.
            get { return Interlocked.CompareExchange(ref _completed, 0, 0) != 0; }
        }

        public bool IsCanceled
        {
            // Only the value 2 counts here, so a normal finish (1) reads false.
            get { return Interlocked.CompareExchange(ref _completed, 2, 2) == 2; }
        }

        public Exception Exception
        {
            get { return _error; }
        }

        public bool IsDisposed
        {
            // The event is nulled only by Dispose, so AsyncWaitHandle returns null afterward.
            get { return _resetEvent == null; }
        }

        internal void SetCompleted(Exception error, bool canceled)
        {
            // Recorded before the event is set, so released waiters see the work as completed; the
            // error goes first, so whoever sees it completed also sees its error.
            Interlocked.Exchange(ref _error, error);
            Interlocked.Exchange(ref _completed, canceled ? 2 : 1);

            _resetEvent.Set();
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Skips the close on a second Dispose call.
                if (!IsDisposed)
                {
                    _resetEvent.Close();
                    _resetEvent = null;
                }
            }
        }

    }
}
