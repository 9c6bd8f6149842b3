/*
 * Takes a string and returns its replaced form in a single call.
 */
namespace Common.Framework
{
	public interface IReplacementManager
  {
    string Replace( string toReplace );
  }
}
