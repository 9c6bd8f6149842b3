/*
 * Trade account that also carries a positive clearing firm code next to its description.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IExternalTradeAccount : ITradeAccount, IEquatable<ITradeAccount>
	{
		PositiveInteger ClearingFirmCode { get; }
	}
}
