/*
 * Converts text to an IDecimal by parsing it as a decimal and passing that number to a new
 * DecimalFactory.
 */
using System;

using Common.Logging;

namespace Common.Domain
{
	[Serializable]
	public class ToIDecimalFromStringConversionStrategy : Common.Framework.IConversionStrategy<string, IDecimal>
	{
		#region ConversionStrategy<T,TU> Members

		public virtual IDecimal Convert(string value)
		{
			if (log.IsTraceEnabled) log.Trace ("[Convert] called");
			// decimal.Parse uses the current culture and throws on null, malformed or out-of-range
			// text.
			return new DecimalFactory().Create(decimal.Parse(value));
		}

		#endregion

		static ILog log = new LoggerManager().GetLogger(typeof(ToIDecimalFromStringConversionStrategy));
	}
}
