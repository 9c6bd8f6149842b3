/*
 * Futures slice of a position: on top of the base's required trader, commodity, contract, row
 * version and account it carries the unrolled future quantity and the previous position, both
 * settable afterwards.
 */
using Common.Domain;

namespace Markets.Domain
{
	public class FuturePositionFragment : PositionFragmentBase
	{
		private IDecimal itsUnrolledFutureQuantity;
		private IDecimal itsPreviousPosition;

		/// <summary>
		/// Unlike the five base arguments, these two quantities are stored without a null check.
		/// </summary>
		public FuturePositionFragment(StringUID trader, StringUID commodityCode, IContractDate contractCode, IUID currentRowVersion, IDecimal unrolledFutureQuantity, IDecimal previousPosition, IReconciliationAccount reconciliationAccount) : base(trader, commodityCode, contractCode, currentRowVersion, reconciliationAccount)
		{
			itsUnrolledFutureQuantity = unrolledFutureQuantity;
			itsPreviousPosition = previousPosition;
		}

		public virtual IDecimal UnrolledFutureQuantity
		{
			get { return itsUnrolledFutureQuantity; }
			set { itsUnrolledFutureQuantity = value; }
		}


		public virtual IDecimal PreviousPosition
		{
			get { return itsPreviousPosition; }
			set { itsPreviousPosition = value; }
		}
	}
}
