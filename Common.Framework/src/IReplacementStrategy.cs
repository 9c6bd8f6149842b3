/*
 * A strategy identified by a code that attempts a replacement, returning success and the value
 * through an out parameter.
 */
namespace Common.Framework
{
	public interface IReplacementStrategy
	{
		string Code { get; }
		bool TryToReplace(string toReplace, out string replacementValue);
	}
}
