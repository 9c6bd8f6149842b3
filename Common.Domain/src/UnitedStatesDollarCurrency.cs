/*
 * Currency fixed to code "USD" and name "United States Dollar". The constructor only adds a trace
 * message when tracing is enabled.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
	[Serializable]
	public class UnitedStatesDollarCurrency : Currency
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(UnitedStatesDollarCurrency));
		
		public UnitedStatesDollarCurrency() : base("USD", "United States Dollar")
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[UnitedStatesDollarCurrency] called");
		}
	}
}
