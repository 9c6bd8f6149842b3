/*
 * Builds future instruments that always carry the future security type, taking the product and
 * expiration date either directly or from another instrument.
 */
using System;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// Class FutureInstrument represents a Future instrument.
	/// </summary>
	[Serializable]
	public class FutureInstrument : Instrument
	{
		public FutureInstrument(IProduct product, IInstrumentExpirationDate expirationDate)
			: base(product, new FutureSecurityType(), expirationDate)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[FutureInstrument] called");
		}

		/// <summary>
		/// Copies only the product and expiration date, so any security type on the source
		/// instrument is replaced.
		/// </summary>
		public FutureInstrument(IInstrument instrument) :
			base(instrument.Product, FutureSecurityType.Instance, instrument.InstrumentExpirationDate)
		{}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(FutureInstrument));
	}
}
