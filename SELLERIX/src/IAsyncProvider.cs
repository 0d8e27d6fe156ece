/*
 * Declares a contract for holding an AsyncOperation, plus delegate signatures for generic
 * completion events and for running work synchronously.
 */
using System.ComponentModel;

namespace SELLERIX
{
    public interface IAsyncProvider
    {
        AsyncOperation AsyncOperation { get; set; }
    }

    public delegate void ExtendedAsyncCompletedEventHandler<TResult>(object sender, ExtendedAsyncCompletedEventArgs<TResult> e);

    public delegate object RunSyncDelegate(object sender, AsyncOperation asyncOp, int methodId, params object[] args);
}
