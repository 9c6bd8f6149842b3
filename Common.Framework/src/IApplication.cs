/*
 * Contract to exit an application, or start a process with arguments.
 */
namespace Common.Framework
{
	public interface IApplication
	{
		void Exit();
		IProcess Start(params string[] arguments);
	}
}
