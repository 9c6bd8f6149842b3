/*
 * A replacement strategy that looks up a key in the configuration file's appSettings. A found
 * value returns true together with that value. A missing key, or any error while reading the
 * configuration, returns false with an empty string.
 */
using System;
using System.Configuration;

namespace Common.Framework
{
    public class ReplaceUsingAppSettings : IReplacementStrategy
    {
        #region IReplacementStrategy Members

        public bool TryToReplace(string toReplace, out string replacementValue)
        {
            try
            {
                replacementValue = ConfigurationManager.AppSettings[toReplace];
                // Only null counts as missing, so a setting whose value is empty is still a
                // successful replacement.
                if (!ReferenceEquals(replacementValue, null)) return true;
                replacementValue = string.Empty;
                return false;
            }
            catch (Exception)
            {
                replacementValue = string.Empty;
                return false;
            }
        }

        public string Code
        {
            // The fixed code that identifies this strategy.
            get { return "appsetting"; }
        }

        #endregion
    }
}
