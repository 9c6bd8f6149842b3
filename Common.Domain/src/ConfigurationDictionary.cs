/*
 * Builds a dictionary of settings from text in key=value lines, storing keys as
 * CaseInsensitiveTrimmedString and values as TrimmedString. The IString and Stream constructors
 * both hand a TextReader to InitializeConfiguration. InitializeConfiguration passes each line to
 * the string overload of InitializeConfigurationSetting, which splits it and forwards qualifying
 * pairs to the array overload for storage. The remaining constructors mirror Dictionary's own and
 * load nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
	[Serializable]
	public class ConfigurationDictionary :
		Dictionary<CaseInsensitiveTrimmedString, IString>
	{
		#region Public

		/// <summary>
		/// This constructor reads from an IString instance.  For example, this can be a file (FileString) or a response from
		/// an Internet call (InternetConfigurationString).
		/// </summary>
		/// <param name="configuration"></param>
		public ConfigurationDictionary(IString configuration)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(IString configuration)] called");

			// A configuration that NullString reports as null leaves the dictionary empty instead
			// of throwing.
			if (NullString.IsNull(configuration))
				return;

			using (StringReader reader = new StringReader(configuration.Value))
			{
				InitializeConfiguration(reader);
			}
		}

		/// <summary>
		/// This constructor reads from a data stream.  For example, this can be a file on disk (FileStream), in memory (MemoryStream),
		/// or over a network connection (NetworkStream).
		/// </summary>
		/// <param name="configuration"></param>
		public ConfigurationDictionary(Stream configuration)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(Stream configuration)] called");

			// Disposing the StreamReader also closes the caller's stream, so that stream cannot be
			// read again after construction.
			using (StreamReader reader = new StreamReader(configuration))
			{
				InitializeConfiguration(reader);
			}
		}
		
		#endregion

		#region Constructors
		
		public ConfigurationDictionary()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary()] called");
		}
		
		public ConfigurationDictionary(int capacity)
			: base(capacity)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(int capacity)] called");
		}
		
		public ConfigurationDictionary(IEqualityComparer<CaseInsensitiveTrimmedString> comparer)
			: base(comparer)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(IEqualityComparer<IString> comparer)] called");
		}
		
		public ConfigurationDictionary(int capacity, IEqualityComparer<CaseInsensitiveTrimmedString> comparer)
			: base(capacity, comparer)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(int capacity, IEqualityComparer<IString> comparer)] called");
		}

		public ConfigurationDictionary(IDictionary<CaseInsensitiveTrimmedString, IString> dictionary)
			: base(dictionary)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(IDictionary<IString, IString> dictionary)] called");
		}
		
		public ConfigurationDictionary(IDictionary<CaseInsensitiveTrimmedString, IString> dictionary, IEqualityComparer<CaseInsensitiveTrimmedString> comparer)
			: base(dictionary, comparer)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(IDictionary<IString, IString> dictionary, IEqualityComparer<IString> comparer)] called");
		}
		
		protected ConfigurationDictionary(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationDictionary(SerializationInfo info, StreamingContext context)] called");
		}
		#endregion

		#region Protected

		protected virtual void InitializeConfiguration(TextReader reader)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[InitializeConfiguration] called");

			// ReadLine returns null only at the end of input. Blank lines come back as empty
			// strings, give a single part when split, and are skipped.
			for (string setting; (object.Equals(null, (setting = reader.ReadLine())) == false); )
				InitializeConfigurationSetting(setting);
		}

		protected virtual void InitializeConfigurationSetting(string setting)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[InitializeConfigurationSetting(string setting)] called");

			// Example: "Host = a" splits into two parts and is kept. "Url=a=b" gives three parts
			// and "Flag" gives one, so both are dropped without error.
			string[] parts = setting.Split('=');
			if (object.Equals(2, parts.Length))
				DelegateHelper.SafeRaise<string[]>(new GenericDelegate<string[]>(InitializeConfigurationSetting), parts);
		}
		
		protected virtual void InitializeConfigurationSetting(string[] setting)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[InitializeConfigurationSetting(string[] setting)] called");

			// Indexer assignment rather than Add, so a repeated key replaces the earlier value and
			// the last line wins instead of throwing.
			CaseInsensitiveTrimmedString key = new CaseInsensitiveTrimmedString(setting[0]);
			this[key] = new TrimmedString(setting[1]);
		}
		
		#endregion

		#region Private Logging
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ConfigurationDictionary));
		#endregion
	}
}
