/*
 * Typed clone contract that returns T rather than object.
 */
namespace Common.Framework
{
	public interface ICustomCloneable<out T>
	{
		T Clone();
	}
}
