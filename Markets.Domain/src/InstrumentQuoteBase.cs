/*
 * Abstract holder for the parts of one quote: an instrument, price, strike, spread leg type and
 * date, set once by the constructor and read back through virtual getters.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// Holds what a quote is made of: the instrument, its price, strike, leg type and date.
	/// </summary>
	[Serializable]
	public abstract class InstrumentQuoteBase : IInstrumentQuote
	{
		private IInstrument itsInstrument;
		private IDecimal itsPrice;
		private IDecimal itsStrike;
		private SpreadLegType itsLegType;
		private IDateTime itsDate;

		/// <summary>
		/// Arguments are stored as given, with no null or range checks, and no setter changes them
		/// later.
		/// </summary>
		protected InstrumentQuoteBase(IInstrument instrument, IDecimal price, IDecimal strike, SpreadLegType legType, IDateTime date)
		{
			itsInstrument = instrument;
			itsPrice = price;
			itsStrike = strike;
			itsLegType = legType;
			itsDate = date;
		}

		public virtual IInstrument Instrument
		{
			get { return itsInstrument; }
		}

		public virtual SpreadLegType LegType
		{
			get { return itsLegType; }
		}

		public virtual IDateTime Date
		{
			get { return itsDate; }
		}

		public virtual IDecimal Price
		{
			get { return itsPrice; }
		}

		public virtual IDecimal Strike
		{
			get { return itsStrike; }
		}

		/// <summary>
		/// The text form reads the fields directly, so subclass overrides of the getters do not
		/// change it.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Instrument: {0}; LegType: {1}; Price: {2}; Strike: {3}; Date: {4}", itsInstrument, itsLegType, itsPrice, itsStrike, itsDate);
		}
	}
}
