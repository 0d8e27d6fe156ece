using System;
using System.ComponentModel;

namespace SELLERIX
{
	/// <summary>
	/// Base of the event arguments raised by the asynchronous operations; carries the operation
	/// whose context the event is raised in.
	/// </summary>
	[Serializable]
	public class AsyncEventArgs : EventArgs
	{
		[NonSerialized]
		private readonly AsyncOperation _asyncOperation;

		protected AsyncEventArgs(AsyncOperation asyncOperation)
		{
			_asyncOperation = asyncOperation;
		}

		public AsyncOperation AsyncOperation
		{
			get { return _asyncOperation; }
		}
	}

	public class ExtendedAsyncCompletedEventArgs<TResult> : AsyncCompletedEventArgs
	{
		private readonly TResult _result;

		public ExtendedAsyncCompletedEventArgs(TResult result, Exception error, bool cancelled, object userState)
			: base(error, cancelled, userState)
		{
			_result = result;
		}

		/// <summary>
		/// Throws the operation's error (or InvalidOperationException when cancelled) instead of
		/// returning a result that was never produced.
		/// </summary>
		public TResult Result
		{
			get
			{
				RaiseExceptionIfNecessary();
				return _result;
			}
		}
	}
}
