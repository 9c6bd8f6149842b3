namespace Markets.Domain
{
  using System;
  using Common.Domain;

  /// <summary>
  ///   Represents a CallSpreadLeg, which is a subclass of SpreadLeg.
  /// </summary>
  [Serializable]
  public class CallSpreadLeg : SpreadLeg
  {
    #region Fields

    /// <summary>
    ///   Singleton for the ISecurityType.
    /// </summary>
    private static readonly ISecurityType theSecurityType = new OptionSecurityType();

    #endregion

    #region Constructor

    /// <summary>
    ///   Creates an instance of a CallSpreadLeg based on the specified arguments.
    /// </summary>
    /// <param name="id"> 
    ///   Unique ID as assigned by this application. 
    /// </param>
    /// <param name="product"> 
    ///   Contract product type. 
    /// </param>
    /// <param name="strikePrice">
    ///   The strike price of the leg. If not positive, then the strike price is non-applicable.
    /// </param>
    /// <param name="theoreticalPrice"> 
    ///   Option theoretical value type. 
    /// </param>
    /// <param name="delta"> 
    ///   Option Delta type. 
    /// </param>
    /// <param name="gamma"> 
    ///   Option Gamma type. 
    /// </param>
    /// <param name="vega"> 
    ///   Option Vega type. 
    /// </param>
    /// <param name="theta"> 
    ///   Option Theta type. 
    /// </param>
    /// <param name="oev"> 
    ///   Option OEV type. 
    /// </param>
    /// <param name="volatility"> 
    ///   Option Volatility type. 
    /// </param>
    /// <param name="contractDate"> 
    ///   The date of the particular security type. 
    /// </param>
    /// <param name="ratioQuantity"> 
    ///   Order Leg Ratio Quantity as defined by FIX. 
    /// </param>
    /// <param name="tradeType">
    ///   <see cref="TradeType"/>
    /// </param>
    /// <param name="legGroup"> 
    ///   The number to which this leg belongs. 
    /// </param>
    public CallSpreadLeg(Guid id, IProduct product, IMoney strikePrice,
      IMoney theoreticalPrice, Double delta, Double gamma, Double vega,
      Double theta, Double oev, Double volatility, IContractDate contractDate,
      Double ratioQuantity, ITradeType tradeType, Int32 legGroup)
      : base(id, product, strikePrice, theoreticalPrice, delta, gamma, vega,
          theta, oev, volatility, contractDate, ratioQuantity, 1.0, tradeType,
          legGroup)
    { }

    /// <summary>
    ///   Creates an instance of a CallSpreadLeg based on the specified arguments.
    /// </summary>
    /// <param name="id"> 
    ///   Unique ID as assigned by this application. 
    /// </param>
    /// <param name="product"> 
    ///   Contract product type. 
    /// </param>
    /// <param name="strikePrice">
    ///   The strike price of the leg. If not positive, then the strike price is non-applicable.
    /// </param>
    /// <param name="theoreticalPrice"> 
    ///   Option theoretical value type. 
    /// </param>
    /// <param name="delta"> 
    ///   Option Delta type. 
    /// </param>
    /// <param name="gamma"> 
    ///   Option Gamma type. 
    /// </param>
    /// <param name="vega"> 
    ///   Option Vega type. 
    /// </param>
    /// <param name="theta"> 
    ///   Option Theta type. 
    /// </param>
    /// <param name="oev"> 
    ///   Option OEV type. 
    /// </param>
    /// <param name="volatility"> 
    ///   Option Volatility type. 
    /// </param>
    /// <param name="contractDate"> 
    ///   The date of the particular security type. 
    /// </param>
    /// <param name="ratioQuantity"> 
    ///   Order Leg Ratio Quantity as defined by FIX. 
    /// </param>
    /// <param name="tradeType">
    ///   <see cref="TradeType"/>
    /// </param>
    /// <param name="legGroup"> 
    ///   The number to which this leg belongs. 
    /// </param>
    /// <param name="price"> 
    ///   Trade Price type.
    /// </param>        
    public CallSpreadLeg(Guid id, IProduct product, IMoney strikePrice,
      IMoney theoreticalPrice, Double delta, Double gamma, Double vega,
      Double theta, Double oev, Double volatility, IContractDate contractDate,
      Double ratioQuantity, ITradeType tradeType, Int32 legGroup, IMoney price)
      : base(id, product, strikePrice, theoreticalPrice, delta, gamma, vega,
          theta, oev, volatility, contractDate, ratioQuantity, 1.0, tradeType,
          legGroup, price)
    { }

    /// <summary>
    ///   Creates an instance of a CallSpreadLeg based on the specified arguments.
    /// </summary>
    /// <param name="id"> 
    ///   Unique ID as assigned by this application. 
    /// </param>
    /// <param name="product"> 
    ///   Contract product type. 
    /// </param>
    /// <param name="strikePrice">
    ///   The strike price of the leg. If not positive, then the strike price is non-applicable.
    /// </param>
    /// <param name="theoreticalPrice"> 
    ///   Option theoretical value type. 
    /// </param>
    /// <param name="settlementPrice"> 
    ///   Settlement Price type. 
    /// </param>
    /// <param name="delta"> 
    ///   Option Delta type. 
    /// </param>
    /// <param name="gamma"> 
    ///   Option Gamma type. 
    /// </param>
    /// <param name="vega"> 
    ///   Option Vega type. 
    /// </param>
    /// <param name="theta"> 
    ///   Option Theta type. 
    /// </param>
    /// <param name="oev"> 
    ///   Option OEV type. 
    /// </param>
    /// <param name="volatility"> 
    ///   Option Volatility type. 
    /// </param>
    /// <param name="contractDate"> 
    ///   The date of the particular security type. 
    /// </param>
    /// <param name="ratioQuantity"> 
    ///   Order Leg Ratio Quantity as defined by FIX. 
    /// </param>
    /// <param name="tradeType">
    ///   <see cref="TradeType"/>
    /// </param>
    /// <param name="legGroup"> 
    ///   The number to which this leg belongs. 
    /// </param>
    /// <param name="price"> 
    ///   Trade Price type.
    /// </param>   
    public CallSpreadLeg(Guid id, IProduct product, IMoney strikePrice,
      IMoney theoreticalPrice, IMoney settlementPrice, Double delta, Double gamma,
      Double vega, Double theta,
      Double oev, Double volatility, IContractDate contractDate, Double ratioQuantity,
      ITradeType tradeType, Int32 legGroup, IMoney price)
      : base(id, product, strikePrice, theoreticalPrice, delta, gamma, vega,
        theta, oev, volatility, contractDate, ratioQuantity, 1.0, tradeType,
        legGroup, price)
    {
      // Only this overload keeps a settlement price. It is set after the base constructor runs,
      // and the other overloads leave it at whatever the base class gives it.
      SettlementPrice = settlementPrice;
    }

    /// <summary>
    ///   Creates a new instance from the specified argument.
    /// </summary>
    /// <param name="leg">
    ///   The source object.
    /// </param>
    public CallSpreadLeg(ISpreadLeg leg)
      : base(leg) { }

    #endregion

    #region Properties

    /// <summary>
    ///   The option type of the leg.
    /// </summary>
    public override ISecurityType SecurityType
    {
      // Every call leg returns the same shared OptionSecurityType instance, so comparing it with a
      // reference check holds across all instances.
      get { return theSecurityType; }
    }

    /// <summary>
    ///   The SpreadLegType of the SpreadLeg.
    /// </summary>
    public override SpreadLegType LegType
    {
      // A fixed Call value lets code that only sees the base type tell a call leg apart without a
      // type check.
      get { return SpreadLegType.Call; }
    }

    #endregion

    #region ISpreadLeg Implementation

    /// <summary>
    ///   Creates a clone of the Leg.
    /// </summary>
    /// <returns> A clone of the object. </returns>
    public override ISpreadLeg Clone()
    {
      // The copy goes through the ISpreadLeg constructor, so the clone is still a CallSpreadLeg,
      // with an option security type and a Call leg type.
      return new CallSpreadLeg(this);
    }

    #endregion
  }
}
