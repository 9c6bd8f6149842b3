using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// For the concepts of trade and spread, consider a basic option strategy that enters buy 1 July Corn call and sell 1 July Corn Put.
	/// The theoretical price is derived from the prices of this pair of options coming directly from the instrument pricing derived in Options Portal.
	/// At this point, there is no trade just as there is not instrument per se just a theoretical instrument.
	/// This theoretical position can then be hedged with the futures, then the trade represents the pair of options and one future the leg; there will be 3 transactions.
	/// </summary>
	public interface ITrade
	{
		/// <summary>
		/// One trade identifier, shared by all of its legs.
		/// </summary>
		GuidUID ID { get; }
		/// <summary>
		/// In the example above, the two options and the hedging future give three legs.
		/// </summary>
		TradeLegCollection TradeLegs { get; }
	}
}
