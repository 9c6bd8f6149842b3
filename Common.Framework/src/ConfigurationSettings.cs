/*
 * Reads and writes application settings through ConfigurationManager, using the appSettings
 * section when no section is named. Reads go through GetSettings, which expects the section as a
 * NameValueCollection and throws ConfigurationErrorsException if it is missing or of another kind.
 * Writes open the executable's configuration file, replace the key in an AppSettingsSection, save
 * the file and refresh the section so that later reads see the new value. GetDouble parses a value
 * read this way, and parse failures are logged and rethrown as ConfigurationErrorsException.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using Common.Logging;

#endregion

namespace Common.Framework
{
	#region interfaces

	#endregion

	#region classes

	[Serializable]
	public class ConfigurationSettings : IConfigurationSettings
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (ConfigurationSettings));

		#endregion

		#region Constructors

		#endregion

		#region Properties

		/// <summary>
		/// Covers only the default appSettings section, not other sections that Get(section, key)
		/// can read.
		/// </summary>
		public virtual string[] AppSettingsKeys
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[AppSettingKeys] called");

				return ConfigurationManager.AppSettings.AllKeys;
			}
		}

		#endregion

		#region Others

		public virtual string Get(string key)
		{
			return Get("appSettings", key);
		}


		public virtual string Get(string section, string key)
		{
			if (string.IsNullOrEmpty(section))
				throw new ArgumentException("section cannot be null.");

			if (string.IsNullOrEmpty(key))
				throw new ArgumentException("key cannot be null or empty");

			// A key absent from an existing section yields null rather than an exception. A
			// missing section throws from GetSettings.
			string value = GetSettings(section)[key];

			if (theLog.IsInfoEnabled) theLog.DebugFormat("[Get] {0}/{1} = {2}", section, key, GetSettingForLogOutput(value));

			return value;
		}

		protected virtual string GetSettingForLogOutput(string value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetSettingForLogOutput] called");

			// Keeps a missing key and a key set to an empty value distinguishable in the log
			// output.
			return ReferenceEquals(value, null) ? "<null>" : Equals(value, string.Empty) ? "<empty>" : value;
		}

		public virtual double GetDouble(string key)
		{
			return GetDouble("appSettings", key);
		}

		public virtual double GetDouble(string section, string key)
		{
			string stringValue = Get(section, key);

			try
			{
				// double.Parse uses the current culture, so "1.5" reads as 1.5 only where the dot
				// is the decimal separator. A null value from a missing key and malformed text
				// both land in the catch.
				return double.Parse(stringValue);
			}
			catch (Exception ex)
			{
				throw HandleInvalidDoubleFormatException(ex);
			}
		}

		public virtual IListWithListBehaviors<string> GetSections(string groupName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetSections] called");

			// Reads the section group from the executable's configuration file, not from the
			// cached ConfigurationManager sections.
			Configuration configuration = GetConfiguration();

			ConfigurationSectionGroup group = configuration.GetSectionGroup(groupName);

			IListWithListBehaviors<string> returnValue = new NormalList<string>();

			// An unknown group name returns an empty list rather than throwing.
			if (ReferenceEquals(group, null))
				return returnValue;

			foreach (ConfigurationSection section in group.Sections)
				returnValue.Add(section.SectionInformation.Name);

			return returnValue;
		}

		public virtual void Set(string key, string value)
		{
			Set("appSettings", key, value);
		}

		public virtual void Set(string section, string key, string value)
		{
			Configuration configuration = GetConfiguration();
			// If the section is missing or isn't an AppSettingsSection, the cast yields null and
			// ConfigurationErrorsException is thrown. Only appSettings-style sections can be
			// written.
			var appSection = configuration.Sections[section] as AppSettingsSection;

			if (ReferenceEquals(appSection, null))
				throw new ConfigurationErrorsException(section + " does not exist.");

			// Removing the key first leaves exactly one entry for it, holding the new value.
			appSection.Settings.Remove(key);
			appSection.Settings.Add(key, value);

			// Save writes the file. RefreshSection then makes the next ConfigurationManager read
			// reload the section, without which Get would keep returning the old cached value.
			configuration.Save();

			ConfigurationManager.RefreshSection(section);
		}

		protected virtual bool ContainsSection(string section)
		{
			// Errors while loading the section, such as malformed configuration, are logged at
			// info level and reported as false instead of thrown.
			try
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[ContainsSection] called");

				return !string.IsNullOrEmpty(section) && !ReferenceEquals(ConfigurationManager.GetSection(section), null);
			}
			catch (Exception ex)
			{
				if (theLog.IsInfoEnabled) 
					theLog.Info(string.Format("[ContainsSection] unable to locate: {0}", section), ex);
				
				return false;
			}
		}

		protected virtual bool ContainsSetting(string key)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContainsSetting] called");

			return ContainsSetting("appSettings", key);
		}

		protected virtual bool ContainsSetting(string section, string key)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContainsSetting] called");

			var settings = ConfigurationManager.GetSection(section) as NameValueCollection;

			// Unlike GetSettings, a missing section or one that isn't a NameValueCollection gives
			// false rather than an exception.
			return !ReferenceEquals(settings, null) && ListHelper.Contains(settings.AllKeys, key);
		}

		protected virtual Configuration GetConfiguration()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetConfiguration] called");

			// ConfigurationUserLevel.None opens the configuration that applies to all users of the
			// executable, not a per-user file.
			return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
		}

		protected virtual NameValueCollection GetSettings(string section)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetSettings] called");

			var settings = ConfigurationManager.GetSection(section) as NameValueCollection;

			if (ReferenceEquals(settings, null))
				throw new ConfigurationErrorsException(section + " does not exist.");

			return settings;
		}

		protected virtual Exception HandleInvalidDoubleFormatException(Exception ex)
		{
			theLog.Error(ex);

			// The original exception is kept as InnerException, so the parse failure detail
			// survives the wrapping.
			return new ConfigurationErrorsException(ex.Message, ex);
		}

		#endregion
	}

	#endregion
}
