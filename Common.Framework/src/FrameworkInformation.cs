using System;
using Common.Logging;
namespace Common.Framework
{
	/// <summary>
	/// This class provides methods and properties to gather .Net Framework data.
	/// </summary>
	/// <remarks>
	/// Certain values are cached since they never change within the currently executing AppDomain.
	/// </remarks>
	[Serializable]
	public class FrameworkInformation : IFrameworkInformation
	{
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(FrameworkInformation));
		/// <summary>
		/// These caches are static, so they are shared by every instance in the AppDomain.
		/// </summary>
		private static IListWithListBehaviors<Version> theInstalledFrameworks;
		private static Version theMostRecentFramework;

		#region Public Properties

		/// <summary>
		/// Returns all InstalledFramework versions found.
		/// </summary>
		public virtual IListWithListBehaviors<Version> InstalledFrameworks
		{
			// The registry is read only on first access. LazyFactory decides what happens when two
			// threads race on that first read.
			get { return LazyFactory.Get(ref theInstalledFrameworks, GetInstalledFrameworks); }
		}

		/// <summary>
		/// Returns only the most recent .Net Framework.
		/// </summary>
		public virtual Version MostRecentFramework
		{
			// The getter caches the result of GetMostRecentFramework in this field.
			get { return LazyFactory.Get(ref theMostRecentFramework, GetMostRecentFramework); }
		}

		#endregion

		#region Protected Members 
		/// <summary>
		/// Expected ".Net Framework path" in the local machine registry file.
		/// </summary>
		protected virtual String FrameworkRegistryPath
		{
			get { return @"Software\Microsoft\NET Framework Setup\NDP"; }
		}

		/// <summary>
		/// Safly adds other .Net Framework versions to a list.
		/// </summary>
		/// <param name="installedFrameworks">The <see cref="IListWithListBehaviors{T}"/>.</param>
		/// <param name="frameworkName">The framework version.</param>
		protected virtual void AddToInstalledFrameworks(IListWithListBehaviors<Version> installedFrameworks, String frameworkName)
		{
			try
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[AddToInstalledFrameworks] called");
				Version version = GetFrameworkVersion(frameworkName);
				// If the version cannot be read, it is skipped. Subkeys that are not versions, or
				// that lack Install=1, simply leave the list unchanged.
				installedFrameworks.Add(version);
			}
			catch (Exception ex)
			{
				// This is logged at Debug level because failures here are expected for many
				// subkeys.
				theLog.DebugFormat("[AddToInstalledFrameworks] {0}", ex.Message);
			}
		}

		/// <summary>
		/// Nulls cached resources so GC can act on them if desired.
		/// </summary>
		protected virtual void ClearInstalledFrameworks()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ClearInstalledFrameworks] called");
			// The next read of either property scans the registry again.
			theInstalledFrameworks = null;
			theMostRecentFramework = null;
		}

		/// <summary>
		/// Gets an <see cref="IRegistryKey"/> of the specific framework.
		/// </summary>
		protected virtual IRegistryKey GetFrameworkKey(String frameworkName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkKey] called");
			// The parent key is disposed on return, so callers receive only the child key.
			using (IRegistryKey registry = GetFrameworkRegistry())
			{
				try
				{
					// The Client subkey is tried first, and its values take priority over the
					// version key's own.
					return registry.GetKey(frameworkName + @"\Client");
				}
				catch (RegistryKeyNotFoundException ex)
				{
					theLog.DebugFormat("[GetFrameworkKey] {0}", ex.Message);
					/*
					 * Some framework versions have no Client subkey, so fall back to the version key itself.
					 */
				}
				// If this lookup also fails, the exception reaches the caller.
				return registry.GetKey(frameworkName);
			}
		}

		/// <summary>
		/// Locates the expected .Net Framework registry entry.
		/// </summary>
		/// <returns>The <see cref="IRegistryKey"/> found.</returns>
		protected virtual IRegistryKey GetFrameworkRegistry()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkRegistry] called");
			using (IRegistryKey localMachine = GetLocalMachineRegistryKey())
			{
				return localMachine.GetKey(FrameworkRegistryPath);
			}
		}

		/// <summary>
		/// Retrieves the version found in the registry.
		/// </summary>
		protected virtual Version GetFrameworkVersion(String frameworkName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetFrameworkVersion] called");
			using (IRegistryKey registry = GetFrameworkKey(frameworkName))
			{
				// The Install value must be 1. Whether an installation that does not match is
				// refused is up to ExpectValue.
				registry.ExpectValue("Install", 1);
				// The Version value must be a string that parses as a Version, such as
				// "3.0.30729". Otherwise the constructor throws.
				return new Version(registry.GetValue<String>("Version"));
			}
		}

		/// <summary>
		/// Locates all version of .Net Frameworks installed on this machine.
		/// </summary>
		protected virtual IListWithListBehaviors<Version> GetInstalledFrameworks()
		{
			try
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[GetInstalledFrameworks] called");
				using (IRegistryKey keys = GetFrameworkRegistry())
				{
					return GetInstalledFrameworks(keys);
				}
			}
			catch (Exception ex)
			{
				// When the root key cannot be read, an empty list is cached instead of an error.
				// That empty result stays until the cache is cleared.
				theLog.Warn(String.Format("[GetInstalledFrameworks] {0}", ex.Message), ex);
				return new NormalList<Version>();
			}
		}

		/// <summary>
		/// Returns all installed .Net Frameworks.
		/// </summary>
		/// <param name="frameworkKey">The framework registry key.</param>
		protected virtual IListWithListBehaviors<Version> GetInstalledFrameworks(IRegistryKey frameworkKey)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetInstalledFrameworks] called");
			IListWithListBehaviors<Version> installedFrameworks = new NormalList<Version>();
			foreach (String frameworkName in frameworkKey.GetSubKeyNames())
			{
				AddToInstalledFrameworks(installedFrameworks, frameworkName);
			}
			return installedFrameworks;
		}

		/// <summary>
		/// Gets the <see cref="IRegistryKey"/> for the local machine.
		/// </summary>
		protected virtual IRegistryKey GetLocalMachineRegistryKey()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetLocalMachineRegistryKey] called");
			return new NormalRegistryKey(Microsoft.Win32.Registry.LocalMachine);
		}

		/// <summary>
		/// Returns the most recent .Net Framework.
		/// </summary>
		protected virtual Version GetMostRecentFramework()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetMostRecentFramework] called");
			// The search starts at 0.0, so an empty list gives 0.0 rather than null. For example,
			// with 2.0 and 3.5 installed, the result is 3.5.
			Version mostRecentFramework = new Version();
			// This reads InstalledFrameworks, so the list is filled first if it is not cached yet.
			InstalledFrameworks.ForEach(version =>
			                            	{
			                            		if (version > mostRecentFramework)
			                            			mostRecentFramework = version;
			                            	});
			return mostRecentFramework;
		}
		#endregion

	}
}
