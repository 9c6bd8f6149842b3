/*
 * Wraps another conversion strategy and returns a fixed default whenever that strategy throws, so
 * a bad value yields the default instead of an exception. The setting key only labels the debug
 * message.
 */
using Common.Logging;  using System;

namespace Common.Framework
{
	[Serializable]
	public class TryConversionStrategy<T, U> : IConversionStrategy<T, U>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TryConversionStrategy<,>));

		private U itsDefaultValue;
		private IConversionStrategy<T, U> itsConversionStrategy;
		private string itsConfigurationSettingKey;

		public TryConversionStrategy(U defaultValue, IConversionStrategy<T, U> conversionStrategy, string configurationSettingKey)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TryConversionStrategy] called");

			if (ReferenceEquals(conversionStrategy, null)) throw new ArgumentNullException("conversionStrategy");
			// The key is required even though only the debug message uses it.
			if (string.IsNullOrEmpty(configurationSettingKey)) throw new ArgumentException("key cannot be null or empty");
			
			itsDefaultValue = defaultValue;
			itsConversionStrategy = conversionStrategy;
			itsConfigurationSettingKey = configurationSettingKey;
		}

		#region Implementation of IConversionStrategy<T,U>

		public virtual U Convert(T value)
		{
			try
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");

				return ConvertValue(value);
			}
			catch
			{
				// Exceptions of every type land here. The value, the default and the key fill
				// placeholders 0, 1 and 2.
				if (theLog.IsDebugEnabled) theLog.DebugFormat("[Convert] Could not convert {2} value of \"{0}\" to desired type. The default value of {1} will be returned.", value, itsDefaultValue, itsConfigurationSettingKey);
				return itsDefaultValue;
			}
		}

		/// <summary>
		/// Override point: a subclass can change how the value is converted and still gets the
		/// default fallback from Convert.
		/// </summary>
		protected virtual U ConvertValue(T value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConvertValue] called");
			
			return itsConversionStrategy.Convert(value);
		}

		#endregion
	}
}
