/*
 * Works out, once at construction, which file holds a named section of the running executable's
 * configuration. The constructor calls Initialize, which gets the section through
 * GetSectionInformation and passes it to GetConfigSource. GetConfigSource returns the section's
 * own configSource, or the file name of the application's configuration file when none is set. If
 * anything in that path throws, including a missing section, the result falls back to the section
 * name plus ".config". Tracing goes through one static TraceSwitch shared by every instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Configuration;

namespace Common.Logging.Log4Net
{
    [Serializable]
    public class ConfigurationSectionInformation
    {
        #region ConfigurationSectionInformation

        public ConfigurationSectionInformation(string name)
        {
            if (TraceSwitch.TraceVerbose)
                Trace.WriteLine("[ConfigurationSectionInformation] called");

            // Initialize is virtual, so an override runs here, before the body of any derived
            // constructor has run.
            Initialize(name);
        }

        #endregion

        /// <summary>
        /// Both the name and the display name are the class's full name, so the level is set by a
        /// switch of that name in the diagnostics configuration. With no such entry the level is
        /// Off and nothing is traced.
        /// </summary>
        static private TraceSwitch theTraceSwitch =
            new TraceSwitch(typeof(ConfigurationSectionInformation).FullName,
                            typeof(ConfigurationSectionInformation).FullName);
        /// <summary>
        /// Set only by Initialize and exposed read-only, so the value is fixed after construction.
        /// </summary>
        private string itsConfigSource;

        /// <summary>
        /// Gets the configuration source for the configuration section.
        /// </summary>
        public virtual string ConfigSource
        {
            get { return itsConfigSource; }
        }

        /// <summary>
        /// Gets the trace switch.
        /// </summary>
        /// <value>The trace switch.</value>
        protected virtual TraceSwitch TraceSwitch
        {
            get { return theTraceSwitch; }
        }

        /// <summary>
        /// Gets the configuration source for the configuration section.
        /// </summary>
        /// <param name="sectionInformation">
        /// The section information.
        /// </param>
        protected virtual string GetConfigSource(SectionInformation sectionInformation)
        {
            if (TraceSwitch.TraceVerbose)
                Trace.WriteLine("[GetConfigSource] called");

            // A section declared with configSource="log4net.config" gives "log4net.config". An
            // inline section gives the executable's file, for example "MyApp.exe.config".
            string configSource = sectionInformation.ConfigSource;
            string appConfigName =
                Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            return String.IsNullOrEmpty(configSource) ? appConfigName : configSource;    
        }

        /// <summary>
        /// Gets the section information.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        protected virtual SectionInformation GetSectionInformation(string name)
        {
            if (TraceSwitch.TraceVerbose)
                Trace.WriteLine("[GetSectionInformation] called");

            // ConfigurationUserLevel.None opens the executable's own configuration, with no
            // per-user settings merged in.
            System.Configuration.Configuration configuration =
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            if (TraceSwitch.TraceVerbose)
                Trace.WriteLine("Configuration instance retrieved in ConfigurationSectionInformation");
            
            ConfigurationSection section = configuration.Sections[name];
            // The Sections indexer returns null for an unknown name. The exception thrown here is
            // caught in Initialize and leads to the fallback name.
            if (Object.ReferenceEquals(section, null))
                throw new ConfigurationErrorsException(String.Format("{0} section not found", name));

            return section.SectionInformation;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        protected virtual void Initialize(string name)
        {
            try
            {
                if (TraceSwitch.TraceVerbose)
                    Trace.WriteLine("[Initialize] called");

                SectionInformation sectionInformation = GetSectionInformation(name);
                itsConfigSource = GetConfigSource(sectionInformation);
            }
            catch (Exception error)
            {
                if (TraceSwitch.TraceWarning)
                    Trace.WriteLine(String.Format("[Initialize] {0}", error.Message));
                // For example, a name of "log4net" gives "log4net.config".
                itsConfigSource = String.Concat(name, ".config");
            }

            if (TraceSwitch.TraceVerbose)
                Trace.WriteLine("ConfigurationSectionInformation ConfigSource set to " + itsConfigSource);
        }
    }
}
