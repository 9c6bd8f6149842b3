/*
 * Creates an object of type T from a target of that type.
 */
namespace Common.Framework
{
	public interface IInterceptionFactory
	{
		T Create<T>(T target);
	}
}
