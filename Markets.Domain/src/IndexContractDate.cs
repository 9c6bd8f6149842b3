namespace Markets.Domain {
	using System;
	using System.Runtime.Serialization;

	using Common.Domain;
	using Common.Logging;

	/// <summary>
	/// A <see cref="IContractDate">contract date</see> for Index securities.
	/// <remarks>
	/// Here is where we have invented a "wildcard" <see cref="IContractDate">contract date</see>. We
	/// want this to be able to match up with <see cref="IPositionFragment">portfolio cells</see>, where
	/// there is no concrete <see cref="Month">month</see> or <see cref="Year">year</see>. (It may not end up being
	/// required, but it is here now.) Because the <see cref="IPositionFragment">portfolio cell</see> match
	/// up is done via the <see cref="PositionFragmentFactory"/> and because the <see cref="PositionFragmentFactory"/>
	/// doesn't know about concrete <see cref="IInstrument">instruments</see> and/or concrete <see cref="IContractDate">contract dates</see>,
	/// we didn't want to couple the two factories, instead we want to let <see cref="IContractDate">contract date</see> implementors
	/// about the coupling. To do this we have introduced the concept of a "wildcard" <see cref="Month"/>, it will always
	/// match up to the one used by <see cref="IPositionFragment">portfolio cell</see> collection during the
	/// factory <see cref="IContractDate">contract date</see> lookup.
	/// </remarks>
	/// </summary>
	[Serializable]
	public class IndexContractDate : ContractDateBase {
		// fields
		private static ILog theLog = new LoggerManager().GetLogger(typeof(IndexContractDate));
		/// <summary>
		/// A fixed far-future date gives every index contract date the same date; Code, MMY and
		/// MatchesFrontMonth all agree with 2100-01.
		/// </summary>
		private static IDateTime theDate = new SimpleDate(2100, 1, 1);

		/// <summary>
		/// Default ctor.
		/// </summary>
		public IndexContractDate()
			: base(theDate) {
			if (theLog.IsTraceEnabled) theLog.Trace("[IndexContractDate()] called");
		}

		/// <summary>
		/// Serialization ctor.
		/// </summary>
		public IndexContractDate(SerializationInfo info, StreamingContext context) : base(info, context) {
			if (theLog.IsTraceEnabled) theLog.Trace("[IndexContractDate(SerializationInfo info, StreamingContext context)] called");
		}

		/// <summary>
		/// The "standard" <see cref="IContractDate">contract date</see> code for a Index, which is the <see cref="Month"/>
		/// "IX" and <see cref="Year"/> value "00"
		/// </summary>
		public override string Code {
			// Constant for every instance, so all index contract dates compare by the same code.
			get { return "IX00"; }
		}

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool IsIndex {
			get { return true; }
		}

		/// <summary>
		/// The "standard" <see cref="IContractDate">contract date</see> mmy value for a Index.
		/// </summary>
		public override string MMY {
			// Year 2100, month 01, then the IX suffix, consistent with theDate.
			get { return "210001IX"; }
		}

		/// <summary>
		/// A Index will <i>never</i> match (during these usually-front-month-price-triggered
		/// <see cref="IPriceChangeNotificationSubscriber">price change evantns</see>) with a
		/// front month <see cref="Month"/>. This is the base physical instrument, we do not
		/// change this during rolls.
		/// </summary>
		/// <param name="frontMonth">Front month <see cref="Month"/> value.</param>
		/// <param name="fourDigitFrontYear">Front month <see cref="Year"/> value.</param>
		/// <returns>Results of the match up.</returns>
		public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear) {
			// Matches only when the front year passed in is 2100, the fixed year of theDate; the
			// month is ignored. Any real front year therefore gives false.
			return fourDigitFrontYear.Equals(2100);
		}
	} // End Class
} // End Namespace
