/*
 * One clonable leg of a spread that records when it changed. Its product, instrument, contract
 * date, direction, leg type, strike, ratio quantity, trade type, leg group and security type are
 * read-only. Its price, theoretical price, settlement price and price multiplier are settable, and
 * so are delta, gamma, vega, theta, OEV and volatility, so computed values can be stored on the
 * leg.
 */
using System;
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	public interface ISpreadLeg : IChangedTime, ICustomCloneable<ISpreadLeg>
	{
		Guid ID { get; }
		IProduct Product { get; }
		IInstrument Instrument { get; }
		SpreadLegType LegType { get; }
		IContractDate ContractDate { get; }
		ITransactionDirection TransactionDirection { get; }
		IMoney Price { get; set; }
		IMoney StrikePrice { get; }
		IMoney TheoreticalPrice { get; set; }
		IMoney SettlementPrice { get; set; }
		double PriceMultiplier { get; set; }
		double Delta { get; set; }
		double Gamma { get; set; }
		double Vega { get; set; }
		double Theta { get; set; }
		double OEV { get; set; }
		double Volatility { get; set; }
		double RatioQuantity { get; }
		ITradeType TradeType { get; }
		int LegGroup { get; }
		ISecurityType SecurityType { get; }
	}
}
