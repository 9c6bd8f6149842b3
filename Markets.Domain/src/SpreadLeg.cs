/*
 * Abstract base for one leg of a spread, holding its product, contract date, ratio, prices and
 * option sensitivities. The main constructor rounds and validates the ratio, stores the values,
 * and builds the leg's Instrument. That Instrument comes from the product, the subclass's
 * SecurityType and an expiration date taken from the contract date. The overload that takes a
 * price, and the copy constructor, both chain into the main constructor. The copy constructor also
 * carries over the source's last change time and settlement price. Direction comes from the sign
 * of the ratio; subclasses supply the leg type, the security type and Clone.
 */
#region Using Directives

using System;

using Common.Domain;
using Common.Exception;
using Common.Framework;
#endregion

namespace Markets.Domain
{
    /// <summary>
    ///   Provides a base class for spread legs.
    /// </summary>
    [Serializable]
    public abstract class SpreadLeg : ISpreadLeg, IChangedTime, ICustomCloneable<ISpreadLeg>
    {
        #region Constructors
        /// <summary>
        /// The ratio is rounded before the zero check, so 0.000000001 becomes 0 and is refused. A
        /// BusinessException is thrown before any field is assigned.
        /// </summary>
        public SpreadLeg(Guid id, IProduct product, IMoney strikePrice, IMoney theoreticalPrice, double delta, double gamma, double vega, double theta, double oev, double volatility, IContractDate contractDate, double ratioQuantity, double priceMultiplier, ITradeType tradeType, int legGroup)
        {
            // Round ratio quantity to 8 decimal places
            ratioQuantity = Math.Round(ratioQuantity, 8);            
            
            // Initialize members
            if(NumberComparer.EqualsCheck(ratioQuantity, 0))
                throw new BusinessException(new BusinessError("The RatioQuantity of a spread leg cannot be zero."));
            // Only the ratio and the price multiplier are checked for validity; the Greeks and
            // volatility are stored as given.
            if(!NumberComparer.IsValidDouble(ratioQuantity))
                throw new BusinessException(new BusinessError("The RatioQuantity of a spread leg must be a valid double."));
            if(!NumberComparer.IsValidDouble(priceMultiplier))
                throw new BusinessException(new BusinessError("The PriceMultiplier of a spread leg must be a valid double."));
            itsID = id;
            itsProduct = product;
            itsStrikePrice = strikePrice;
            itsTheoreticalPrice = theoreticalPrice;
            itsDelta = delta;
            itsGamma = gamma;
            itsVega = vega;
            itsTheta = theta;
            itsOev = oev;
            itsVolatility = volatility;
            itsContractDate = contractDate;
            itsRatioQuantity = ratioQuantity;
            itsTradeType = tradeType;
            itsLegGroup = legGroup;
            itsPriceMultiplier = priceMultiplier;
            // Built after itsContractDate is set, because it reads that date; contractDate must
            // not be null. SecurityType is abstract and is called here during base construction,
            // before the subclass constructor body runs.
            itsInstrument = new Instrument(product, SecurityType, new InstrumentExpirationDate(itsContractDate.Date, itsContractDate));
        }

        public virtual IInstrument Instrument
        {
            get { return itsInstrument; }
        }

        public SpreadLeg(Guid id, IProduct product, IMoney strikePrice, IMoney theoreticalPrice, double delta, double gamma, double vega, double theta, double oev, double volatility, IContractDate contractDate, double ratioQuantity, double priceMultiplier, ITradeType tradeType, int legGroup, IMoney price) : this(id, product, strikePrice, theoreticalPrice, delta, gamma, vega, theta, oev, volatility, contractDate, ratioQuantity, priceMultiplier, tradeType, legGroup)
        {
            // Only this overload sets the price; the shorter constructor leaves it null.
            itsPrice = price;
        }

        public SpreadLeg(ISpreadLeg leg) : this(leg.ID, leg.Product, leg.StrikePrice, leg.TheoreticalPrice, leg.Delta, leg.Gamma, leg.Vega, leg.Theta, leg.OEV, leg.Volatility, leg.ContractDate, leg.RatioQuantity, leg.PriceMultiplier, leg.TradeType, leg.LegGroup, leg.Price)
        {
            // Replaces the fresh change time from the field initializer with the source's own. The
            // cast throws if the source leg does not implement IChangedTime.
            itsLastChangeTime = ((IChangedTime)leg).LastChangeTime;
            // Assigned here because the chained constructors take no settlement price; without
            // this line the copy would keep NullMoney.
            SettlementPrice = leg.SettlementPrice;
        }

        /// <summary>
        /// Each leg starts with a new DateTimeWrapper. The copy constructor overwrites it and
        /// UpdateLastChangeTime replaces it.
        /// </summary>
        private DateTimeWrapper itsLastChangeTime = new DateTimeWrapper();
        #endregion

        #region Public Methods
        public virtual Guid ID
        {
            get { return itsID; }
        }

        public virtual int LegGroup
        {
            get { return itsLegGroup; }
        }

        public virtual IProduct Product
        {
            get { return itsProduct; }
        }

        public virtual IMoney StrikePrice
        {
            get { return itsStrikePrice; }
        }

        public virtual IMoney TheoreticalPrice
        {
            get
            {
                // Falls back to zero money when the field is null. Because the field is
                // NonSerialized it is null after deserialization, so the getter then reports zero,
                // not the value held before serialization.
                if (ReferenceEquals(itsTheoreticalPrice, null))
                    itsTheoreticalPrice = new Money(0);

                return itsTheoreticalPrice;
            }
            set { itsTheoreticalPrice = value; }
        }

	    public IMoney SettlementPrice
	    {
	        get { return itsSettlementPrice; }
	        set { itsSettlementPrice = value; }
	    }

	    public double PriceMultiplier
        {
            get { return itsPriceMultiplier; }
            set { itsPriceMultiplier = value; }
        }

        public virtual IMoney Price
        {
            get { return itsPrice; }
            set { itsPrice = value; }
        }

        public virtual double Delta
        {
            get { return itsDelta; }
            set { itsDelta = value; }
        }

        public double Gamma
        {
            get { return itsGamma; }
            set { itsGamma = value; }
        }

        public double Vega
        {
            get { return itsVega; }
            set { itsVega = value; }
        }

        public double Theta
        {
            get { return itsTheta; }
            set { itsTheta = value; }
        }

        public double OEV
        {
            get { return itsOev; }
            set { itsOev = value; }
        }

        public double Volatility
        {
            get { return itsVolatility; }
            set { itsVolatility = value; }
        }

        public virtual IContractDate ContractDate
        {
            get { return itsContractDate; }
        }

        public virtual ITransactionDirection TransactionDirection
        {
            get
            {
                // Zero is refused at construction, so a positive ratio means buy and a negative
                // one means sell; a ratio of -2 gives SellTransactionDirection. Each call returns
                // a new direction object.
                if (RatioQuantity > 0)
                    return new BuyTransactionDirection();

                return new SellTransactionDirection();
            }
        }

        public virtual ITradeType TradeType
        {
            get { return itsTradeType; }
        }

        public virtual double RatioQuantity
        {
            get { return itsRatioQuantity; }
        }

        /// <summary>
        /// Subclasses define the leg kind, and the security type that the constructor uses to build
        /// Instrument.
        /// </summary>
        public abstract SpreadLegType LegType { get; }
        public abstract ISecurityType SecurityType { get; }

        public virtual DateTimeWrapper LastChangeTime
        {
            get { return itsLastChangeTime; }
        }

        /// <summary>
        /// Swaps in a new object rather than changing the old one, so a DateTimeWrapper read
        /// earlier from LastChangeTime keeps its old value.
        /// </summary>
        public virtual void UpdateLastChangeTime()
        {
            itsLastChangeTime = new DateTimeWrapper();
        }
        #endregion

        #region Private Members
        private Guid itsID;
        private IMoney itsStrikePrice;
        private IProduct itsProduct;
        private IMoney itsPrice;
        private IContractDate itsContractDate;
        private double itsRatioQuantity;
        private ITradeType itsTradeType;
        private int itsLegGroup;
        private double itsDelta;
        private IInstrument itsInstrument;
        [NonSerialized]
        private IMoney itsTheoreticalPrice;
        private double itsGamma;
        private double itsVega;
        private double itsTheta;
        private double itsOev;
        private double itsVolatility;
        /// <summary>
        /// Starts as NullMoney, so SettlementPrice is non-null until a value is assigned.
        /// </summary>
        private IMoney itsSettlementPrice = new NullMoney();
        private double itsPriceMultiplier;

        /// <summary>
        /// Each subclass supplies its own copy, as ICustomCloneable&lt;ISpreadLeg&gt; requires.
        /// </summary>
        public abstract ISpreadLeg Clone();

	    #endregion
    }
}
