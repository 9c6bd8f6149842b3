using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// A product of one security type for one contract. Equality and hashing cover the product,
	/// the security type and the contract date, so a call and a put of the same month are equal.
	/// Instruments sort by product, security type code and then expiration date.
	/// </summary>
	[Serializable]
	public class Instrument : IInstrument, IComparable<IInstrument>, IComparable, IEquatable<IInstrument>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(Instrument));
		private IProduct itsProduct;
		private ISecurityType itsSecurityType;
		private IInstrumentExpirationDate itsInstrumentExpirationDate;

		public Instrument(IProduct product, ISecurityType securityType, IInstrumentExpirationDate instrumentExpirationDate)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Instrument] called");
			itsProduct = product;
			itsSecurityType = securityType;
			itsInstrumentExpirationDate = instrumentExpirationDate;
		}

		#region IInstrument Members

		public virtual IInstrumentExpirationDate InstrumentExpirationDate
		{
			get { return itsInstrumentExpirationDate; }
		}

		public virtual bool IsExpiredAsOfCurrentDateTime
		{
			get { return IsExpired(new SimpleDateTime()); }
		}

		public virtual IProduct Product
		{
			get { return itsProduct; }
		}

		public virtual ProductAndSecurityType ProductAndSecurityType
		{
			get { return new ProductAndSecurityType(Product, SecurityType); }
		}

		/// <summary>
		/// The product code followed by the contract code, for example "CL" and "Z19" give "CLZ19".
		/// </summary>
		public virtual IString ProductCodeAndContractCode
		{
			get { return new NormalString(Product.Code.Value + InstrumentExpirationDate.ContractDate.Code); }
		}

		public virtual ISecurityType SecurityType
		{
			get { return itsSecurityType; }
		}

		/// <summary>
		/// Expired once the expiration date lies before the given point in time.
		/// </summary>
		public virtual bool IsExpired(IDateTime valueDateTime)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsExpired] called");
			return InstrumentExpirationDate.ExpirationDate.Value < valueDateTime.Value;
		}

		public virtual int CompareTo(IInstrument other)
		{
			if (ReferenceEquals(other, null)) return -1;
			int result = Product.CompareTo(other.Product);
			if (result == 0) result = string.Compare(SecurityType.Code, other.SecurityType.Code, StringComparison.Ordinal);
			if (result == 0) result = InstrumentExpirationDate.CompareTo(other.InstrumentExpirationDate);
			return result;
		}

		public virtual int CompareTo(object obj)
		{
			return CompareTo(obj as IInstrument);
		}

		public virtual bool Equals(IInstrument other)
		{
			if (ReferenceEquals(other, null)) return false;
			return Equals(Product, other.Product) && Equals(SecurityType, other.SecurityType) &&
			       Equals(InstrumentExpirationDate.ContractDate, other.InstrumentExpirationDate.ContractDate);
		}

		#endregion

		public override bool Equals(object obj)
		{
			return Equals(obj as IInstrument);
		}

		public override int GetHashCode()
		{
			return (Product.GetHashCode()*397 ^ SecurityType.GetHashCode())*397 ^ InstrumentExpirationDate.ContractDate.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("Product: {0}; SecurityType: {1}; ContractDate: {2}; ExpirationDate: {3}",
				Product, SecurityType, InstrumentExpirationDate.ContractDate, InstrumentExpirationDate.ExpirationDate);
		}
	}
}
