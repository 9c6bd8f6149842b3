/*
 * Holds one process-wide IConfigurationSettings. The first read creates an
 * OverridableConfigurationSettings if none was set, and the setter swaps in a non-null
 * replacement. Both run under one lock, so a read's null check and creation never interleave with
 * a set.
 */
using System;

namespace Common.Framework
{
	public static class ConfigurationSettingsFactory
	{
		private static IConfigurationSettings theSettings;
		private static readonly object TheStaticAccessLock = typeof(ConfigurationSettingsFactory);

		public static IConfigurationSettings Instance
		{
			get
			{
				lock (TheStaticAccessLock)
				{
					if (ReferenceEquals(theSettings, null)) theSettings = new OverridableConfigurationSettings();
					return theSettings;
				}
			}
			set
			{
				if (ReferenceEquals(value,null)) throw new ArgumentNullException("value");
				
				lock (TheStaticAccessLock)
				{
					theSettings = value;
				}
			}
		}
	}
}
