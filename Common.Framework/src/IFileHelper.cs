/*
 * Copies a file from source to target, optionally overwriting it.
 */
namespace Common.Framework
{
	public interface IFileHelper
	{
		void Copy(string source, string target, bool overwrite);
	}
}
