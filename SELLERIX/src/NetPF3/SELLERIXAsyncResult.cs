using System;
using System.Reflection;

namespace SELLERIX.NetPF3
{
	/// <summary>
	/// Runs target.method(args) on a pool thread through AsyncResultEx. Finish waits for it and
	/// returns its value, or the exception it threw (unwrapped from the reflection call).
	/// </summary>
	internal class SELLERIXAsyncResult : AsyncResultEx
	{
		public SELLERIXAsyncResult(object target, MethodInfo method, AsyncCallback callback, object state, object[] args)
			: base(delegate
			{
				try
				{
					return method.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					return e.InnerException;
				}
			}, callback, state)
		{
		}

		/// <summary>
		/// The method argument names the operation that the caller ends; both connect overloads
		/// end through one End method, so it is not compared with the one started.
		/// </summary>
		public object Finish(object target, MethodInfo method)
		{
			return Finish(this);
		}
	}
}
