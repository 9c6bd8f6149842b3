/*
 * Common base for position fragments: it holds the trader, commodity code, contract date, current
 * row version and reconciliation account, all required at construction and read-only afterwards.
 * Subclasses add their own quantities on top, as the futures fragment does.
 */
using Common.Domain;

namespace Markets.Domain
{
	public abstract class PositionFragmentBase
	{
		private StringUID itsTrader;
		private StringUID itsCommodityCode;
		private IContractDate itsContractCode;
		private IUID itsCurrentRowVersion;
		private IReconciliationAccount itsClearingAccount;


		public PositionFragmentBase(StringUID trader, StringUID commodityCode, IContractDate contractCode, IUID currentRowVersion, IReconciliationAccount reconciliationAccount)
		{
			// The single-string ArgumentNullException constructor takes a parameter name, so each
			// of these texts ends up as ParamName and is placed into the exception message by the
			// framework.
			if (ReferenceEquals(trader, null)) throw new System.ArgumentNullException("trader cannot be null");
			if (ReferenceEquals(commodityCode, null)) throw new System.ArgumentNullException("commodityCode cannot be null");
			if (ReferenceEquals(contractCode, null)) throw new System.ArgumentNullException("contractCode cannot be null");
			if (ReferenceEquals(currentRowVersion, null)) throw new System.ArgumentNullException("currentRowVersion cannot be null");
			if (ReferenceEquals(reconciliationAccount, null)) throw new System.ArgumentNullException("traderAccount cannot be null");

			itsTrader = trader;
			itsCommodityCode = commodityCode;
			itsContractCode = contractCode;
			itsCurrentRowVersion = currentRowVersion;
			// The reconciliation account passed in is what the ClearingAccount property returns.
			itsClearingAccount = reconciliationAccount;
		}

		public virtual StringUID Trader
		{
			get { return itsTrader; }
		}

		public virtual StringUID CommodityCode
		{
			get { return itsCommodityCode; }
		}

		public virtual IContractDate ContractCode
		{
			get { return itsContractCode; }
		}

		public virtual IUID CurrentRowVersion
		{
			get { return itsCurrentRowVersion; }
		}

		public virtual IReconciliationAccount ClearingAccount
		{
			get { return itsClearingAccount; }
		}
	}
}
