/*
 * Adapts a GenericDelegate<T> to IDelegateStrategy<T> by calling it directly with each argument. A
 * null delegate fails only when Invoke runs.
 */
namespace Common.Framework
{
	public class SimpleDelegateStrategy<T> : IDelegateStrategy<T>
	{
		public SimpleDelegateStrategy(GenericDelegate<T> delegateMethod)
		{
			itsDelegate = delegateMethod;
		}
		
		public void Invoke(T argument)
		{
			itsDelegate.Invoke(argument);
		}
		
		GenericDelegate<T> itsDelegate;
	}
}
