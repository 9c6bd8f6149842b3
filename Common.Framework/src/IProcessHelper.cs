/*
 * Checks by name whether a process is running, or throws with a caller-supplied error message when
 * it is not.
 */
namespace Common.Framework
{
	public interface IProcessHelper
	{
		void ThrowIfProcessIsNotRunning(string processName, string errorMessage);
		bool ProcessIsRunning(string processName);
	}
}
