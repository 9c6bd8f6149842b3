#region using

using System;
using System.Collections;
using System.Configuration;
using System.IO;

#endregion using

namespace Common.Framework
{
	/// <summary>
	/// This class provides static methods for retrieving configuration settings. The class retrieves run-time
	/// configuration from files for applications deployed on the desktop .NET framework version on the desktop 
	/// and 
	/// from registry for .Net Compact Framework device applications. It does this using the ConfigurationSettingsFactory.
	/// 
	/// Provide a Get<T> method which uses the following algorithm to retrieve a setting based on type requested
	/// 
	/// Algorithm is based on the presence of an id factory which exposes the ID for the current entity and the ability
	/// for settings to specify a section, which designates process specific configuration.  Note, coded in notation, 
	/// enhanced to make id, key, section values case insensitive.
	/// 
	/// Note, the Get<T> assumes that if only two parameters were supplied id is the key.
	///
	/// <seealso cref="ConfigurationSettingsFactory"/>
	/// </summary>
	/// <remarks>
	/// This class is now an adapter for framwork collections such as IDictionary<string,string>.
	/// As such there is no new functionality found here.  Simply delgating application setting
	/// callers to the existing ConfigurationSettingsFactory framework collections.  This class
	/// is being retained for backwards compatibility of existing calls into Secure Mobile Access calls
	/// into SettingsHelper
	/// </remarks> 

	[Serializable]
	public class SettingsHelper
	{
		#region static members

		/// <summary>
		/// Backing field for Instance. The setter can replace it, for example with a subclass that
		/// overrides GetConversionStrategy.
		/// </summary>
		private static SettingsHelper theInstance;

		public static SettingsHelper Instance
		{
			// LazyFactory receives the field by ref, so the instance is created on first read and
			// stored back into theInstance.
			get { return LazyFactory.Get<SettingsHelper>(ref theInstance); }
			set { theInstance = value; }
		}

		#endregion static members

		#region methods

		////////////////////////////////////////
		// Get settings implementations
		////////////////////////////////////////

		/// <summary>
		/// Retrieve a configuration setting.
		/// </summary>
		/// <param name="section">
		/// A string representing the id to retrieve the setting for. 
		/// </param>
		/// <param name="key">
		/// A string representing the key string used to retrieve the specific
		/// setting. For example, SamAccountName.
		/// </param>
		/// <returns>
		/// T representing the setting retrieved.
		/// </returns>
		public virtual T Get<T>(string section, string key)
		{
			// Throws ConfigurationErrorsException when the key is absent or conversion fails; use
			// the overload with a default value for fallback.
			return Get<T>(ConfigurationSettingsFactory.Instance, section, key, GetConversionStrategy<T>());
		}

		/// <summary>
		/// Retrieve a configuration setting.
		/// </summary>
		/// <param name="section">
		/// A string representing the id to retrieve the setting for. 
		/// </param>
		/// <param name="key">
		/// A string representing the key string used to retrieve the specific
		/// setting. For example, SamAccountName.
		/// </param>
		/// <param name="defaultValue">
		/// The default value to return in case the underlying settings collection does not contain, 
		/// or the conversion of underlying setting to T fails.
		/// </param>
		/// <returns>
		/// Setting value of T.
		/// </returns>
		public virtual T Get<T>(string section, string key, T defaultValue)
		{
			// Falls back to defaultValue instead of throwing when the setting is missing or will
			// not convert.
			return Get(ConfigurationSettingsFactory.Instance, section, key, defaultValue, GetConversionStrategy<T>());
		}

		/// <summary>
		/// Get a configuration setting for the key specified.
		/// </summary>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <returns>
		/// A string representing the setting retrieved.
		/// </returns>
		public virtual T Get<T>(string key)
		{
			// GetConversionStrategy is resolved on every call, so a type with no conversion
			// strategy fails here even before the setting is read.
			return Get<T>(ConfigurationSettingsFactory.Instance, key, GetConversionStrategy<T>());
		}

		/// <summary>
		/// Get a configuration setting for the id and key specified.
		/// </summary>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <param name="defaultValue">
		/// The default value to return in case the underlying settings collection does not contain, 
		/// or the conversion of underlying setting to T fails.
		/// </param>
		/// <returns>
		/// A string representing the setting retrieved.
		/// </returns>
		public virtual T Get<T>(string key, T defaultValue)
		{
			return Get<T>(ConfigurationSettingsFactory.Instance, key, defaultValue, GetConversionStrategy<T>());
		}

		/// <summary>
		/// Get a configuration setting for the key specified.
		/// </summary>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <param name="defaultValue">
		/// The default value to return in case the underlying settings collection does not contain, 
		/// or the conversion of underlying setting to T fails.
		/// </param>
		/// <param name="converter">
		/// A conversion delegate responsible for converting the string setting from underlying configuration
		/// collection to type T.
		/// </param>
		/// <returns>
		/// Setting value of type T
		/// </returns>
		public virtual T Get<T>(string key, T defaultValue, IConversionStrategy<string, T> converter)
		{
			return Get(ConfigurationSettingsFactory.Instance, key, defaultValue, converter);
		}

		/// <summary>
		/// Get a configuration setting for the key specified.
		/// </summary>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		///<param name="converter">
		/// The conversion delegate used to convert potentially string type setting from underlying
		/// settings collection to type of T.
		/// </param>
		/// <returns>
		/// Setting value of type T.
		/// </returns>
		public virtual T Get<T>(string key, IConversionStrategy<string, T> converter)
		{
			return Get<T>(ConfigurationSettingsFactory.Instance, key, converter);
		}

		/// <summary>
		/// Get a configuration setting for the key, default value specified.
		/// </summary>
		/// <param name="settings">
		/// IConfigurationSettings to retrieve the setting from for the specified id.
		/// </param>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <param name="defaultValue">
		/// The default value to return in case the underlying settings collection does not contain or if 
		/// the underlying data cannot be convert to type T.
		/// </param>
		/// <param name="converter">
		/// A conversion delegate responsible for converting the string setting from underlying settings collection to type T.
		/// </param>
		/// <returns>
		/// A string representing the setting retrieved.
		/// </returns>
		public virtual T Get<T>(IConfigurationSettings settings, string key, T defaultValue, IConversionStrategy<string, T> converter)
		{
		    // The read happens outside any try block, so an exception from settings.Get itself is
		    // not turned into the default.
		    string value = settings.Get(key);
		    // TryConversionStrategy is given the default, the real converter and the key, and its
		    // Convert is relied on to return defaultValue when value is null or conversion fails.
		    IConversionStrategy<string, T> tryConversionStrategyThatReturnsDefaultInCaseOfProblems =
		        new TryConversionStrategy<string, T>(defaultValue, converter, key);

		    return tryConversionStrategyThatReturnsDefaultInCaseOfProblems.Convert(value);
			
		}

		/// <summary>
		/// Retrieve a configuration setting.
		/// </summary>
		/// <param name="settings">
		/// IConfigurationSettings to retrieve the setting from for the specified id.
		/// </param>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <param name="converter">
		/// The conversion delegate used to convert potentially string type setting from 
		/// underlying configuration collection to type of T.
		/// </param>
		public virtual T Get<T>(IConfigurationSettings settings, string key, IConversionStrategy<string, T> converter)
		{
			string value;
			
			try
			{
				// A null value means the key was not found. It is turned into an exception here so
				// it is not passed to the converter.
				value = settings.Get(key);
				if (value == null)
					throw new ConfigurationErrorsException(
						String.Format("Error getting settting for {0}. The key is likely missing from appSettings configuration.", key));
				
				return converter.Convert(value);
			}
			catch (Exception fx)
			{
				// Every failure, including the null check above and a converter error, is rethrown
				// as one ConfigurationErrorsException with the cause as inner exception. The
				// message suggests a missing key even when the real cause was conversion.
				throw new ConfigurationErrorsException(
					String.Format("Error getting settting for {0}. The key is likely missing from appSettings configuration.", key), fx);
			}
		}

		/// <summary>
		/// Get a configuration setting for the key, default value specified.
		/// </summary>
		/// <param name="settings">
		/// IConfigurationSettings to retrieve the setting from for the specified id.
		/// </param>
		/// <param name="section">
		/// A string representing the section in configuration for configuration collection retrieval.
		/// </param>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <param name="defaultValue">
		/// The default value to return in case the underlying settings collection does not contain or if 
		/// the underlying data cannot be convert to type T.
		/// </param>
		/// <param name="converter">
		/// A conversion delegate responsible for converting the string setting from underlying settings collection to type T.
		/// </param>
		/// <returns>
		/// A string representing the setting retrieved.
		/// </returns>
		public virtual T Get<T>(IConfigurationSettings settings, string section, string key, T defaultValue, IConversionStrategy<string, T> converter)
		{
			// The section-scoped lookup goes through settings.Get(section, key). As in the keyed
			// overload, only the conversion step is guarded by the fallback.
			string value = settings.Get(section, key);
			IConversionStrategy<string, T> tryConversionStrategyThatReturnsDefaultInCaseOfProblems =
				new TryConversionStrategy<string, T>(defaultValue, converter, key);

			return tryConversionStrategyThatReturnsDefaultInCaseOfProblems.Convert(value);
		}

		/// <summary>
		/// Retrieve a configuration setting.
		/// </summary>
		/// <param name="settings">
		/// IConfigurationSettings to retrieve the setting from for the specified id.
		/// </param>
		/// <param name="section">
		/// A string representing to retrieve the setting for. 
		/// </param>
		/// <param name="key">
		/// A string representing the key string to retrieve the setting for. For example, SamAccountName.
		/// </param>
		/// <param name="converter">
		/// The conversion delegate used to convert potentially string type setting from 
		/// underlying configuration collection to type of T.
		/// </param>
		public virtual T Get<T>(IConfigurationSettings settings, string section, string key, IConversionStrategy<string, T> converter)
		{
			string value;

			try
			{
				value = settings.Get(section, key);
				// Same rule as the keyed overload: a null value is treated as a missing setting
				// and raised as an error.
				if (value == null)
					throw new ConfigurationErrorsException(
						String.Format("Error getting settting for {0}. The key is likely missing from appSettings configuration.", key));

				return converter.Convert(value);
			}
			catch (Exception fx)
			{
				throw new ConfigurationErrorsException(
					String.Format("Error getting settting for {0}. The key is likely missing from appSettings configuration.", key), fx);
			}
		}

		/// <summary>
		/// GetStrategy
		/// </summary>
		/// <remarks>
		/// GetStrategy should simply return a type specific conversion strategy which will attempt to convert a string
		/// read from backing store to the type desired.  The default implementation will return a conversion strategy
		/// in the following lexical type sequence.  In other words a type of String, will first look for Domain.ToStringFromStringConversionStrategy
		/// and failing to find that type will search for Framework.ToStringFromStringConversionStrategy to return.  The exception
		/// will throw an exception.  SettingsHelper can be taught about you new type.
		/// </remarks>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		protected virtual IConversionStrategy<string, T> GetConversionStrategy<T>()
		{
			// The strategy type is found by name from typeof(T).Name, e.g. T = Int32 gives
			// "Common.Domain.ToInt32FromStringConversionStrategy, Common.Domain". Generic or
			// nested types yield names that will not resolve.
			try
			{
				return FactoryHelper.Create<IConversionStrategy<string, T>>(
					String.Format("Common.Domain.To{0}FromStringConversionStrategy, Common.Domain", typeof (T).Name));
			}
			catch (Exception)
			{
				// On any failure in the first lookup, the same name is tried in the
				// Common.Framework assembly. An exception from this second attempt is not caught
				// and reaches the caller.
				return
					FactoryHelper.Create<IConversionStrategy<string, T>>(
						String.Format("Common.Framework.To{0}FromStringConversionStrategy, Common.Framework", typeof(T).Name));
			}
		}

		#endregion methods
	}
}
