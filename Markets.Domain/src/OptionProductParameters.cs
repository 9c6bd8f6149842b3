/*
 * Holds one product's option model settings as an immutable record. These cover an option code and
 * its base code, the model, smile, pivot and breakpoint styles, six spline offsets, day and
 * logarithmic flags, volatility-differential and delta methods with a delta increment, and a
 * contract interpolation method. The constructor checks only the two codes and stores every
 * argument in a readonly field. The getters return those fields unchanged, and ToString lists them
 * all.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{

	[Serializable]
	public class OptionProductParameters : IOptionProductParameters
	{
		/// <summary>
		/// Each argument goes to its own field; apart from the two codes nothing is validated, so
		/// null IDecimal offsets or increments are stored as given.
		/// </summary>
		public OptionProductParameters(
			TrimmedAndUppercasedString optionCode,
			int modelType,
			SmileType volatilitySmile,
			PivotType pivotType,
			BreakpointStyle breakPointStyle,
			IDecimal splineOffset0,
			IDecimal splineOffset1,
			IDecimal splineOffset2,
			IDecimal splineOffset3,
			IDecimal splineOffset4,
			IDecimal splineOffset5,
			TrimmedAndUppercasedString baseOptionCode,
			bool useTradeDays,
			bool logarithmicAdjustment,
			VolatilityDifferentialMethodType volatilityDifferentialMethodType,
			DeltaMethodType deltaMethodType,
			IDecimal deltaIncrement,
			ContractInterpolationMethodType contractInterpolationMethodType)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[OptionProductParameters] called");

			// A code that NullString.IsNull reports as null throws ArgumentException naming the
			// parameter, not ArgumentNullException.
			if (NullString.IsNull(optionCode)) throw new ArgumentException("optionCode");
			if (NullString.IsNull(baseOptionCode)) throw new ArgumentException("baseOptionCode");
			itsOptionCode = optionCode;
			itsModelType = modelType;
			// Assignments run in a different order from the parameters, but each argument still
			// lands in its matching field.
			itsPivotType = pivotType;
			itsVolatilitySmile = volatilitySmile;
			itsBreakPointStyle = breakPointStyle;
			itsSplineOffset0 = splineOffset0;
			itsSplineOffset1 = splineOffset1;
			itsSplineOffset2 = splineOffset2;
			itsSplineOffset3 = splineOffset3;
			itsSplineOffset4 = splineOffset4;
			itsSplineOffset5 = splineOffset5;
			itsBaseOptionCode = baseOptionCode;
			// The argument is named useTradeDays but is stored in, and read back through,
			// UseTradingDays.
			itsUseTradingDays = useTradeDays;
			itsLogarithmicAdjustment = logarithmicAdjustment;
			itsVolatilityDifferentialMethodType = volatilityDifferentialMethodType;
			itsDeltaMethodType = deltaMethodType;
			itsDeltaIncrement = deltaIncrement;
			itsContractInterpolationMethodType = contractInterpolationMethodType;
		}

		#region IOptionProductParameters Members

		public virtual TrimmedAndUppercasedString BaseOptionCode
		{
			get { return itsBaseOptionCode; }
		}

		public virtual BreakpointStyle BreakPointStyle
		{
			get { return itsBreakPointStyle; }
		}

		public virtual ContractInterpolationMethodType ContractInterpolationMethodType
		{
			get { return itsContractInterpolationMethodType; }
		}

		public virtual IDecimal DeltaIncrement
		{
			get { return itsDeltaIncrement; }
		}

		public virtual DeltaMethodType DeltaMethodType
		{
			get { return itsDeltaMethodType; }
		}

		public virtual bool LogarithmicAdjustment
		{
			get { return itsLogarithmicAdjustment; }
		}

		public virtual int ModelType
		{
			get { return itsModelType; }
		}

		public virtual TrimmedAndUppercasedString OptionCode
		{
			get { return itsOptionCode; }
		}

		public virtual PivotType PivotType
		{
			get { return itsPivotType; }
		}

		/// <summary>
		/// The six spline offsets are separate properties numbered 0 to 5 rather than a collection,
		/// so callers read each one by name.
		/// </summary>
		public virtual IDecimal SplineOffset0
		{
			get { return itsSplineOffset0; }
		}

		public virtual IDecimal SplineOffset1
		{
			get { return itsSplineOffset1; }
		}

		public virtual IDecimal SplineOffset2
		{
			get { return itsSplineOffset2; }
		}

		public virtual IDecimal SplineOffset3
		{
			get { return itsSplineOffset3; }
		}

		public virtual IDecimal SplineOffset4
		{
			get { return itsSplineOffset4; }
		}

		public virtual IDecimal SplineOffset5
		{
			get { return itsSplineOffset5; }
		}

		public virtual bool UseTradingDays
		{
			get { return itsUseTradingDays; }
		}

		public virtual VolatilityDifferentialMethodType VolatilityDifferentialMethodType
		{
			get { return itsVolatilityDifferentialMethodType; }
		}

		public virtual SmileType VolatilitySmile
		{
			get { return itsVolatilitySmile; }
		}

		#endregion

		public override string ToString()
		{
			// Format indices 0 to 17 match the 18 arguments in order. Adding a field needs both a
			// new index and a new argument; an index beyond the argument count makes string.Format
			// throw FormatException. Values are read through the virtual properties, so subclass
			// overrides appear here.
			return string.Format(
				"OptionCode: {0}; BaseOptionCode: {1}, BreakPointStyle: {2}, ContractInterpolationMethodType: {3}, DeltaIncrement: {4}, DeltaMethodType: {5}, LogarithmicAdjustment: {6}, ModelType: {7}, PivotType: {8}, SplineOffset0: {9}, SplineOffset1: {10}, SplineOffset2: {11}, SplineOffset3: {12}, SplineOffset4: {13}, SplineOffset5: {14}, UseTradingDays: {15}, VolatilityDifferentialMethodType: {16}, VolatilitySmile: {17}",
				OptionCode, BaseOptionCode, BreakPointStyle, ContractInterpolationMethodType, DeltaIncrement, DeltaMethodType,
				LogarithmicAdjustment, ModelType, PivotType, SplineOffset0, SplineOffset1, SplineOffset2, SplineOffset3, SplineOffset4,
				SplineOffset5, UseTradingDays, VolatilityDifferentialMethodType, VolatilitySmile);

		}

		#region Non-shared Fields

		/// <summary>
		/// Every field is readonly and set only in the constructor, so these references never
		/// change after creation; the IDecimal and string objects themselves are held by reference.
		/// </summary>
		private readonly ContractInterpolationMethodType itsContractInterpolationMethodType;
		private readonly TrimmedAndUppercasedString itsOptionCode;
		private readonly int itsModelType;
		private readonly SmileType itsVolatilitySmile;
		private readonly PivotType itsPivotType;
		private readonly BreakpointStyle itsBreakPointStyle;
		private readonly IDecimal itsSplineOffset0;
		private readonly IDecimal itsSplineOffset1;
		private readonly IDecimal itsSplineOffset2;
		private readonly IDecimal itsSplineOffset3;
		private readonly IDecimal itsSplineOffset4;
		private readonly IDecimal itsSplineOffset5;
		private readonly TrimmedAndUppercasedString itsBaseOptionCode;
		private readonly bool itsUseTradingDays;
		private readonly bool itsLogarithmicAdjustment;
		private readonly VolatilityDifferentialMethodType itsVolatilityDifferentialMethodType;
		private readonly DeltaMethodType itsDeltaMethodType;
		private readonly IDecimal itsDeltaIncrement;

		#endregion

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof(OptionProductParameters));

		#endregion
	}
}
