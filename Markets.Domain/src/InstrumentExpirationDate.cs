/*
 * Pairs an expiration date with the contract date it belongs to. All six milestone properties
 * return that same stored date, while ordering, hashing and the text form rely on the contract
 * date.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// An expiration date with its contract date. Every milestone date (trading, notice,
	/// delivery) resolves to the expiration date; comparison goes through the contract dates.
	/// </summary>
	[Serializable]
	public class InstrumentExpirationDate : IInstrumentExpirationDate, IComparable<IInstrumentExpirationDate>
	{
		private IDateTime itsExpirationDate;
		private IContractDate itsContractDate;

		public InstrumentExpirationDate(IDateTime expirationDate, IContractDate contractDate)
		{
			itsExpirationDate = expirationDate;
			itsContractDate = contractDate;
		}

		public virtual IContractDate ContractDate
		{
			get { return itsContractDate; }
		}

		public virtual IDateTime ExpirationDate
		{
			get { return itsExpirationDate; }
		}

		/// <summary>
		/// First and last trading, notice and delivery dates are not stored separately; each of
		/// these getters returns the expiration date.
		/// </summary>
		public virtual IDateTime FirstDeliveryDate
		{
			get { return itsExpirationDate; }
		}

		public virtual IDateTime FirstNoticeDate
		{
			get { return itsExpirationDate; }
		}

		public virtual IDateTime FirstTradingDate
		{
			get { return itsExpirationDate; }
		}

		public virtual IDateTime LastDeliveryDate
		{
			get { return itsExpirationDate; }
		}

		public virtual IDateTime LastNoticeDate
		{
			get { return itsExpirationDate; }
		}

		public virtual IDateTime LastTradingDate
		{
			get { return itsExpirationDate; }
		}

		/// <summary>
		/// Order comes from the contract dates only, so two instances with different expiration
		/// dates but equal contract dates compare as 0; a null other fails on other.ContractDate.
		/// </summary>
		public virtual int CompareTo(IInstrumentExpirationDate other)
		{
			return ContractDate.CompareTo(other.ContractDate);
		}

		public override int GetHashCode()
		{
			return ContractDate.GetHashCode();
		}

		public override string ToString()
		{
			return ContractDate + " " + ExpirationDate;
		}
	}
}
