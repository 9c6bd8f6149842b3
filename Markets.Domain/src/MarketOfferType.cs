/*
 * The side of a market offer: Bid is zero and Ask is one.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public enum MarketOfferType
	{
		Bid = 0, Ask
	}
}
