/*
 * Builds instrument quotes: one Create picks a future or option quote from a spread leg type, and
 * the other two assemble a future quote from a product code and contract date, wrapping product,
 * expiration date and instrument around the price.
 */
namespace Markets.Domain {
	using System;

	using Common.Domain;
	using Common.Framework;
	using Common.Logging;

	[Serializable]
	public class InstrumentQuoteFactory {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentQuoteFactory));
		private static InstrumentQuoteFactory theInstance;

		public static InstrumentQuoteFactory Instance {
			// The shared factory is kept in theInstance and obtained through LazyFactory.Get.
			get { return LazyFactory.Get<InstrumentQuoteFactory>(ref theInstance); }
		}

		public virtual IInstrumentQuote Create(IInstrument instrument, SpreadLegType type, IDecimal price, IDecimal strike, IDateTime timestamp) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Create] called");

			// Only SpreadLegType.Future yields a future quote, and strike is then unused; every
			// other leg type becomes an option quote that keeps the strike and type.
			if (object.Equals(type, SpreadLegType.Future))
				return new FutureInstrumentQuote(new FutureInstrument(instrument), price, timestamp);

			return new OptionInstrumentQuote(new OptionInstrument(instrument), price, strike, type, timestamp);
		}

		public virtual FutureInstrumentQuote Create(string futureCode, string contractCode, decimal futuresPrice, DateTime contractTerminationDate) {
			TrimmedAndUppercasedString productCode = new TrimmedAndUppercasedString(futureCode);
			IProduct commodity = new Product(productCode);
			IContractDate code = new ContractDateFactory().Create(contractCode);
			IDateTime termDate = new SimpleDateTime(contractTerminationDate);
			IInstrumentExpirationDate expirationDate = new InstrumentExpirationDate(termDate, code);
			FutureInstrument instrument = new FutureInstrument(commodity, expirationDate);

			IRawDecimal rawPrice = RawDecimalFactory.Instance.Create(futuresPrice);

			// The quote timestamp is a default-constructed SimpleDate; contractTerminationDate
			// only feeds the expiration date.
			return new FutureInstrumentQuote(instrument, rawPrice, new SimpleDate());
		}

		public virtual FutureInstrumentQuote Create(TrimmedAndUppercasedString productCode, IContractDate contractDate, IRawDecimal price) {
			if (theLog.IsTraceEnabled) theLog.Trace("[CreateFutureInstrumentQuote] called");

			// With no termination date given, the expiration date here is a default-constructed
			// SimpleDate as well.
			return new FutureInstrumentQuote(
				new FutureInstrument(new Product(productCode), new InstrumentExpirationDate(new SimpleDate(), contractDate)),
				price,
				new SimpleDate());
		}
	} // End Class
} // End Namespace
