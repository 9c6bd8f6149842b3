/*
 * Calls the callback at once on the caller's thread, so its exceptions reach the caller.
 */
namespace Common.Framework
{
	public class DirectInvocationStrategy : IInvocationStrategy
	{
		#region Implementation of IInvocationStrategy
	
		public void Invoke(MethodInvokerDelegate callback)
		{
			callback();
		}

		#endregion
	}
}
