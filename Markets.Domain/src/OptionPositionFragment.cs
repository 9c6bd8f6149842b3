/*
 * Adds to PositionFragmentBase a raw strike price and, separately for calls and puts, an unrolled
 * quantity and a previous position, all as IDecimal values.
 */
namespace Markets.Domain {
	using Common.Domain;
	using Common.Framework;
	using Common.Logging;

	public class OptionPositionFragment : PositionFragmentBase {
		// fields
		private IDecimal itsStrikePriceRaw;
		private IDecimal itsUnrolledCallQuantity;
		private IDecimal itsPreviousCallPosition;
		private IDecimal itsUnrolledPutQuantity;
		private IDecimal itsPreviousPutPosition;

		/// <summary>
		/// Trader, commodity code, contract date, row version and reconciliation account go to the
		/// base; the five option values are stored as given, with no null checks.
		/// </summary>
		public OptionPositionFragment(StringUID trader, StringUID commodityCode, IContractDate contractCode, IUID currentRowVersion, IDecimal strikePriceRaw, IDecimal unrolledCallQuantity, IDecimal previousCallPosition, IDecimal unrolledPutQuantity, IDecimal previousPutPosition, IReconciliationAccount reconciliationAccount) : base(trader, commodityCode, contractCode, currentRowVersion, reconciliationAccount) {
			itsStrikePriceRaw = strikePriceRaw;
			itsUnrolledCallQuantity = unrolledCallQuantity;
			itsPreviousCallPosition = previousCallPosition;
			itsUnrolledPutQuantity = unrolledPutQuantity;
			itsPreviousPutPosition = previousPutPosition;
		}

		/// <summary>
		/// Every option value has a public setter, so a fragment can be updated after construction
		/// without building a new one.
		/// </summary>
		public virtual IDecimal StrikePriceRaw {
			get { return itsStrikePriceRaw; }
			set { itsStrikePriceRaw = value; }
		}

		public virtual IDecimal UnrolledCallQuantity {
			get { return itsUnrolledCallQuantity; }
			set { itsUnrolledCallQuantity = value; }
		}


		public virtual IDecimal PreviousCallPosition {
			get { return itsPreviousCallPosition; }
			set { itsPreviousCallPosition = value; }
		}

		public virtual IDecimal UnrolledPutQuantity {
			get { return itsUnrolledPutQuantity; }
			set { itsUnrolledPutQuantity = value; }
		}


		public virtual IDecimal PreviousPutPosition {
			get { return itsPreviousPutPosition; }
			set { itsPreviousPutPosition = value; }
		}
	} // End Class
} // End Namespace
