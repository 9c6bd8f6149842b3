/*
 * Future pricing input made of a quote and a price adjustment. Each change method returns an
 * IFutureParameter, so callers can chain changes and should keep the returned value.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IFutureParameter
	{
		IInstrumentQuote Quote { get; }
		IDecimal PriceAdjustment { get; }

		IFutureParameter ApplyPriceChange(IDecimal priceChange);
		IFutureParameter SetPrice(decimal price);
		IFutureParameter SetPriceAdjustment(IDecimal priceAdjustment);
		IFutureParameter SetExpirationDate(DateTime expirationDate);
		IFutureParameter Copy();
	}
}
