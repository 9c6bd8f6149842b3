/*
 * Contract for ending the application with an integer exit code.
 */
namespace Common.Framework
{
	public interface IApplicationExit
	{
		void Exit(int code);
	}
}
