/*
 * Trade type identified by the fixed code "4C", with equality and hashing based on that code.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public class NormalCustomerTradeType : ITradeType
	{
		private static readonly string theCode = "4C";

		#region Public Properties

		public virtual string Code
		{
			get { return theCode; }
		}

		public virtual bool Equals(ITradeType tradeType)
		{
			if(object.ReferenceEquals(tradeType, null)) return false;
			// Compares codes only, so any ITradeType with code "4C" counts as equal.
			return object.Equals(Code, tradeType.Code);
		}

		public override bool Equals(object obj)
		{
			// An object of any other type becomes null here and compares unequal.
			NormalCustomerTradeType rhs = obj as NormalCustomerTradeType;
			return Equals(rhs);
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		#endregion
	}
}
