/*
 * Identifies a position by trader, account and product/security type, with value equality over
 * those three fields. The constructor rejects null for each argument, so the fields are set and
 * never reassigned afterward. Equals and GetHashCode use the same three fields, which keeps the
 * type usable as a dictionary or set key.
 */
using System;

using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	public class TraderProduct
	{
		public TraderProduct( TrimmedAndUppercasedString trader, TrimmedAndUppercasedString account, ProductAndSecurityType productAndSecurityType )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace( "[TraderProduct] called." );
			if ( Object.ReferenceEquals( productAndSecurityType, null ) ) throw new ArgumentNullException( "productAndSecurityType" );
			if ( Object.ReferenceEquals( trader, null ) ) throw new ArgumentNullException( "trader" );
			if ( Object.ReferenceEquals( account, null ) ) throw new ArgumentNullException( "account" );
			itsProductAndSecurityType = productAndSecurityType;
			itsTrader = trader;
			itsAccount = account;
		}

		public virtual TrimmedAndUppercasedString Account
		{
			get { return itsAccount; }
		}

		public virtual ProductAndSecurityType ProductAndSecurityType
		{
			get { return itsProductAndSecurityType; }
		}

		public virtual TrimmedAndUppercasedString Trader
		{
			get { return itsTrader; }
		}

	    #region System.Object override methods - GetHashCode(), and Equals() members
        public override bool Equals(Object obj)
		{
			if (Object.ReferenceEquals(null, obj)) return false;
			if (Object.ReferenceEquals(this, obj)) return true;
			// The exact runtime type check means a derived instance never equals a base instance
			// with the same fields. Derived classes that add no Equals override, such as
			// TraderProductProfit, still compare only on these three fields.
			if (obj.GetType() != GetType()) return false;
			return Equals((TraderProduct)obj);
		}

		public override int GetHashCode()
		{
			// unchecked lets the multiply by 397 wrap on overflow instead of throwing when the
			// build checks arithmetic.
			unchecked
			{
				int result = (itsProductAndSecurityType != null ? itsProductAndSecurityType.GetHashCode() : 0);
				result = (result * 397) ^ (itsAccount != null ? itsAccount.GetHashCode() : 0);
				result = (result * 397) ^ (itsTrader != null ? itsTrader.GetHashCode() : 0);
				return result;
			}
		}

		protected bool Equals(TraderProduct other)
		{
			// These calls bind to the static Object.Equals, which treats two nulls as equal and
			// otherwise calls the field's own Equals.
			return Equals(itsProductAndSecurityType, other.itsProductAndSecurityType) && Equals(itsAccount, other.itsAccount) && Equals(itsTrader, other.itsTrader);
		}
        #endregion
        
        #region Data Members
	    private ProductAndSecurityType itsProductAndSecurityType;
	    private TrimmedAndUppercasedString itsAccount;
	    private TrimmedAndUppercasedString itsTrader;
	    private static ILog theLog = new LoggerManager().GetLogger(typeof(TraderProduct));
	    #endregion
    }
}
