using System;

namespace Markets.Domain
{
	/// <summary>
	/// The sell direction. Every instance equals every other, so a new one matches a stored one.
	/// </summary>
	[Serializable]
	public class SellTransactionDirection : ITransactionDirection
	{
		public virtual string Description
		{
			get { return "Sell"; }
		}

		public virtual string ShortDescription
		{
			get { return "S"; }
		}

		public override bool Equals(object obj)
		{
			return obj is SellTransactionDirection;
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
