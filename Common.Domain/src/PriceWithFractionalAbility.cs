/*
 * Turns a price written as whole digits, whose trailing digits are a numerator over a given
 * denominator, into its decimal value, so 11815 over 32 becomes 118 + 15/32. The constructor
 * validates the inputs, then Initialize returns not-a-number, zero, already fractional prices and
 * denominators of 0 or 1 directly and hands the rest to the nested class, which splits the digits
 * and divides. Failures are logged and rethrown.
 */
using System;
using System.Globalization;

using Common.Logging;

using Common.Domain;

namespace Common.Domain
{
	[Serializable]
	public class PriceWithFractionalAbility : IPrice
	{
		#region Construction

		public PriceWithFractionalAbility(IDecimal nonFractionalPrice, int denominator)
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
			// The F2 text, with .00 and the sign removed, shows whether a fraction is present; a
			// price such as 118.5 is returned as is, while 118.004 rounds to 118.00 and is
			// decoded.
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

				// The denominator's digit count sets how many trailing digits form the numerator:
				// 8 has one digit, so 1235 splits at 10 into 123 and 5, giving 123.625; 32 has
				// two, so 11815 splits at 100 into 118 and 15, giving 118.46875.
				int denominatorLength = denominator.ToString().Length;
				double valueToDivideIntoLengthAndRight = Math.Pow(10, denominatorLength);

				// Decimal % keeps the dividend's sign, so -11815 splits into -15 and -118 and
				// yields -118.46875.
				decimal valueToDivideInto = originalValue % new decimal(valueToDivideIntoLengthAndRight);
				decimal valueToDivideIntoLengthAndLeft = (originalValue - valueToDivideInto) / new decimal(valueToDivideIntoLengthAndRight);

				// A numerator equal to the denominator is allowed: 11832 over 32 gives 118 + 32/32
				// = 119, while 11857 throws.
				if (denominator < Math.Abs(valueToDivideInto)) throw new ArgumentException("The denominator passed to the constructor must be greater than the rightmost digits it is going to divide into. For example, if 32 is passed as the denominator with a nonFractionalPrice of 118157, 57 will be used as the fractional portion, which means the denominator must be greater than 57.");
				itsValue = valueToDivideIntoLengthAndLeft + (valueToDivideInto / denominator);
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

			#region Member Data

			decimal itsValue;

			#endregion
		}

		#endregion

		#region Member Data

		static ILog theLog = new LoggerManager().GetLogger(typeof(PriceWithFractionalAbility));
		IDecimal itsValue;
		static NotANumberDecimal theNotANumberDecimal = new NotANumberDecimal();
		static NormalDecimal theZeroDecimal = new NormalDecimal(new decimal(0));

		#endregion		
	}
}
