/*
 * Lists installed framework versions and names the most recent one.
 */
namespace Common.Framework
{
	public interface IFrameworkInformation
	{
		IListWithListBehaviors<System.Version> InstalledFrameworks { get; }
		System.Version MostRecentFramework { get; }
	}
}
