/*
 * Entry-assembly information whose GetProduct result falls back to a fixed default name whenever
 * the base lookup yields null, empty or whitespace-only text; any other value passes through
 * unchanged.
 */
using System;
using System.Diagnostics;
using Common.Logging;
using Common.Serialization;



namespace Common.Framework
{
	[Serializable]
	public class EntryAssemblyHelper:
		EntryAssemblyInformation
	{
		public EntryAssemblyHelper()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[EntryAssemblyHelper] called");
		}

		protected override string GetProduct()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetProduct] called");
			string result = base.GetProduct();
			return string.IsNullOrWhiteSpace(result) ? "Contoso Options Analytics" : result;
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(EntryAssemblyHelper));
	}
}
