/*
 * Reads the installed .NET Framework version from the NDP registry key under HKEY_LOCAL_MACHINE.
 * Each version subkey is resolved by GetFrameworkKey to its Full, Client or Setup child when one
 * exists. The Get...Highest methods keep the highest version whose Install value is 1, and the
 * public methods read the Version value from that key. Any exception along the way is logged at
 * debug level and turned into an empty string.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
using Microsoft.Win32;

namespace Common.Framework
{
    /// <summary>
    /// A helper class that helps figure out .Net Framework related stuff.
    /// </summary>
    [Serializable]
    public class FrameworkHelper
    {
        public FrameworkHelper()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FrameworkHelper] called");
        }

        /// <summary>
        /// Gets the installed .Net Framework Version.
        /// </summary>
        public virtual string GetFrameworkVersion()
        {
            try
            {
                
                if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkVersion] called");
                // The using blocks dispose the base key, the NDP key and the chosen version key in
                // reverse order once the version string has been read.
                using (IRegistryKey baseRegistryKey = new NormalRegistryKey(Registry.LocalMachine))
                {
                    using (IRegistryKey frameworks = baseRegistryKey.GetKey(@"Software\Microsoft\NET Framework Setup\NDP"))
                    {
                        // If no subkey is marked installed this key is null, and reading from it
                        // throws, which the catch below turns into an empty string.
                        using (IRegistryKey highestFramework = GetHighestFrameworkKey(frameworks))
                        {
                            return GetFrameworkVersion(highestFramework);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                theLog.Debug("[GetFrameworkVersion]", e);
                return string.Empty;
            }
        }

       /// <summary>
       /// Gets the installed .Net Framework Full Version.
       /// </summary>
       public virtual string GetFullFrameworkVersion()
       {
            try
            {

                if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkVersion] called");
                using (IRegistryKey baseRegistryKey = new NormalRegistryKey(Registry.LocalMachine))
                {
                    using (IRegistryKey frameworks = baseRegistryKey.GetKey(@"Software\Microsoft\NET Framework Setup\NDP"))
                    {
                        // This variant leaves out keys whose name ends in Client and returns the
                        // plain Version value without any suffix.
                        using (IRegistryKey highestFramework = GetHighestFullFrameworkKey(frameworks))
                        {
                            return highestFramework.GetValue<string>("Version");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                theLog.Debug("[GetFrameworkVersion]", e);
                return string.Empty;
            }
        }

        protected virtual IRegistryKey GetFrameworkKey(IRegistryKey frameworks, string frameworkName)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkKey] called");
            
            // The names are copied into a list so the temporary key can be disposed before the
            // chosen child key is opened.
            List<string> subKeyNames;
            using (IRegistryKey versionKey = frameworks.GetKey(frameworkName))
                subKeyNames = new List<string>(versionKey.GetSubKeyNames());
            // Full is checked before Client and Client before Setup, so a version that has both
            // Full and Client reports Full.
            if (subKeyNames.Contains("Full"))
                return frameworks.GetKey(frameworkName + @"\Full");
            else if (subKeyNames.Contains("Client"))
                return frameworks.GetKey(frameworkName + @"\Client");
            else if (subKeyNames.Contains("Setup"))
                return frameworks.GetKey(frameworkName + @"\Setup");
            else
                return frameworks.GetKey(frameworkName);
        }

        protected virtual string GetFrameworkVersion(IRegistryKey framework)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkVersion] called");
            string version = framework.GetValue<string>("Version");

            // The result is the Version value, with "-Client" added when the resolved key is the
            // Client child.
            return string.Format
                    (
                        "{0}{1}",
                        version,
                        (
                            framework.Name.EndsWith("Client") ? "-Client" : string.Empty
                        )
                    );
        }

        protected virtual IRegistryKey GetHighestFrameworkKey(IRegistryKey frameworks)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetHighestFrameworkKey] called");

            IRegistryKey framework = null;
            Version highestVersion = new Version();

            foreach (string frameworkKey in frameworks.GetSubKeyNames())
            {
                using (IRegistryKey key = GetFrameworkKey(frameworks, frameworkKey))
                {
                    // A missing Install value reads as 0, so keys not marked with Install equal to
                    // 1 are skipped, and continue disposes the key as it leaves the using block.
                    if (!Equals(key.GetValue<int>("Install", 0), 1)) continue;

                    // A missing or malformed Version value throws here, which ends the whole
                    // lookup with an empty string.
                    Version keyVersion = new Version(key.GetValue<string>("Version"));

                    // Only a strictly lower version is skipped, so a later subkey with an equal
                    // version replaces the earlier one.
                    if (highestVersion.CompareTo(keyVersion) > 0) continue;
                    highestVersion = keyVersion;
                }

                if (!ReferenceEquals(framework, null)) framework.Dispose();
                // The key from the using block is already disposed, so the winning key is opened
                // again, and the previous winner is disposed first to avoid holding two handles.
                framework = GetFrameworkKey(frameworks, frameworkKey);

            }
            return framework;
        }

        protected virtual IRegistryKey GetHighestFullFrameworkKey(IRegistryKey frameworks)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetHighestFullFrameworkKey] called");

            IRegistryKey framework = null;
            Version highestVersion = new Version();

            foreach (string frameworkKey in frameworks.GetSubKeyNames())
            {
                using (IRegistryKey key = GetFrameworkKey(frameworks, frameworkKey))
                {
                    if (!Equals(key.GetValue<int>("Install", 0), 1)) continue;
                    if (key.Name.EndsWith("Client")) continue;

                    Version keyVersion = new Version(key.GetValue<string>("Version"));
                    if (highestVersion.CompareTo(keyVersion) > 0) continue;
                    highestVersion = keyVersion;
                }

                if (!ReferenceEquals(framework, null)) framework.Dispose();
                framework = GetFrameworkKey(frameworks, frameworkKey);

            }
            return framework;
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(FrameworkHelper));
    }
}
