/*
 * Extends the base underlyer (product, quantity, price multiplier) with two contract dates: the
 * position's own contract and the contract it underlies. Both are stored as passed, exposed
 * read-only through IContractUnderlyer, and appended to the base ToString text.
 */
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// A simple ContractUnderlyer implementation (adds Contract to base implementation).
	/// </summary>
	public class ContractUnderlyer : Underlyer, IContractUnderlyer
	{
		/// <summary>
		/// Neither contract argument is checked; a null is stored and appears as empty text in
		/// ToString.
		/// </summary>
		public ContractUnderlyer(IProduct product, NormalDouble quantity, PositiveDouble priceMultiplier, IContractDate contract, IContractDate underlyingContract)
			: base(product, quantity, priceMultiplier)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContractUnderlyer] called");

			itsContract = contract;
			itsUnderlyingContract = underlyingContract;
		}

		#region IContractUnder implementation

		/// <summary>
		/// Virtual, so subclasses may report a different contract; UnderlyingContract cannot be
		/// overridden.
		/// </summary>
		public virtual IContractDate Contract { get { return itsContract; } }
		public IContractDate UnderlyingContract { get { return itsUnderlyingContract; } }

		#endregion

		public override string ToString()
		{
			return string.Format("{0}, Contract: {1}, UnderlyingContract: {2}",
				base.ToString(), itsContract, itsUnderlyingContract);
		}

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof (ContractUnderlyer));

		#endregion

		#region State

		readonly private IContractDate itsContract;
		private IContractDate itsUnderlyingContract;

		#endregion
	}
}
