/*
 * Models a spread of option and future legs for display and pricing. Copies can keep the ID, or
 * take a new ID and rebuild every leg with fresh IDs. Pricing and greek values come from the two
 * injected strategies, which are given the spread itself on each call. The static helpers turn
 * those values and the leg data into HTML fragments, and they use GetPriceDisplayForSpreadLegs to
 * pick an options or futures price format from the legs. Every helper catches its own exceptions,
 * logs them and returns a fallback ("N/A", NaN, false, 0 or 1) instead of throwing. The one
 * exception is the re-identifying constructor, which logs and then rethrows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Common.Exception;
using Common.Domain;
using Common.Framework;
using Common.Logging;
using System.Xml.Serialization;

namespace Markets.Domain
{
    /// <summary>
    /// We do not currently allow butterflies. Only strangles and straddles are used. 
    /// </summary>
	[Serializable]
    public class Spread : ISpread, IChangedTime, ICustomCloneable<ISpread>
    {
        /// <summary>
        /// Logger shared by all Spread classes.
        /// </summary>
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(Spread));
        /// <summary>
        /// Name and ID are fixed at construction, and the ID alone decides equality and the hash
        /// code.
        /// </summary>
        private readonly string itsName;
        private readonly Guid itsID;
        private readonly IPricingStrategy itsSpreadPricingStrategy;
		private readonly IDeltaStrategy itsDeltaStrategy;
		/// <summary>
		/// Set only in the constructors, so later changes to the leg collection are not reflected
		/// in StripQuantity.
		/// </summary>
		private int itsStripQuantity;

        /// <summary>
        /// Starts as an empty collection, so a null legs argument to the first constructor leaves
        /// the spread with no legs rather than a null collection.
        /// </summary>
        private readonly SpreadLegCollection itsLegs = new SpreadLegCollection();
        /// <summary>
        /// Returned by LastChangeTime only while the spread has no legs.
        /// </summary>
        private readonly DateTimeWrapper itsCreateDate = new DateTimeWrapper();

        #region Constructor and Setup

        /// <summary>
        /// Constructor
        /// </summary>
        public Spread(Guid id, string name, SpreadLegCollection legs, IPricingStrategy spreadPricingStrategy, IDeltaStrategy deltaStrategy)
        {
            itsID = id;
            itsName = name;
            //Can be 0
            if (legs != null) itsLegs = legs;
            itsSpreadPricingStrategy = spreadPricingStrategy;
            itsDeltaStrategy = deltaStrategy;
			// With null legs, OptionLegGroupCount catches the failure and returns 0, so the strip
			// quantity falls back to 1.
			itsStripQuantity = CalculateStripQuantity(legs);
        }

        /// <summary>
        /// Deep copy constructor which keeps the original id. Update last change times and legs
        /// </summary>
        public Spread(Spread spread) : this((ISpread) spread)
        {
            // Runs after the ISpread constructor, so the source's stored create date replaces the
            // leg-derived LastChangeTime assigned there.
            itsCreateDate = spread.itsCreateDate;
        }

        /// <summary>
        /// Deep copy constructor which keeps the original id. Update last change times and legs
        /// </summary>
        public Spread(ISpread spread)
        {
            itsID = spread.ID;
            itsName = spread.Name;
            // LastChangeTime is the newest leg change time when legs exist, so a copy's create
            // date can be later than the source's own create date.
            itsCreateDate = spread.LastChangeTime;

            // Uses the collection's Clone, and the leg identities are whatever that Clone keeps;
            // the constructor below is the one that issues new leg IDs.
            itsLegs = spread.Legs.Clone();
            itsSpreadPricingStrategy = spread.SpreadPricingStrategy;
            itsDeltaStrategy = spread.DeltaStrategy;
			SetStripQuantity();
        }

        /// <summary>
        /// Deep Copy and gives a new guid but creates new Guids for legs
        /// </summary>
        /// <param name="spread"></param>
        /// <param name="newGuid"></param>
        public Spread(ISpread spread, Guid newGuid)
        {
            try {
                itsID = newGuid;
                itsName = spread.Name;
                itsCreateDate = spread.LastChangeTime;

                #region Copy Legs
                // Builds a fresh collection here because every leg must receive a new Guid rather
                // than share identity with the source.
                itsLegs = new SpreadLegCollection();

                foreach (ISpreadLeg spreadLeg in spread.Legs)
                {
                    // The switch has no default branch, so a leg type other than Call, Put or
                    // Future is silently left out of the copy.
                    switch (spreadLeg.LegType)
                    {
                        case SpreadLegType.Call:
                            itsLegs.Add(new CallSpreadLeg(Guid.NewGuid(), spreadLeg.Product, spreadLeg.StrikePrice,
                                                          spreadLeg.TheoreticalPrice, spreadLeg.SettlementPrice, spreadLeg.Delta,
                                                          spreadLeg.Gamma, spreadLeg.Vega, spreadLeg.Theta, spreadLeg.OEV, spreadLeg.Volatility, 
                                                          spreadLeg.ContractDate, spreadLeg.RatioQuantity, spreadLeg.TradeType, spreadLeg.LegGroup, spreadLeg.Price));
                            break;

                        case SpreadLegType.Put:
                            itsLegs.Add(new PutSpreadLeg(Guid.NewGuid(), spreadLeg.Product, spreadLeg.StrikePrice,
                                                         spreadLeg.TheoreticalPrice, spreadLeg.SettlementPrice, spreadLeg.Delta,
                                                         spreadLeg.Gamma, spreadLeg.Vega, spreadLeg.Theta, spreadLeg.OEV, spreadLeg.Volatility,                                                          
                                                         spreadLeg.ContractDate, spreadLeg.RatioQuantity, spreadLeg.TradeType, spreadLeg.LegGroup, spreadLeg.Price));
                            break;

                        case SpreadLegType.Future:
                            // Future legs carry a PriceMultiplier but no settlement, gamma, vega,
                            // theta, OEV or volatility, so only those fields survive the copy.
                            itsLegs.Add(new FutureSpreadLeg(Guid.NewGuid(), spreadLeg.Product, spreadLeg.StrikePrice,
                                                            spreadLeg.TheoreticalPrice, spreadLeg.Delta, spreadLeg.ContractDate,
                                                            spreadLeg.RatioQuantity, spreadLeg.PriceMultiplier, spreadLeg.TradeType, spreadLeg.LegGroup, spreadLeg.Price));
                            break;
                    }
                }
                #endregion

                itsSpreadPricingStrategy = spread.SpreadPricingStrategy;
                itsDeltaStrategy = spread.DeltaStrategy;
				SetStripQuantity();
            }
            catch (Exception e)
            {
                theLog.Error(e, e);
                // Rethrows after logging, so a failure gives the caller no half-built spread.
                throw;
            }
        }
		#endregion Constructor and Setup

		#region ISpread Members

		/// <summary>
		/// Divides the option leg count by the number of distinct option leg groups, using integer
		/// division. Four option legs in two groups give 2, three legs in two groups give 1, and no
		/// option legs give 1.
		/// </summary>
		public static int CalculateStripQuantity(SpreadLegCollection legs)
		{
			try
			{
				// Returns 0 both when there are no option legs and when counting fails, and each
				// of those cases lands on the default of 1.
				int numberOfOptionGroups = OptionLegGroupCount(legs);
				if (numberOfOptionGroups > 0)
					return legs.OptionLegs().Count / numberOfOptionGroups;
				return 1;
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return 1;
			}
		}

		/// <summary>
		/// Sets the quantity value for the spread
		/// </summary>
		private void SetStripQuantity()
		{
			try
			{
				// Reads the Legs property, so a subclass override of Legs decides which legs are
				// counted.
				itsStripQuantity = CalculateStripQuantity(Legs);
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				itsStripQuantity = 1;
			}
		}

		/// <summary>
		/// Works out the Implied Volatility (as a decimal representing a percentage)
		/// Vol = volatility + (spreadValue - theoreticalPrice)/vega
		/// </summary>
		public static double ImpliedVolatility(ISpread spread, IRawDecimal hedgePrice, IRawDecimal spreadValue)
		{
			try
			{
				// The spread is passed back into its own pricing strategy, so the strategy must
				// not call this method or the constructors, or the calls would recurse.
				double vega = spread.SpreadPricingStrategy.GetVega(spread);
				double sigma = spread.SpreadPricingStrategy.GetVolatility(spread);
				double theo = Convert.ToDouble(spread.SpreadPricingStrategy.GetTheoreticalPrice(spread).Value.Value);
				// First-order correction of the strategy volatility by the price gap divided by
				// vega. With sigma 0.20, spread value 5.5, theo 5.0 and vega 2.5, the result is
				// 0.20 + 0.5 / 2.5 = 0.40. A zero vega gives an infinite or NaN double rather than
				// an exception, so the catch does not cover that case.
				return (sigma + (Convert.ToDouble(spreadValue.Value)  - theo) / vega);
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return Double.NaN;
			}
		}

		/// <summary>
		/// For use in display - gets the price and legs properties plus name
		/// </summary>
		public static string GetTheoreticalPriceAndSpreadName(ISpread spread)
		{
			try
			{
				// (char)009 is a tab, so the result is the formatted theoretical price, a colon, a
				// tab and the trimmed name. A null name throws inside the try and returns "N/A".
				return string.Format("{0}: {1}{2}", GetPriceDisplayForSpreadLegs(spread.Legs, RawDecimalFactory.Instance.Create(spread.TheoreticalPrice.Value.Value)), (char) 009, spread.Name.Trim());
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return "N/A";
			}
		}

		/// <summary>
		/// For use in display - gets the delta, gamma, vega & theta plus settlement price
		/// where the greeks are followed by commas
		/// </summary>
		/// <param name="spread"></param>
		/// <param name="epsilonAsGammaTheta">mostly epsilon is gamma/theta for us, but there are special cases</param>
		/// <returns></returns>
		public static string SpreadGreeksStringVertical(ISpread spread, bool epsilonAsGammaTheta)
		{
			return SpreadGreeksStringWithSeparator(spread, epsilonAsGammaTheta, "<br/>");
		}

		/// <summary>
		/// For use in display - gets the delta, gamma, vega & theta plus settlement price
        /// where the greeks are followed by commas
		/// </summary>
		/// <param name="spread"></param>
		/// <param name="epsilonAsGammaTheta">mostly epsilon is gamma/theta for us, but there are special cases</param>
		/// <returns></returns>
		public static string SpreadGreeksStringHorizontal(ISpread spread, bool epsilonAsGammaTheta)
		{
			return SpreadGreeksStringWithSeparator(spread, epsilonAsGammaTheta, ", ");
		}

		/// <summary>
		/// For use in display - gets the delta, gamma, vega & theta plus settlement price
		/// </summary>
		/// <param name="spread"></param>
		/// <param name="epsilonAsGammaTheta">mostly epsilon is gamma/theta for us, but there are special cases</param>
		/// <returns></returns>
		private static string SpreadGreeksStringWithSeparator(ISpread spread, bool epsilonAsGammaTheta, string separator)
		{
			try
			{
                StringBuilder sb = new StringBuilder();
                sb.Append(GreekSymbols.Delta);
                sb.Append(":");
                // Delta from the delta strategy is scaled by 100 and rounded to one decimal place,
                // so 0.1234 shows as 12.3.
                sb.Append(Math.Round(100*spread.DeltaStrategy.GetDelta(spread), 1));

                var legs = spread.Legs;
                bool showFutureDelta = false;
                //If no option legs
                double fdelta = 0;
                // Future delta is only worked out for pure futures spreads; when option legs
                // exist, the spread delta above already covers the hedge.
                if (legs.OptionLegs().Count == 0)
                {
                    foreach (var fut in legs.FutureLegs())
                    {
                        // Sums RatioQuantity times Delta over the futures and then scales by 100.
                        // Ratios 1 and -2 with delta 1 give 100 * (1 - 2) = -100.
                        fdelta += fut.RatioQuantity * fut.Delta;
                        // The label appears when any future has a nonzero delta, even if the
                        // weighted sum cancels to 0.
                        if (NumberComparer.NotEqualsCheck(fut.Delta, 0)) showFutureDelta = true;
                    }
                    fdelta *= 100;
                }
                if (showFutureDelta)
                {
                    // Always uses ", " here, whatever separator was passed in, so the vertical
                    // layout keeps Fut delta on the delta line.
                    sb.Append(", Fut");
                    sb.Append(GreekSymbols.Delta);
                    sb.Append(":");
                    sb.Append(Math.Round(fdelta,1));
                }

                // Gamma, vega, theta, vol, OEV and epsilon are only meaningful for options, so a
                // pure futures spread goes straight to settlement.
                if (legs.OptionLegs().Count > 0)
                {
                    sb.Append(separator);
                    sb.Append(GreekSymbols.Gamma);
                    sb.Append(":");
                    sb.Append(Math.Round(100*spread.DeltaStrategy.GetGamma(spread), 2));

                    sb.Append(separator);
                    sb.Append("v:");
                    // Vega and theta are formatted with the spread's price display, so they follow
                    // the same options or futures format as the settlement price.
                    sb.Append(GetPriceDisplayForSpreadLegs(legs, RawDecimalFactory.Instance.Create(spread.SpreadPricingStrategy.GetVega(spread))).ToString(1));

                    sb.Append(separator);
                    sb.Append(GreekSymbols.Theta);
                    sb.Append(":");
                    sb.Append(GetPriceDisplayForSpreadLegs(legs, RawDecimalFactory.Instance.Create(spread.SpreadPricingStrategy.GetTheta(spread))).ToString(1));

                    sb.Append(separator);
                    sb.Append("vol:");
                    // The strategy volatility is a fraction and is shown as a percentage: 0.2345
                    // becomes 23.45%.
                    sb.Append(Math.Round(100*spread.SpreadPricingStrategy.GetVolatility(spread), 2));
                    sb.Append("%");

                    sb.Append(separator);
                    sb.Append("OEV:");
                    sb.Append(Math.Round(spread.SpreadPricingStrategy.GetOEV(spread), 2).ToString("f2"));

                    if (epsilonAsGammaTheta)
                    {
                        //If a strategy has zero theta (delta hedged strategies) the report this as epsilon n/a to avoid divide by zero and data representation issues in Excel
                        if (NumberComparer.EqualsCheck(spread.SpreadPricingStrategy.GetTheta(spread), 0))
                        {
                            sb.Append(separator);
                            sb.Append(GreekSymbols.Epsilon);
                            sb.Append(":n/a");
                        }
                        else
                        {
                            sb.Append(separator);
                            sb.Append(GreekSymbols.Epsilon);
                            sb.Append(":");
                            // Gamma divided by theta, scaled by -100. Gamma 0.02 and theta -0.5
                            // give -100 * 0.02 / -0.5 = 4.00.
                            sb.Append(((-100 * spread.DeltaStrategy.GetGamma(spread) / spread.SpreadPricingStrategy.GetTheta(spread)).ToString("f2")));
                        }
                    }
                    else
                    {
                        // This branch divides by gamma, so a zero gamma is shown as n/a.
                        if (NumberComparer.EqualsCheck(spread.DeltaStrategy.GetGamma(spread), 0))
                        {
                            sb.Append(separator);
                            sb.Append(GreekSymbols.Epsilon);
                            sb.Append(":n/a");
                        }
                        else
                        {
                            sb.Append(separator);
                            sb.Append(GreekSymbols.Epsilon);
                            sb.Append(":");
                            // Theta divided by gamma, with the sign flipped and gamma scaled by
                            // 100. Theta -0.5 and gamma 0.02 give 0.5 / 2 = 0.25 before price
                            // formatting.
                            sb.Append(GetPriceDisplayForSpreadLegs(legs, RawDecimalFactory.Instance.Create(-spread.SpreadPricingStrategy.GetTheta(spread) / (100 * spread.DeltaStrategy.GetGamma(spread)))).ToString(1));                            
                        }
                    }
                }

                sb.Append(separator);
                sb.Append("sett:");
                
                // The settlement price from the strategy is rewrapped, so it can be compared with
                // the not-a-number singleton below.
                var price = RawDecimalFactory.Instance.Create(spread.SpreadPricingStrategy.GetSettlementPrice(spread).Value);
                // A not-a-number settlement is shown as " - " instead of being passed to the price
                // display.
                if(RawNotANumberDecimal.Instance.Equals(price))
                    sb.Append(" - ");
                else
                {
                    sb.Append(GetPriceDisplayForSpreadLegs(legs, price).ToString());
                }

                return sb.ToString();
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return "N/A";
			}
		}


		/// <summary>
		/// For use in fairvalue form. Separates options from futures. Separates greeks onto new lines.
		/// </summary>
		/// <param name="spread"></param>
		/// <param name="epsilonAsGammaTheta">mostly epsilon is gamma/theta for us, but there are special cases</param>
		/// <returns></returns>
		public static string SpreadLegsString(ISpread spread, bool epsilonAsGammaTheta)
		{
			try
			{
				SpreadLegCollection legs = spread.Legs;
				var optionLegs = legs.OptionLegs();
                var futureLegs = legs.FutureLegs();
                // The leading break makes the result ready to append directly after other display
                // text.
                string display = "<br/>";

                if (optionLegs.Count > 0)
                {
                    display += "<b>Option Legs:</b><br/>";
                    foreach (ISpreadLeg leg in optionLegs)
                    {
                        string callPut;
                        double qty = leg.RatioQuantity;
                        // The sign of RatioQuantity gives the direction, S for negative and B
                        // otherwise, and the absolute value is printed. A ratio of -2 shows as "S
                        // 2".
                        string type = qty < 0 ? "S " : "B ";
                        switch (leg.LegType)
                        {
                            case SpreadLegType.Call:
                                callPut = "C";
                                break;
                            case SpreadLegType.Put:
                                callPut = "P";
                                break;
                            default:
                                // OptionLegs is expected to hold only calls and puts, and "F" is
                                // only a fallback label for any other type.
                                callPut = "F";
                                break;
                        }

                        string strike = PriceDisplayFactoryInstance.StrikesInstance.Create(RawDecimalFactory.Instance.Create(leg.StrikePrice.Value), leg.Product.Code).ToString();
                        var product = leg.Product.Code;
                        string contract = leg.ContractDate.Code;
                        // The leg price uses the display of the whole spread, which comes from the
                        // first option leg's product, rather than this leg's own product.
                        string price = GetPriceDisplayForSpreadLegs(spread.Legs, RawDecimalFactory.Instance.Create(leg.TheoreticalPrice.Value)).ToString();
                        // The greeks string begins with its own line break, so each leg's greeks
                        // sit on an indented line under the bold leg heading.
                        string greeks = LegGreeksString(leg, epsilonAsGammaTheta);

                        display += string.Format("<br/><b>{0}{1} {2} {3} {4}{5}: {6}</b>{7}", type, Math.Abs(qty).ToString().Trim(), product, contract, strike, callPut, price, greeks);
                        
                    }
                }

                if (futureLegs.Count > 0)
                {
                    // When options are present the futures are a hedge and are shown at their
                    // traded price after " @"; a pure futures spread gets a "Futures Legs" heading
                    // and ": " instead.
                    display += (optionLegs.Count > 0) ? "<br/><b>Hedge:</b>" :  "<br/><b>Futures Legs:</b>";

                    var futureDisplayFactory = PriceDisplayFactoryInstance.FuturesInstance;
                    foreach (ISpreadLeg leg in futureLegs)
                    {
                        double qty = leg.RatioQuantity;
                        string type = qty < 0 ? "S " : "B ";
                        display += string.Format("<br/>{0}{1} {2} F", type, Math.Abs(qty).ToString(CultureInfo.InvariantCulture).Trim(), leg.Product.Code);
                        if (optionLegs.Count > 0)
                        {
                            display += " @";
                        }
                        else
                        {
                            display += ": ";
                        }
                        // Future prices always use the futures display with the leg's own product
                        // code, unlike option prices above.
                        display += futureDisplayFactory.Create(RawDecimalFactory.Instance.Create(leg.Price.Value), leg.Product.Code).ToString();
                    }
                }
                
				return display;
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return "N/A";
			}
		}

        /// <summary>
        /// Builds a single leg's greeks line in the same order as the spread-level string, from the
        /// values stored on the leg instead of the strategies. The leg volatility is rounded but
        /// not scaled to a percentage, and a zero epsilon denominator shows as 0.00 rather than
        /// n/a.
        /// </summary>
        public static string LegGreeksString(ISpreadLeg leg, bool epsilonAsGammaTheta)
        {
            try
            {
                var sb = new StringBuilder();
                var factory = RawDecimalFactory.Instance;
                var displayFac = PriceDisplayFactoryInstance.OptionsInstance;
                var product = leg.Product.Code;
                // The non-breaking spaces indent the greeks under the leg heading in the HTML.
                sb.Append("<br/><span>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</span>");
                sb.Append(char.ConvertFromUtf32(0x0394));
                sb.Append(":");
                // Delta and gamma are scaled by 100, so a leg delta of 0.45 shows as 45.
                sb.Append(Math.Round(100*leg.Delta, 1));
                sb.Append(",");
                sb.Append(char.ConvertFromUtf32(0x0393));
                sb.Append(":");
                sb.Append(Math.Round(100 * leg.Gamma, 2));
                sb.Append(", v:");
                sb.Append(displayFac.Create(factory.Create(leg.Vega), product).ToString(1));
                sb.Append(",");
                sb.Append(char.ConvertFromUtf32(0x0398));
                sb.Append(":");
                sb.Append(displayFac.Create(factory.Create(leg.Theta), product).ToString(1));
                sb.Append(", vol:");
                sb.Append(Math.Round(leg.Volatility, 2));
                sb.Append(", OEV:");
                sb.Append(Math.Round(leg.OEV, 2).ToString("f2"));
                
                if (epsilonAsGammaTheta)
                {
                    if (NumberComparer.EqualsCheck(leg.Theta, 0))
                    {
                        sb.Append(", ");
                        sb.Append(char.ConvertFromUtf32(0x03B5));
                        sb.Append(":0.00");
                    }
                    else
                    {
                        sb.Append(", ");
                        sb.Append(char.ConvertFromUtf32(0x03B5));
                        sb.Append(":");
                        // Gamma 0.02 and Theta -0.5 give -100 * 0.02 / -0.5 = 4.00, which matches
                        // the spread-level form.
                        sb.Append((-100*leg.Gamma/leg.Theta).ToString("f2"));                        
                   }
                }
                else
                {
                    if (NumberComparer.EqualsCheck(leg.Gamma, 0))
                    {
                        sb.Append(", ");
                        sb.Append(char.ConvertFromUtf32(0x03B5));
                        sb.Append(":0.00");
                    }
                    else
                    {
                        sb.Append(", ");
                        sb.Append(char.ConvertFromUtf32(0x03B5));
                        sb.Append(":");
                        // Theta divided by gamma, with the sign flipped and gamma scaled by 100.
                        // Theta -0.5 and Gamma 0.02 give 0.25 before options formatting.
                        sb.Append(displayFac.Create(factory.Create(-leg.Theta / (100 * leg.Gamma)), product).ToString(1));
                    }
                }

                sb.Append(", sett:");
                // Settlement always uses the options display, and there is no not-a-number check
                // like the spread-level string has.
                sb.Append(PriceDisplayFactoryInstance.OptionsInstance.Create(factory.Create(leg.SettlementPrice.Value), product).ToString());                
                return sb.ToString();

            }
            catch (Exception e)
            {
                theLog.Error(e, e);
                return "N/A";
            }
        }



        /// <summary>
		/// Pass in a value, this gets the spread legs and returns the appropriate
		/// </summary>
		/// <param name="legs"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static IPriceDisplay GetPriceDisplayForSpreadLegs(SpreadLegCollection legs, IRawDecimal value)
		{
			try
			{
				// An empty spread falls back to the options format with the NullProduct code.
				if(legs.Count == 0)
					return PriceDisplayFactoryInstance.OptionsInstance.Create(value, NullProduct.Instance.Code);
                var optionLegs = legs.OptionLegs();
                if (optionLegs.Count > 0)
				    return PriceDisplayFactoryInstance.OptionsInstance.Create(value, optionLegs[0].Product.Code);
                // Reached only with legs but no option legs. If there are no future legs either,
                // the indexer throws and the catch returns the NullProduct options format.
                return PriceDisplayFactoryInstance.FuturesInstance.Create(value, legs.FutureLegs()[0].Product.Code);
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return PriceDisplayFactoryInstance.OptionsInstance.Create(value, NullProduct.Instance.Code);
			}
		}

		#endregion

		#region Implementation of ISpread

        public virtual IDeltaStrategy DeltaStrategy
		{
			get { return itsDeltaStrategy; }
		}

    	public int StripQuantity
    	{
			get { return itsStripQuantity; }
    	}

		public virtual Guid ID
		{
			get { return itsID; }
		}

		/// <summary>
		/// Find newest create or last change time
		/// </summary>
		public virtual DateTimeWrapper LastChangeTime
		{
			get 
			{
                // The create date counts only when there are no legs; otherwise the result is the
                // newest leg change time, however old or new the create date is.
                if (Legs.Count <= 0) return itsCreateDate;
				DateTimeWrapper current = null;
				foreach (var leg in Legs)
				{
                    // The first leg seeds the running maximum, and later legs replace it only when
                    // strictly newer by the wrapper's < operator.
                    if (current == null) current = leg.LastChangeTime;
                    else if (current < leg.LastChangeTime) current = leg.LastChangeTime;	
				}
				return current;
			}
		}

		public static bool IsStraddleSpread(ISpread spread)
		{
			try
			{
				var optionLegs = spread.Legs.OptionLegs();

				// Exactly four option legs are required; any other count, including a spread with
				// extra option legs, is not a straddle.
				if (optionLegs.Count !=4) return false;
                //This is a list of X==Y or Y==X conditions. Both sides should work. 
				return optionLegs[0].Instrument.Equals(optionLegs[1].Instrument) &&
					   optionLegs[2].Instrument.Equals(optionLegs[3].Instrument) &&
					   NumberComparer.EqualsCheck(optionLegs[0].RatioQuantity, optionLegs[1].RatioQuantity) &&
					   NumberComparer.EqualsCheck(optionLegs[2].RatioQuantity, optionLegs[3].RatioQuantity) &&
					   NumberComparer.EqualsCheck(optionLegs[0].RatioQuantity, -optionLegs[3].RatioQuantity);
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return false;

			}
		}

		public static int OptionLegGroupCount(SpreadLegCollection legs)
		{
			// Keeps the first-seen order of distinct LegGroup values, though only their count is
			// returned.
			IList<int> groups = new List<int>();
			try
			{
				foreach (var leg in legs.OptionLegs())
				{
					if (!groups.Contains(leg.LegGroup))
						groups.Add(leg.LegGroup);
				}
				return groups.Count;
			}
			catch (Exception e)
			{
				theLog.Error(e, e);
				return 0;
			}
		}

		public virtual SpreadLegCollection Legs
		{
			get { return itsLegs; }
		}

		public virtual string Name
		{
			get { return itsName; }
		}


        /// <summary>
        /// Adds the notional ratio and central contract adjustment factor
        /// </summary>
        public virtual IMoney Price
        {
            // Worked out by the pricing strategy on each read and never cached, so each access
            // repeats the strategy call.
            get { return SpreadPricingStrategy.GetPrice(this); }
        }

        public virtual IPricingStrategy SpreadPricingStrategy
		{
            get { return itsSpreadPricingStrategy; }
		}

        /// <summary>
        /// Adds the notional ratio and central contract adjustment factor
        /// </summary>
        public virtual IMoney TheoreticalPrice
        {
            get {return SpreadPricingStrategy.GetTheoreticalPrice(this);}
        }

		#endregion

        #region ICustomCloneable<ISpread> Members

        public ISpread Clone()
        {
            // Goes through the Spread copy constructor, so the clone keeps this spread's ID and
            // create date, and the two compare equal.
            return new Spread(this);
        }

        #endregion

        #region IEquatable<Spread> Members

        public virtual bool Equals(ISpread spread)
        {
            if (ReferenceEquals(spread, null)) return false;

            // Equality is by ID only: two spreads with the same ID but different legs or names are
            // equal. This matches GetHashCode.
            return ID.Equals(spread.ID);
        }

        #endregion

        public override bool Equals(object obj)
        {
            return Equals(obj as ISpread);
        }

        public override int GetHashCode()
        {
            return itsID.GetHashCode();
        }

		/// <summary>
		/// Sets all legs to the current time
		/// </summary>
		public virtual void UpdateLastChangeTime()
		{
			// Only the legs are touched. Because LastChangeTime reads the legs, this moves it
			// forward, while a spread with no legs keeps its create date.
			foreach (var leg in Legs)
				leg.UpdateLastChangeTime();
		}
    }
}
