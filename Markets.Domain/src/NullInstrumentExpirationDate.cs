/*
 * Null-object expiration date. Its contract date is the NullContractDate singleton, and every date
 * property returns that singleton's date, so all eight dates are the same value.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class NullInstrumentExpirationDate : IInstrumentExpirationDate
	{
		#region Public Properties

		public virtual IContractDate ContractDate
		{
			get
			{
				return NullContractDate.Instance;
			}
		}

		public virtual IDateTime ExpirationDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		public virtual IDateTime FirstDeliveryDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		public virtual IDateTime FirstNoticeDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		public virtual IDateTime FirstTradingDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		public virtual IDateTime LastDeliveryDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		public virtual IDateTime LastNoticeDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		public virtual IDateTime LastTradingDate
		{
			get { return NullContractDate.Instance.Date; }
		}

		#endregion

		/// <summary>
		/// Returns 1 whatever other is, even another null instance, so this object sorts after
		/// everything it is compared with.
		/// </summary>
		public virtual int CompareTo(IInstrumentExpirationDate other)
		{
			return 1;
		}

		/// <summary>
		/// Every instance gives the same hash, taken from the NullContractDate singleton.
		/// </summary>
		public override int GetHashCode()
		{
			return NullContractDate.Instance.GetHashCode();
		}
	}
}
