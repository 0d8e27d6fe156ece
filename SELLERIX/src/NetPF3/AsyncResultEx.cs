/*
 * Runs a parameterless delegate on a thread-pool thread and exposes it through IAsyncResult. Start
 * queues Runner, which stores either the delegate's return value or the exception it threw, then
 * releases the wait handle and finally invokes the optional callback. Finish blocks on that handle
 * and hands back the stored outcome.
 */
using System;
using System.Threading;

namespace SELLERIX.NetPF3
{
    internal class AsyncResultEx : IAsyncResult
    {
        public delegate object RunSyncDelegate();

        private RunSyncDelegate _worker;
        private AsyncCallback _callback;
        private object _state;

        private object _result;
        private Exception _error;

        private ManualResetEvent _signal;
        private int _asyncThreadId;
        private bool _completed;

        public AsyncResultEx(
            RunSyncDelegate worker,
            AsyncCallback callback,
            object state)
        {
            _worker = worker;
            _callback = callback;
            _state = state;

            _signal = new ManualResetEvent(false);
        }

        /// <summary>
        /// Must be called once after construction; until Runner sets the signal, Finish and the
        /// wait handle block with no timeout.
        /// </summary>
        public void Start()
        {
            if (!ThreadPool.QueueUserWorkItem(new WaitCallback(Runner)))
                throw new NotSupportedException("Unable to start asynchronous operation.");
        }

        private void Runner(object state)
        {
            _asyncThreadId = Thread.CurrentThread.ManagedThreadId;

            try
            {
                _result = _worker();
            }
            catch (Exception x)
            {
                _error = x;
            }

            // The flag and signal are set before the callback runs, so a callback that calls
            // Finish returns at once rather than deadlocking.
            _completed = true;
            _signal.Set();
            
            if(_callback != null)
                _callback(this);
        }

        /// <summary>
        /// Returns the caught exception as the value instead of throwing it, so callers must check
        /// whether the result is an Exception.
        /// </summary>
        public static object Finish(AsyncResultEx ar)
        {
            if(!ar._signal.WaitOne())
                throw new NotSupportedException("Unable to finish asynchronous operation.");

            if (ar._error != null)
                return ar._error;
            else
                return ar._result;
        }

        #region Properties

        public int AsyncThreadId
        {
            get { return _asyncThreadId; }
        }

        public object Result
        {
            get
            {
                return _result;
            }
        }

        public Exception Error
        {
            get
            {
                return _error;
            }
        }

        #endregion

        #region IAsyncResult Members

        object IAsyncResult.AsyncState
        {
            get { return _state; }
        }

        WaitHandle IAsyncResult.AsyncWaitHandle
        {
            get { return _signal; }
        }

        bool IAsyncResult.CompletedSynchronously
        {
            // Always false because Start always queues the worker on the thread pool.
            get { return false; }
        }

        bool IAsyncResult.IsCompleted
        {
            get { return _completed; }
        }

        #endregion
    }
}
