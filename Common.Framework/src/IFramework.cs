/*
 * Reports whether a framework is present, and its identifying string.
 */
namespace Common.Framework
{
	public interface IFramework
	{
		bool IsFrameworkPresent { get; }
		string FrameworkString { get; }
	}
}
