using System;

namespace Markets.Domain
{
	/// <summary>
	/// The buy direction. Every instance equals every other, so a new one matches a stored one.
	/// </summary>
	[Serializable]
	public class BuyTransactionDirection : ITransactionDirection
	{
		public virtual string Description
		{
			get { return "Buy"; }
		}

		public virtual string ShortDescription
		{
			get { return "B"; }
		}

		public override bool Equals(object obj)
		{
			return obj is BuyTransactionDirection;
		}

		public override int GetHashCode()
		{
			return Description.GetHashCode();
		}

		public override string ToString()
		{
			return Description;
		}
	}
}
