using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// For the concepts of trade and spread, consider a basic option strategy that enters buy 1 July Corn call and sell 1 July Corn Put.
	/// The theoretical price is derived from the prices of this pair of options coming directly from the instrument pricing derived in Options Portal.
	/// At this point, there is no trade just as there is not instrument per se just a theoretical instrument.
	/// This theoretical position can then be hedged with the futures, then the trade represents the pair of options and one future the leg; there will be 3 transactions.
	/// </summary>
	public interface ITradeLeg
	{
		/// <summary>
		/// Active, Price, StrikePrice and the user-readable IDs are the only members that can be
		/// set.
		/// </summary>
		bool Active { get; set; }
		IApplicationSource ApplicationSource { get; }
		IDecimal BrokerageFees { get; }
		StringUID ChangedBy { get; }
		IContractDate ContractDate { get; }
		IString CounterpartyName { get; }
		IDateTime CreationDate { get; }
		StringUID Creator { get; }
		/// <summary>
		/// The row version, used for tracking versions of the leg.
		/// </summary>
		IUID CurrentRowVersion { get; }
		IString ExchangeProcessStatus { get; }
		SimpleDate ExchangeSettlementDate { get; }
		IString ExecutingPersonName { get; }
		/// <summary>
		/// Holds the SpecialSegment value.
		/// </summary>
		IString ExternalAccount { get; } //SpecialSegment in CQG Traiana
		IUID ExternalSubmissionID { get; }
		/// <summary>
		/// Holds MsgSeqNum.
		/// </summary>
		IUID ExternalSystemID { get; } //MsgSeqNum
		/// <summary>
		/// Holds ExecID.
		/// </summary>
		IUID ExternalSystemTradeID { get; } //ExecID
		GuidUID ID { get; }
		IDateTime LastTouchDate { get; }
		SpreadLegType LegType { get; }
		IDecimal MiscellaneousFees { get; }
		IString OppositeBrokerClearingFirmID { get; }
		IDecimal Price { get; set; }
		IProduct Product { get; }
		IDecimal Quantity { get; }
		IReconciliationAccount ReconciliationAccount { get; }
		ISecurityType SecurityType { get; }
		ITradeSessionType SessionType { get; }
		/// <summary>
		/// Holds the trade source ID, for example "TS-99-Cash".
		/// </summary>
		IString SourceID { get; } //Trade Source ID like TS-99-Cash
		IDecimal StrikePrice { get; set; }
		ITradeAccount TradeAccount { get; }
		/// <summary>
		/// Links the leg to its parent trade.
		/// </summary>
		GuidUID TradeID { get; }
		GuidUID TransactionID { get; }
		IUID UserReadableLegHistoricalID { get; set; }
		IUID UserReadableLegID { get; set; }
		ITradeVenue Venue { get; }
		/// <summary>
		/// Pairs the original version with the new one.
		/// </summary>
		ITradeLegVersion Version { get; }
	}
}
