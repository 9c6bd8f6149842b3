using System;
using Common.Logging;

namespace Common.Domain
{
	/// <summary>
	/// An amount in United States dollars, ordered by amount.
	/// </summary>
	[Serializable]
	public class Money : IMoney
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(Money));

		/// <summary>
		/// The amount goes through DecimalFactory, so decimal.MinValue and MaxValue give a
		/// not-a-number amount.
		/// </summary>
		public Money(decimal value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Money] called");
			itsValue = DecimalFactory.Instance.Create(value);
			itsCurrency = new UnitedStatesDollarCurrency();
		}

		public virtual IDecimal Value
		{
			get { return itsValue; }
		}

		public virtual ICurrency Currency
		{
			get { return itsCurrency; }
		}

		public virtual int CompareTo(object obj)
		{
			IMoney other = obj as IMoney;
			return itsValue.CompareTo(ReferenceEquals(other, null) ? null : other.Value);
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", itsValue, itsCurrency);
		}

		private IDecimal itsValue;
		private ICurrency itsCurrency;
	}
}
