/*
 * A spread leg for put options: each value constructor forwards its arguments to SpreadLeg,
 * passing 1.0 after ratioQuantity, and the overrides fix the leg type to Put and the security type
 * to a shared option security type.
 */
namespace Markets.Domain {
	using System;

	using Common.Domain;

	[Serializable]
	public class PutSpreadLeg : SpreadLeg {
		// fields
		private static readonly ISecurityType theSecurityType = new OptionSecurityType();

		public PutSpreadLeg(
			Guid id,
			IProduct product,
			IMoney strikePrice,
			IMoney theoreticalPrice,
			double delta,
			double gamma,
			double vega,
			double theta,
			double oev,
			double volatility,
			IContractDate contractDate,
			double ratioQuantity,
			ITradeType tradeType,
			int legGroup)
			: base(id, product, strikePrice, theoreticalPrice, delta, gamma, vega, theta, oev, volatility, contractDate, ratioQuantity, 1.0, tradeType, legGroup) {
		}

		public PutSpreadLeg(
			Guid id,
			IProduct product,
			IMoney strikePrice,
			IMoney theoreticalPrice,
			double delta,
			double gamma,
			double vega,
			double theta,
			double oev,
			double volatility,
			IContractDate contractDate,
			double ratioQuantity,
			ITradeType tradeType,
			int legGroup,
			IMoney price)
			: base(id, product, strikePrice, theoreticalPrice, delta, gamma, vega, theta, oev, volatility, contractDate, ratioQuantity, 1.0, tradeType, legGroup, price) {
		}

		/// <summary>
		/// The only constructor that takes a settlement price; it sets SettlementPrice after the
		/// base constructor has run.
		/// </summary>
		public PutSpreadLeg(
			Guid id,
			IProduct product,
			IMoney strikePrice,
			IMoney theoreticalPrice,
			IMoney settlementPrice,
			double delta,
			double gamma,
			double vega,
			double theta,
			double oev,
			double volatility,
			IContractDate contractDate,
			double ratioQuantity,
			ITradeType tradeType,
			int legGroup,
			IMoney price)
			: base(id, product, strikePrice, theoreticalPrice, delta, gamma, vega, theta, oev, volatility, contractDate, ratioQuantity, 1.0, tradeType, legGroup, price) {
			SettlementPrice = settlementPrice;
		}

		/// <summary>
		/// Copies an existing leg through the base; Clone relies on this.
		/// </summary>
		public PutSpreadLeg(ISpreadLeg leg)
			: base(leg) {
		}

		/// <summary>
		/// One static OptionSecurityType instance is returned for every put leg.
		/// </summary>
		public override ISecurityType SecurityType {
			get { return theSecurityType; }
		}

		public override SpreadLegType LegType {
			get { return SpreadLegType.Put; }
		}

		/// <summary>
		/// Returns a new PutSpreadLeg built from this one, so the copy keeps the Put leg type.
		/// </summary>
		public override ISpreadLeg Clone() {
			return new PutSpreadLeg(this);
		}
	} // End Class
} // End Namespace
