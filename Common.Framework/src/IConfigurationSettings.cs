/*
 * Reads and writes string settings by key, optionally within a section, reads them as doubles, and
 * lists the app settings keys and a group's sections.
 */
namespace Common.Framework
{
	public interface IConfigurationSettings
	{
		string Get(string key);
		string Get(string section, string key);

		double GetDouble(string key);
		double GetDouble(string section, string key);

		void Set(string key, string value);
		void Set(string section, string key, string value);
		
		string[] AppSettingsKeys { get; }
		IListWithListBehaviors<string> GetSections(string groupName);
	}
}
