/*
 * Decodes a whole-digit price whose trailing digits are a numerator over a denominator, with the
 * very last digit coding a quarter, half or three-quarter step of that numerator, so 118157 over
 * 32 reads as 118 + 15.75/32. The constructor validates, Initialize returns not-a-number, zero,
 * already fractional prices and denominators of 0 or 1 directly, and the nested class splits off
 * the tail, expands the step and divides. Failures are logged and rethrown.
 */
using System;
using System.Globalization;

using Common.Logging;

using Common.Domain;

namespace Common.Domain
{
	[Serializable]
	public class PriceWithFractionalHalvesAbility : IPrice
	{
		#region Construction

		public PriceWithFractionalHalvesAbility(IDecimal nonFractionalPrice, int denominator)
		{
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[FractionalPriceData] passed nonFractionalPrice of {0} and denominator of {1}", nonFractionalPrice, denominator);
			try
			{
				// Validation runs first because Initialize reads nonFractionalPrice.Value, which
				// would fail on null before the ArgumentNullException could be raised.
				ValidateArguments(nonFractionalPrice, denominator);
				itsValue = Initialize(nonFractionalPrice, denominator); 
			}
			catch (System.Exception)
			{
				theLog.Error(string.Format("[PriceWithFractionalAbility] experienced an error processing decimal of {0} and denominator of {1}", nonFractionalPrice, denominator));
				throw;
			}
		}

		#endregion

		#region IPrice Members

		public virtual IDecimal Value
		{
			get
			{
				return itsValue;
			}
		}

		#endregion

		#region Framework Overrides

		public override string ToString()
		{
			return string.Format("Value: {0}", Value);
		}

		#endregion

		#region Methods

		protected virtual IDecimal Initialize(IDecimal nonFractionalPrice, int denominator)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");

			// Order matters: the not-a-number test comes before reading .Value, and the exit for a
			// denominator of 0 or 1 keeps a zero denominator away from the division in the nested
			// class.
			if (theNotANumberDecimal.Equals(nonFractionalPrice)) return theNotANumberDecimal;
			if (new decimal(0).Equals(nonFractionalPrice.Value)) return theZeroDecimal;
			if (denominator <= 1) return nonFractionalPrice;
			// A price whose F2 text, after dropping .00 and the sign, still has a point, such as
			// 118.5, is kept as is; 118.004 rounds to 118.00 and is decoded.
			return NonFractionalPriceContainsDecimalPoint(GetNonFractionalPriceString(nonFractionalPrice)) ? nonFractionalPrice : InitializeFractionalValue(nonFractionalPrice, denominator);
		}

		protected virtual IDecimal InitializeFractionalValue(IDecimal nonFractionalPrice, int denominator)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[InitializeFractionalValue] called");
			FractionalPriceLeftAndRightComponents components = new FractionalPriceLeftAndRightComponents(nonFractionalPrice.Value, denominator);
			return new NormalDecimal(components.Value);
		}

		protected virtual void ValidateArguments(IDecimal nonFractionalPrice, int denominator)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ValidateArguments] called");

			if (Object.ReferenceEquals(nonFractionalPrice, null)) throw new ArgumentNullException("nonFractionalPrice");
			if (denominator < 0) throw new ArgumentException("denominator cannot be less than zero but was " + denominator); 
		}

		private string GetNonFractionalPriceString(IDecimal nonFractionalPrice)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetNonFractionalPriceString] called");

			return nonFractionalPrice.Value.ToString("F2", CultureInfo.InvariantCulture).Replace(".00", string.Empty).Replace("-", string.Empty);
		}

		private bool NonFractionalPriceContainsDecimalPoint(string nonFractionalPriceString)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NonFractionalPriceContainsDecimalPoint] called");
			return nonFractionalPriceString.Contains(".");
		}

		#endregion

		#region Embedded Types

		private class FractionalPriceLeftAndRightComponents
		{
			#region Construction

			public FractionalPriceLeftAndRightComponents(decimal originalValue, int denominator)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[FractionalPriceLeftAndRightComponents] called");

				// One more digit than the denominator has is taken from the end, since the last of
				// them is the step code: 32 gives three, so 118157 splits at 1000 into 118 and
				// 157.
				int denominatorLength = denominator.ToString().Length + 1;
				double valueToDivideIntoLengthAndRight = Math.Pow(10, denominatorLength);

				// Decimal % keeps the dividend's sign, so -118157 gives a tail of -157 and a left
				// part of -118.
				decimal valueToDivideInto = originalValue % new decimal(valueToDivideIntoLengthAndRight);
				decimal valueToDivideIntoLengthAndLeft = (originalValue - valueToDivideInto) / new decimal(valueToDivideIntoLengthAndRight);

				decimal fractionalComponent = CalculateFullFractionalComponent(denominatorLength, valueToDivideInto);
				// The expanded numerator may reach the denominator but not pass it: with 32, a
				// tail of 320 adds exactly 1, while 327 expands to 32.75 and throws.
				if (denominator < Math.Abs(fractionalComponent)) throw new ArgumentException("The denominator passed to the constructor must be greater than the rightmost digits it is going to divide into. For example, if 32 is passed as the denominator with a nonFractionalPrice of 118157, 15.75 will be used as the fractional portion, which means the denominator must be greater than 15.75.");
				// For 118157 over 32 this is 118 + 15.75/32 = 118.4921875; for 12357 over 8 the
				// tail 57 becomes 5.75, giving 123.71875.
				itsValue = valueToDivideIntoLengthAndLeft + (fractionalComponent / denominator);
			}

			#endregion		

			#region Properties

			public decimal Value
			{
				get
				{
					return itsValue;
				}
			}

			#endregion

			#region Methods

			/// <summary>
			/// Negative tails get the mirrored mapping, so the step also moves away from zero: a
			/// last digit of -7 subtracts 0.75 and turns -15 into -15.75, while 0 leaves the value
			/// alone.
			/// </summary>
			decimal AddFractionalHalveForNegativeNumber(decimal fractionalComponent, decimal rightMostValueOfFractionalComponent)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[AddFractionalHalveForNegativeNumber] called");
				if (rightMostValueOfFractionalComponent.Equals(new decimal(0))) fractionalComponent = fractionalComponent;
				else if (rightMostValueOfFractionalComponent >= new decimal(-2)) fractionalComponent = fractionalComponent -= new decimal(25, 0, 0, false, 2);
				else if (rightMostValueOfFractionalComponent >= new decimal(-5)) fractionalComponent = fractionalComponent -= new decimal(5, 0, 0, false, 1);
				else if (rightMostValueOfFractionalComponent >= new decimal(-7)) fractionalComponent = fractionalComponent -= new decimal(75, 0, 0, false, 2);
				return fractionalComponent;
			}

			/// <summary>
			/// Branches are tried in order, so a last digit of 1 or 2 adds 0.25, 3 to 5 adds 0.5
			/// and 6 or 7 adds 0.75, while 0 keeps the numerator whole.
			/// </summary>
			decimal AddFractionalHalveForPositiveNumber(decimal fractionalComponent, decimal rightMostValueOfFractionalComponent)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[AddFractionalHalveForPositiveNumber] called");
				if (rightMostValueOfFractionalComponent.Equals(new decimal(0))) fractionalComponent = fractionalComponent;
				else if (rightMostValueOfFractionalComponent <= new decimal(2)) fractionalComponent = fractionalComponent += new decimal(25, 0, 0, false, 2);
				else if (rightMostValueOfFractionalComponent <= new decimal(5)) fractionalComponent = fractionalComponent += new decimal(5, 0, 0, false, 1);
				else if (rightMostValueOfFractionalComponent <= new decimal(7)) fractionalComponent = fractionalComponent += new decimal(75, 0, 0, false, 2);
				return fractionalComponent;
			}

			decimal CalculateFullFractionalComponent(int denominatorLength, decimal baseValueRemainder)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[CalculateFullFractionalComponent] called");
				// The condition compares denominatorLength minus itself with 1, so the exponent is
				// 1 and tempDivisor is 10 for any length; the numerator is then every tail digit
				// but the last, as 157 gives 15 with a last digit of 7.
				decimal tempDivisor = new decimal(Math.Pow(10, denominatorLength - denominatorLength > 1 ? 2 : 1));
				decimal leftSideOfValueBeforeDecimalPoint = (baseValueRemainder - baseValueRemainder % tempDivisor) / tempDivisor;
				decimal rightMostValueOfFractionalComponent = baseValueRemainder % new decimal(10);
				// The tail's sign picks the mapping; a zero tail takes the positive branch and
				// stays 0.
				return baseValueRemainder >= new decimal(0) ? AddFractionalHalveForPositiveNumber(leftSideOfValueBeforeDecimalPoint, rightMostValueOfFractionalComponent) : AddFractionalHalveForNegativeNumber(leftSideOfValueBeforeDecimalPoint, rightMostValueOfFractionalComponent);
			}

			#endregion

			#region Member Data

			decimal itsValue;

			#endregion
		}

		#endregion

		#region Member Data

		static ILog theLog = new LoggerManager().GetLogger(typeof(PriceWithFractionalHalvesAbility));
		IDecimal itsValue;
		static NotANumberDecimal theNotANumberDecimal = new NotANumberDecimal();
		static NormalDecimal theZeroDecimal = new NormalDecimal(new decimal(0));

		#endregion		
	}
}
