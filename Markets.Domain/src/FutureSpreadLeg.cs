using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Captures properties specific to a future spread leg.
    /// </summary>
    [Serializable]
    public class FutureSpreadLeg : SpreadLeg
    {
        /// <summary>
        /// All future legs share one static security type instance, so every leg reports the same
        /// object.
        /// </summary>
        static readonly ISecurityType theSecurityType = new FutureSecurityType();

        /// <summary>
        /// Constructor accepting identifier, product, strike price, theoretical value, delta, contract date,
        /// ratio quantity, price multiplier, trade type and leg group.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="product">The product for the leg.</param>
        /// <param name="strikePrice">Strike price for the leg.</param>
        /// <param name="theoreticalPrice">Theoretical price for the leg.</param>
        /// <param name="delta">Future delta.</param>
        /// <param name="contractDate">The contract date for the leg.</param>
        /// <param name="ratioQuantity">The ratio quantity of the leg relative to other spread legs.</param>
        /// <param name="priceMultiplier">Price multiplier.</param>
        /// <param name="tradeType">Trade type.</param>
        /// <param name="legGroup">Leg group.</param>
        public FutureSpreadLeg(Guid id, IProduct product, IMoney strikePrice,
            IMoney theoreticalPrice, double delta, IContractDate contractDate,
            double ratioQuantity, double priceMultiplier, ITradeType tradeType, int legGroup) :
            base(id, product, strikePrice, theoreticalPrice, delta, 0, 0, 0, 0, 0,
            contractDate, ratioQuantity, priceMultiplier, tradeType, legGroup)
        {
        }

        /// <summary>
        /// Constructor accepting identifier, product, strike price, theoretical value, delta, contract date,
        /// ratio quantity, price multiplier, trade type, leg group and price.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="product">The product for the leg.</param>
        /// <param name="strikePrice">Strike price for the leg.</param>
        /// <param name="theoreticalPrice">Theoretical price for the leg.</param>
        /// <param name="delta">Future delta.</param>
        /// <param name="contractDate">The contract date for the leg.</param>
        /// <param name="ratioQuantity">The ratio quantity of the leg relative to other spread legs.</param>
        /// <param name="priceMultiplier">Price multiplier.</param>
        /// <param name="tradeType">Trade type.</param>
        /// <param name="legGroup">Leg group.</param>
        /// <param name="price">Price.</param>
        public FutureSpreadLeg(Guid id, IProduct product, IMoney strikePrice,
            IMoney theoreticalPrice, double delta, IContractDate contractDate,
            double ratioQuantity, double priceMultiplier, ITradeType tradeType, int legGroup,
            IMoney price) :
            base(id, product, strikePrice, theoreticalPrice, delta, 0, 0, 0, 0, 0,
            contractDate, ratioQuantity, priceMultiplier, tradeType, legGroup, price)
        {
        }

        /// <summary>
        /// Constructor accepting identifier, product, strike price, theoretical value, settlement price, delta, contract date,
        /// ratio quantity, price multiplier, trade type, leg group and price.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="product">The product for the leg.</param>
        /// <param name="strikePrice">Strike price for the leg.</param>
        /// <param name="theoreticalPrice">Theoretical price for the leg.</param>
        /// <param name="settlementPrice">Settlement price for the leg.</param>
        /// <param name="delta">Future delta.</param>
        /// <param name="contractDate">The contract date for the leg.</param>
        /// <param name="ratioQuantity">The ratio quantity of the leg relative to other spread legs.</param>
        /// <param name="priceMultiplier">Price multiplier.</param>
        /// <param name="tradeType">Trade type.</param>
        /// <param name="legGroup">Leg group.</param>
        /// <param name="price">Price.</param>
        public FutureSpreadLeg(Guid id, IProduct product, IMoney strikePrice,
            IMoney theoreticalPrice, IMoney settlementPrice, double delta, IContractDate contractDate,
            double ratioQuantity, double priceMultiplier, ITradeType tradeType, int legGroup,
            IMoney price) :
            base(id, product, strikePrice, theoreticalPrice, delta, 0, 0, 0, 0, 0,
            contractDate, ratioQuantity, priceMultiplier, tradeType, legGroup, price)
        {
            // Only this overload sets SettlementPrice. The other constructors leave it at whatever
            // the base class provides.
            SettlementPrice = settlementPrice;
        }

        /// <summary>
        /// Copy constructor accepting future spread leg.
        /// </summary>
        /// <param name="leg">Future leg.</param>
        public FutureSpreadLeg(ISpreadLeg leg) : base(leg)
        {
        }

        /// <summary>
        /// Type of security for the leg, e.g. future or option.
        /// </summary>
        public override ISecurityType SecurityType
        {
            get
            {
                return theSecurityType;
            }
        }

        /// <summary>
        /// Type of spread leg, e.g. future, long call etc.
        /// </summary>
        public override SpreadLegType LegType
        {
            get
            {
                // Other code matches on this value. UserPreferenceSpreadLegFinder, for example,
                // skips legs whose type is Future.
                return SpreadLegType.Future;
            }
        }

        /// <summary>
        /// Creates a clone of this future spread leg.
        /// </summary>
        /// <returns>Clone of this future spread leg.</returns>
        public override ISpreadLeg Clone()
        {
            // The copy goes through the ISpreadLeg copy constructor, so the clone takes on
            // whatever state the base copy carries.
            return new FutureSpreadLeg(this);
        }
    }
}
