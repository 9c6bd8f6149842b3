using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Encapsulates application configuration settings. The details of the configuration file 
    /// and XML serialization are hidden from the clients of this class.
    /// </summary>
    [Serializable]
    public class OverridableConfigurationSettings : ConfigurationSettings
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public OverridableConfigurationSettings()
            : base()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OverridableConfigurationSettings] called");

            // Runs at construction, so a TargetEnvironment given on the command line takes effect
            // before any setting is read.
            InitializeEnvironmentOverride();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Override: Instead of delegating the set call to the ConfigurationManager it only stores the value maintaining all appconfig file entries immutable.
        /// </summary>
        public override void Set(string section, string key, string value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Set] called");

            // Overrides are held only in memory per section; the configuration file itself is
            // never written. A stored collection is never changed: a copy with the new value
            // replaces it, so readers never see a collection being written.
            lock (this.itsStorage)
            {
                var settings = this.itsStorage.ContainsKey(section)
                    ? new NameValueCollection(this.itsStorage[section])
                    : new NameValueCollection();

                settings[key] = value;

                this.itsStorage[section] = settings;
            }
        }

        /// <summary>
        /// Override: Since our get class is able to account for overrides the appconfig value is also checked before.
        /// </summary>
        protected override bool ContainsSetting(string section, string key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ContainsSection] called");

            // A key counts as present if it was overridden in memory, even when the file lacks it.
            return this.IsSettingOverridden(section, key)
                || base.ContainsSetting(section, key);
        }

        /// <summary>
        /// Override: Data returned takes into account overrides.
        /// </summary>
        protected virtual string GetSetting(string section, string key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSetting] called");

            // An in-memory override wins over the file value for the same section and key.
            return this.IsSettingOverridden(section, key)
                ? this.itsStorage[section][key]
                : base.GetSettings(section)[key];
        }

        /// <summary>
        /// Override: Data returned takes into account environment and overrides.
        /// </summary>
        protected override NameValueCollection GetSettings(string section)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSettings] called");

            // The merges below write into a copy, because the section read from the file is
            // read-only; environment and override values replace file values key by key.
            var settings = new NameValueCollection(base.GetSettings(section));
            return this.GetSettings(section, settings);
        }

        /// <summary>
        /// Used internally for recursive processing of nested settings.
        /// </summary>
        protected virtual NameValueCollection GetSettings(string section,
                                                          NameValueCollection settings)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSettings] called");
            
            // Order matters: environment values are applied first, then this section's own
            // overrides, so explicit overrides win over the environment.
            this.MergeEnvironmentSettings(section, settings);
            this.MergeOverriddenSettings(section, settings);

            return settings;
        }

        /// <summary>
        /// See if we we provided a replacement setting for the environment
        /// </summary>
        protected virtual void InitializeEnvironmentOverride()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[InitializeEnvironmentOverride] called");

            var arguments = new CommandLineArguments();

            // The argument is applied only when a configuration section of that name exists, so a
            // misspelled environment is ignored rather than pointing at a missing section.
            if (arguments.Contains("TargetEnvironment") && ContainsSection(arguments["TargetEnvironment"]))
                Set("TargetEnvironment", arguments["TargetEnvironment"]);
        }

        /// <summary>
        /// Evaluates if a setting has been overridden.
        /// </summary>
        protected virtual bool IsSettingOverridden(string section, string key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IsSettingOverridden] called");

            // Both the section and the key must have been set through Set for a value to count as
            // overridden.
            return this.itsStorage.ContainsKey(section)
                && ListHelper.Contains(this.itsStorage[section].AllKeys, key);
        }

        /// <summary>
        /// Evaluates if the requested setting was overridden.
        /// </summary>
        protected virtual bool IsSettingsOverridden()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IsSettingsOverridden] called");

            // Environment merging needs both a TargetEnvironment setting and a section whose name
            // equals its value.
            return this.ContainsSetting("TargetEnvironment")
                && this.ContainsSection(this.GetSetting("appSettings", "TargetEnvironment"));
        }

        /// <summary>
        /// Merges the target environments settings plus the target environments overriden settings.
        /// </summary>
        protected virtual void MergeEnvironmentSettings(string section,
                                                        NameValueCollection settings)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[MergeEnvironmentSettings] called");

            // Without a valid target environment, the settings are left as read from the file.
            if (this.IsSettingsOverridden() == false) return;

            var targetOverride = this.GetSetting("appSettings",
                                                 "TargetEnvironment");
            // Example: with TargetEnvironment set to "Test", keys from the "Test" section replace
            // same-named keys in the requested section.
            var overrideSettings = base.GetSettings(targetOverride);

            this.MergeSettings(overrideSettings, settings);
            // Overrides set on the environment section itself are then layered over its file
            // values.
            this.MergeOverriddenSettings(targetOverride, settings);
        }

        /// <summary>
        /// Performs the merge for an overridden sections settings.
        /// </summary>
        protected virtual void MergeOverriddenSettings(string section,
                                                       NameValueCollection settings)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[MergeOverriddenSettings] called");

            if (this.itsStorage.ContainsKey(section))
                MergeSettings(this.itsStorage[section], settings);
        }

        /// <summary>
        /// Performs the merge operation on two lists of settings.
        /// </summary>
        protected virtual void MergeSettings(NameValueCollection overrideSettings,
                                             NameValueCollection settings)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[MergeSettings] called");

            // Keys missing from overrideSettings are kept; only matching or new keys are written
            // into settings.
            foreach (string overrideKey in overrideSettings)
                settings[overrideKey] = overrideSettings[overrideKey];
        }

        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(OverridableConfigurationSettings));

        //Format: <section, <key, value>>
        private IDictionary<string, NameValueCollection> itsStorage
        = new ThreadSafeDictionary<string, NameValueCollection>();
        #endregion
    }
}
