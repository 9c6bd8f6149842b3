/*
 * Strategy that invokes some behavior with one typed argument.
 */
namespace Common.Framework
{
	public interface IDelegateStrategy<T>
	{
		void Invoke(T argument);
	}
}
