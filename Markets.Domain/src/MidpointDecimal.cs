/*
 * Decimal value set to the midpoint of a bid and an ask; the decimal and double overloads apply
 * the same rules.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class MidpointDecimal : NormalDecimal
	{
		public MidpointDecimal(decimal bid, decimal ask)
			: base(GetMidpoint(bid, ask))
		{
		}

		public MidpointDecimal(double bid, double ask)
			: base(GetMidpoint(bid, ask))
		{
		}

		private static decimal GetMidpoint(decimal bid, decimal ask)
		{
			// -1 on either side yields zero, checked before the zero cases.
			if (Equals(bid, new decimal(-1)) || Equals(ask, new decimal(-1)))
				return ZeroDecimal.Instance.Value;

			// A zero side is ignored: bid 0 and ask 5 give 5, while bid 4 and ask 6 give 5.
			if (bid == new decimal(0))
				return ask;

			if (ask == new decimal(0))
				return bid;

			return (bid + ask) / new decimal(2);
		}

		private static double GetMidpoint(double bid, double ask)
		{
			if (bid == -1 || ask == -1)
				return 0;

			if (bid == 0)
				return ask;

			if (ask == 0)
				return bid;

			return (bid + ask)/2;
		}
	}
}
