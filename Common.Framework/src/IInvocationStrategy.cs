/*
 * Decides how a callback runs; DirectInvocationStrategy calls it at once.
 */
namespace Common.Framework
{
	public interface IInvocationStrategy
	{
		void Invoke(MethodInvokerDelegate callback);
	}
}
