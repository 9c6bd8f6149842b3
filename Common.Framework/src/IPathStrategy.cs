/*
 * Supplies an absolute path as a string, by some strategy.
 */
namespace Common.Framework
{
	public interface IPathStrategy
	{
		string GetAbsolutePath();
	}
}
