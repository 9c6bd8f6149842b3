/*
 * Groups a contract date with its expiration date and its first and last trading, notice and
 * delivery dates, and makes the whole set comparable for ordering.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IInstrumentExpirationDate : IComparable<IInstrumentExpirationDate>
	{
		IContractDate ContractDate { get; }
		IDateTime ExpirationDate { get; }
		IDateTime FirstDeliveryDate { get; }
		IDateTime FirstNoticeDate { get; }
		IDateTime FirstTradingDate { get; }
		IDateTime LastDeliveryDate { get; }
		IDateTime LastNoticeDate { get; }
		IDateTime LastTradingDate { get; }
	}
}
