/*
 * Holds one option instrument together with twenty IDouble pricing and volatility values, all
 * fixed at construction except the interest rate, which AdjustInterestRate replaces in place. Two
 * methods derive new sets from existing ones: CopyVolatilityTo copies another set but gives it
 * this set's volatility plus that set's offset to base, and Diff subtracts this set from another
 * of the same product and contract code, value by value. Both results go back through the same
 * constructor, so they pass its null checks.
 */
namespace Markets.Domain {
	using System;

	using Common.Domain;
	using Common.Logging;

	[Serializable]
	public class OptionContractParameters : IOptionContractParameters {
		/// <summary>
		/// Rejects a null instrument and a null value for every IDouble argument except
		/// interestRate, which is not checked and may be null; Diff counts a null rate as zero. A
		/// failed check throws ArgumentNullException naming the parameter, before any field is
		/// assigned.
		/// </summary>
		public OptionContractParameters(IInstrument instrument, IDouble volatility, IDouble volatililtyAdjustment, IDouble interestRate, IDouble pivotValue, IDouble dividendYield, IDouble parameterA, IDouble parameterB, IDouble parameterC, IDouble parameterD, IDouble parameterE, IDouble parameterF, IDouble parameterG, IDouble parameterH, IDouble volatilitySlope, IDouble volatilityInfinity, IDouble volatilityDecay, IDouble volatilityOffsetToBase, IDouble underlyingPrice, IDouble skewSlope, IDouble breakPointScaleFactor) {
			if (theLog.IsTraceEnabled) theLog.Trace("[OptionContractParameters] called");

			// Null checks.
			if (object.ReferenceEquals(instrument, null))
				throw new ArgumentNullException("instrument");
			// The checks run in parameter order, so when several arguments are null the exception
			// names the first one in that order.
			if (object.ReferenceEquals(volatility, null))
				throw new ArgumentNullException("volatility");
			if (object.ReferenceEquals(volatililtyAdjustment, null))
				throw new ArgumentNullException("volatililtyAdjustment");
			if (object.ReferenceEquals(pivotValue, null))
				throw new ArgumentNullException("pivotValue");
			if (object.ReferenceEquals(dividendYield, null))
				throw new ArgumentNullException("dividendYield");
			if (object.ReferenceEquals(parameterA, null))
				throw new ArgumentNullException("parameterA");
			if (object.ReferenceEquals(parameterB, null))
				throw new ArgumentNullException("parameterB");
			if (object.ReferenceEquals(parameterC, null))
				throw new ArgumentNullException("parameterC");
			if (object.ReferenceEquals(parameterD, null))
				throw new ArgumentNullException("parameterD");
			if (object.ReferenceEquals(parameterE, null))
				throw new ArgumentNullException("parameterE");
			if (object.ReferenceEquals(parameterF, null))
				throw new ArgumentNullException("parameterF");
			if (object.ReferenceEquals(parameterG, null))
				throw new ArgumentNullException("parameterG");
			if (object.ReferenceEquals(parameterH, null))
				throw new ArgumentNullException("parameterH");
			if (object.ReferenceEquals(volatilitySlope, null))
				throw new ArgumentNullException("volatilitySlope");
			if (object.ReferenceEquals(volatilityInfinity, null))
				throw new ArgumentNullException("volatilityInfinity");
			if (object.ReferenceEquals(volatilityDecay, null))
				throw new ArgumentNullException("volatilityDecay");
			if (object.ReferenceEquals(volatilityOffsetToBase, null))
				throw new ArgumentNullException("volatilityOffsetToBase");
			if (object.ReferenceEquals(underlyingPrice, null))
				throw new ArgumentNullException("underlyingPrice");
			if (object.ReferenceEquals(skewSlope, null))
				throw new ArgumentNullException("skewSlope");
			if (object.ReferenceEquals(breakPointScaleFactor, null))
				throw new ArgumentNullException("breakPointScaleFactor");

			// Assign locals to class properties.
			itsInstrument = instrument;
			// Arguments are stored as given and nothing is range-checked, so for example a
			// negative volatility is kept.
			itsVolatility = volatility;
			itsVolatilityAdjustment = volatililtyAdjustment;
			itsInterestRate = interestRate;
			itsPivotValue = pivotValue;
			itsDividendYield = dividendYield;
			itsParameterA = parameterA;
			itsParameterB = parameterB;
			itsParameterC = parameterC;
			itsParameterD = parameterD;
			itsParameterE = parameterE;
			itsParameterF = parameterF;
			itsParameterG = parameterG;
			itsParameterH = parameterH;
			itsVolatilitySlope = volatilitySlope;
			itsVolatilityInfinity = volatilityInfinity;
			itsVolatilityDecay = volatilityDecay;
			itsVolatilityOffsetToBase = volatilityOffsetToBase;
			itsUnderlyingPrice = underlyingPrice;
			itsSkewSlope = skewSlope;
			itsBreakPointScaleFactor = breakPointScaleFactor;
		}

		// private fields.
		private static ILog theLog = new LoggerManager().GetLogger(typeof(OptionContractParameters));
		/// <summary>
		/// The instrument whose product code and contract date code Diff matches against, and which
		/// a Diff result keeps.
		/// </summary>
		private IInstrument itsInstrument;
		private IDouble itsVolatility;
		private IDouble itsVolatilityAdjustment;
		/// <summary>
		/// The only field that may be null and the only one changed after construction, through
		/// AdjustInterestRate.
		/// </summary>
		private IDouble itsInterestRate;
		private IDouble itsPivotValue;
		private IDouble itsDividendYield;
		private IDouble itsParameterA;
		private IDouble itsParameterB;
		private IDouble itsParameterC;
		private IDouble itsParameterD;
		private IDouble itsParameterE;
		private IDouble itsParameterF;
		private IDouble itsParameterG;
		private IDouble itsParameterH;
		private IDouble itsVolatilitySlope;
		private IDouble itsVolatilityInfinity;
		private IDouble itsVolatilityDecay;
		/// <summary>
		/// Read from the destination in CopyVolatilityTo and added there to the source volatility.
		/// </summary>
		private IDouble itsVolatilityOffsetToBase;
		private IDouble itsUnderlyingPrice;
		private IDouble itsSkewSlope;
		private IDouble itsBreakPointScaleFactor;

		/// <summary>
		/// Every getter returns the stored reference directly, so repeated reads give the same
		/// object; only InterestRate can change, after AdjustInterestRate.
		/// </summary>
		public virtual IDouble BreakPointScaleFactor {
			get {
				return itsBreakPointScaleFactor;
			}
		}

		public virtual IDouble DividendYield {
			get {
				return itsDividendYield;
			}
		}

		public virtual IInstrument Instrument {
			get {
				return itsInstrument;
			}
		}

		/// <summary>
		/// May return null, since neither the constructor nor AdjustInterestRate rejects a null
		/// rate.
		/// </summary>
		public virtual IDouble InterestRate {
			get {
				return itsInterestRate;
			}
		}

		public virtual IDouble ParameterA {
			get {
				return itsParameterA;
			}
		}

		public virtual IDouble ParameterB {
			get {
				return itsParameterB;
			}
		}

		public virtual IDouble ParameterC {
			get {
				return itsParameterC;
			}
		}

		public virtual IDouble ParameterD {
			get {
				return itsParameterD;
			}
		}

		public virtual IDouble ParameterE {
			get {
				return itsParameterE;
			}
		}

		public virtual IDouble ParameterF {
			get {
				return itsParameterF;
			}
		}

		public virtual IDouble ParameterG {
			get {
				return itsParameterG;
			}
		}

		public virtual IDouble ParameterH {
			get {
				return itsParameterH;
			}
		}

		public virtual IDouble PivotValue {
			get {
				return itsPivotValue;
			}
		}

		public virtual IDouble SkewSlope {
			get {
				return itsSkewSlope;
			}
		}

		public virtual IDouble UnderlyingPrice {
			get {
				return itsUnderlyingPrice;
			}
		}

		/// <summary>
		/// In CopyVolatilityTo this is the one value taken from the source set; every other value
		/// comes from the destination.
		/// </summary>
		public virtual IDouble Volatility {
			get {
				return itsVolatility;
			}
		}

		public virtual IDouble VolatilityAdjustment {
			get {
				return itsVolatilityAdjustment;
			}
		}

		public virtual IDouble VolatilityDecay {
			get {
				return itsVolatilityDecay;
			}
		}
		
		public virtual IDouble VolatilityInfinity {
			get {
				return itsVolatilityInfinity;
			}
		}

		/// <summary>
		/// Summarises the volatility offset from the contract specific volatility. IE,
		/// the value required to go from the parameter volatility of a contract equal
		/// to the underlying instrument to the contract specific volatility.
		/// </summary>
		/// <remarks>
		/// Having this value allows us to simply take the parameter volatility and
		/// create a base set of parameters. From there we can infer the contract
		/// specific volatility where we have a base parameter set in hand. Cool eh?
		/// </remarks>
		public IDouble VolatilityOffsetToBase {
			// Unlike the other getters this property is not virtual, so a subclass cannot replace
			// it.
			get {
				return itsVolatilityOffsetToBase;
			}
		}

		public virtual IDouble VolatilitySlope {
			get {
				return itsVolatilitySlope;
			}
		}

		/// <summary>
		/// Returns an IOptionContractParameters with the given interest rate. Note that this
		/// library should be independent of any call to retrieve values such as interest rates,
		/// so a method on the interface was created to allow the clients to call it instead.
		/// </summary>
		/// <param name="value">The new interest rate value.</param>
		public IOptionContractParameters AdjustInterestRate(IDouble value) {
			// Changes this object rather than building a new one, so every holder of this
			// reference sees the new rate; returning this lets the call be chained. A null value
			// is accepted.
			itsInterestRate = value;

			return this;
		}

		/// <summary>
		/// This method actually applies the volitlity of this instance to an
		/// <see cref="IOptionContractParameters"/>.
		/// </summary>
		/// <param name="destination">
		/// The <see cref="IOptionContractParameters"/> to apply this values to. In
		/// practice this should be a <see cref="IOptionContractParameters"/> for a specific contract
		/// month of an option, and these parameters should be the price of the underlying,
		/// <see cref="IOptionContractParameters.UnderlyingPrice"/>, and the volatility of the underlying
		/// <see cref="IOptionContractParameters.Volatility"/>.
		/// </param>
		/// <returns>
		/// A new <see cref="IOptionContractParameters"/> with the volatility from the values provided in the method call.
		/// </returns>
		public IOptionContractParameters CopyVolatilityTo(IOptionContractParameters destination) {
			// The result is a new object and neither input is changed. Its volatility is
			// this.Volatility plus destination.VolatilityOffsetToBase, e.g. 0.20 plus 0.05 gives
			// 0.25; its instrument and the other nineteen values, the offset itself included, come
			// from destination. destination must be non-null, and any null value it returns other
			// than the interest rate makes the constructor throw.
			return new OptionContractParameters(
				destination.Instrument,
				new NormalDouble(Volatility.Value + destination.VolatilityOffsetToBase.Value),
				destination.VolatilityAdjustment,
				destination.InterestRate,
				destination.PivotValue,
				destination.DividendYield,
				destination.ParameterA,
				destination.ParameterB,
				destination.ParameterC,
				destination.ParameterD,
				destination.ParameterE,
				destination.ParameterF,
				destination.ParameterG,
				destination.ParameterH,
				destination.VolatilitySlope,
				destination.VolatilityInfinity,
				destination.VolatilityDecay,
				destination.VolatilityOffsetToBase,
				destination.UnderlyingPrice,
				destination.SkewSlope,
				destination.BreakPointScaleFactor);
		}

		/// <summary>
		/// Calculates the diff between two instances of IOptionContractParameters.
		/// </summary>
		public IOptionContractParameters Diff(IOptionContractParameters compareTarget) {
			// A null target throws ArgumentNullException, and a target whose product code or
			// contract date code differs throws ArgumentException; values are read only after both
			// checks pass.
			if (object.ReferenceEquals(compareTarget, null))
				throw new ArgumentNullException("compareTarget");

			if (!Instrument.Product.Code.Equals(compareTarget.Instrument.Product.Code))
				throw new ArgumentException("Product codes must match.");

			// Contract dates are compared only by their Code string, so instruments with the same
			// code but different termination dates still match.
			if (!Instrument.InstrumentExpirationDate.ContractDate.Code.Equals(compareTarget.Instrument.InstrumentExpirationDate.ContractDate.Code))
				throw new ArgumentException("Contract codes must match.");

			// Each difference is target minus this, giving the change from this set to the target:
			// a break point scale factor of 1.5 here and 2.0 in the target yields 0.5.
			NormalDouble breakPointScaleFactorDif = new NormalDouble(compareTarget.BreakPointScaleFactor.Value - BreakPointScaleFactor.Value);
			NormalDouble dividendYieldDif = new NormalDouble(compareTarget.DividendYield.Value - DividendYield.Value);
			// Interest rate is the one value that may be null; a null on either side counts as 0,
			// so a null rate here and 0.03 in the target yields 0.03, and the result's rate is
			// never null.
			NormalDouble interestRateDif = new NormalDouble((object.ReferenceEquals(compareTarget.InterestRate, null) ? 0 : compareTarget.InterestRate.Value) - (object.ReferenceEquals(InterestRate, null) ? 0 : InterestRate.Value));
			NormalDouble parameterADif = new NormalDouble(compareTarget.ParameterA.Value - ParameterA.Value);
			NormalDouble parameterBDif = new NormalDouble(compareTarget.ParameterB.Value - ParameterB.Value);
			NormalDouble parameterCDif = new NormalDouble(compareTarget.ParameterC.Value - ParameterC.Value);
			NormalDouble parameterDDif = new NormalDouble(compareTarget.ParameterD.Value - ParameterD.Value);
			NormalDouble parameterEDif = new NormalDouble(compareTarget.ParameterE.Value - ParameterE.Value);
			NormalDouble parameterFDif = new NormalDouble(compareTarget.ParameterF.Value - ParameterF.Value);
			NormalDouble parameterGDif = new NormalDouble(compareTarget.ParameterG.Value - ParameterG.Value);
			NormalDouble parameterHDif = new NormalDouble(compareTarget.ParameterH.Value - ParameterH.Value);
			NormalDouble pivotValueDif = new NormalDouble(compareTarget.PivotValue.Value - PivotValue.Value);
			NormalDouble skewSlopeDif = new NormalDouble(compareTarget.SkewSlope.Value - SkewSlope.Value);
			NormalDouble underlyingPriceDif = new NormalDouble(compareTarget.UnderlyingPrice.Value - UnderlyingPrice.Value);
			// For example, a volatility of 0.20 here and 0.25 in the target gives 0.05.
			NormalDouble volatilityDif = new NormalDouble(compareTarget.Volatility.Value - Volatility.Value);
			NormalDouble volatilityAdjustmentDif = new NormalDouble(compareTarget.VolatilityAdjustment.Value - VolatilityAdjustment.Value);
			NormalDouble volatilityDecayDif = new NormalDouble(compareTarget.VolatilityDecay.Value - VolatilityDecay.Value);
			NormalDouble volatilityInfinityDif = new NormalDouble(compareTarget.VolatilityInfinity.Value - VolatilityInfinity.Value);
			NormalDouble volatilityOffsetToBaseDif = new NormalDouble(compareTarget.VolatilityOffsetToBase.Value - VolatilityOffsetToBase.Value);
			// The result keeps this instance's Instrument, and since every difference is a new
			// NormalDouble it passes the constructor's null checks.
			NormalDouble volatilitySlopeDif = new NormalDouble(compareTarget.VolatilitySlope.Value - VolatilitySlope.Value);

			// Simple wide constructor is fine for diff's, they are not sent through
			// to the "server".
			return new OptionContractParameters(Instrument, volatilityDif, volatilityAdjustmentDif,
				interestRateDif, pivotValueDif, dividendYieldDif, parameterADif, parameterBDif,
				parameterCDif, parameterDDif, parameterEDif, parameterFDif, parameterGDif,
				parameterHDif, volatilitySlopeDif, volatilityInfinityDif, volatilityDecayDif,
				volatilityOffsetToBaseDif, underlyingPriceDif, skewSlopeDif, breakPointScaleFactorDif);
		}

		/// <summary>
		/// Lists the instrument and all twenty values in constructor order; a null interest rate is
		/// formatted as empty text by string.Format.
		/// </summary>
		public override string ToString() {
			return string.Format("Instrument: {0}, Volatility: {1}, VolatilityAdjustment: {2}, InterestRate: {3}, PivotValue: {4}, DividendYield: {5}, ParameterA: {6}, ParameterB: {7}, ParameterC: {8}, ParameterD: {9}, ParameterE: {10}, ParameterF: {11}, ParameterG: {12}, ParameterH: {13}, VolatilitySlope: {14}, VolatilityInfinity: {15}, VolatilityDecay: {16}, VolatilityOffsetToBase: {17}, UnderlyingPrice: {18}, SkewSlope: {19}, BreakPointScaleFactor: {20}", itsInstrument, itsVolatility, itsVolatilityAdjustment, itsInterestRate, itsPivotValue, itsDividendYield, itsParameterA, itsParameterB, itsParameterC, itsParameterD, itsParameterE, itsParameterF, itsParameterG, itsParameterH, itsVolatilitySlope, itsVolatilityInfinity, itsVolatilityDecay, itsVolatilityOffsetToBase, itsUnderlyingPrice, itsSkewSlope, itsBreakPointScaleFactor);
		}
	} // End Class
} // End Namespace
