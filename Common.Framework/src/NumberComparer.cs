/*
 * Checks whether a number equals any value in a list, with one overload for each pair of Int32,
 * Single, Double and Decimal, and NotEqualsCheck as the negation of each. Mixed pairs either widen
 * both sides to Double, compare them as Decimal after a range check, or call the overload with the
 * arguments swapped. An empty list gives false from EqualsCheck and true from NotEqualsCheck.
 */
using System;

namespace Common.Framework
{
	/// <summary>
	/// Compares numbers with different types. For instance, it compares a <see cref="decimal"/> number with a <see cref="double"/>.
	/// This solution avoids big loss of precision.
	/// </summary>
	[Serializable]
	public class NumberComparer
	{
		/// <summary>
		/// NaN and infinities are rejected first, and the bounds are exclusive. The check guards
		/// Convert.ToDecimal, which throws OverflowException outside decimal range.
		/// </summary>
		public static Boolean CanCastDoubleToDecimal(Double value)
		{
			return IsValidDouble(value) && value > theDecimalMinValueAsDouble && value < theDecimalMaxValueAsDouble;
		}

		/// <summary>
		/// Every Int32 converts to Double exactly, so this is exact equality.
		/// </summary>
		public static Boolean EqualsCheck(Double left, params Int32[] right)
		{
			foreach (Int32 value in right)
				if (left.Equals(Convert.ToDouble(value)))
					return true;

			return false;
		}

		/// <summary>
		/// Example: EqualsCheck(0.1, 0.1f) is true, because both sides round to 0.1m as Decimal,
		/// even though 0.1f widened to Double is 0.100000001490116 and would not equal 0.1.
		/// </summary>
		public static Boolean EqualsCheck(Double left, params Single[] right)
		{
			// Both sides are widened to decimal; when either side is outside decimal range, the
			// two are compared as Doubles instead.
			foreach (Single value in right)
				if (CanCastDoubleToDecimal(left) && CanCastDoubleToDecimal(value) ? Convert.ToDecimal(left).Equals(Convert.ToDecimal(value)) : left.Equals(Convert.ToDouble(value)))
					return true;

			return false;
		}

        public static Boolean EqualsCheck(Double left, params Double[] right)
		{
			// Double.Equals treats NaN as equal to NaN, unlike ==, so a NaN left side matches a
			// NaN in the list.
			foreach (Double value in right)
				if (left.Equals(value))
					return true;

			return false;
		}

		/// <summary>
		/// Calls the Decimal-and-Double overload with the arguments swapped, so a NaN, infinite or
		/// out-of-range left side never matches.
		/// </summary>
		public static Boolean EqualsCheck(Double left, params Decimal[] right)
		{
			foreach (Decimal value in right)
				if (EqualsCheck(value, left))
					return true;

			return false;
		}

		public static Boolean EqualsCheck(Int32 left, params Int32[] right)
		{
			foreach (var value in right)
				if (left.Equals(value))
					return true;

			return false;
		}

		/// <summary>
		/// Swapped call to the Single-and-Int32 overload, which compares both values exactly as
		/// Doubles.
		/// </summary>
		public static Boolean EqualsCheck(Int32 left, params Single[] right)
		{
			foreach (var value in right)
				if (EqualsCheck(value, left))
					return true;

			return false;
		}

		/// <summary>
		/// Swapped call to the Double-and-Int32 overload, an exact comparison.
		/// </summary>
		public static Boolean EqualsCheck(Int32 left, params Double[] right)
		{
			foreach (Double value in right)
				if (EqualsCheck(value, left))
					return true;

			return false;
		}

		/// <summary>
		/// Swapped call to the Decimal-and-Int32 overload, which converts the Int32 to Decimal
		/// exactly.
		/// </summary>
		public static Boolean EqualsCheck(Int32 left, params Decimal[] right)
		{
			foreach (Decimal value in right)
				if (EqualsCheck(value, left))
					return true;

			return false;
		}

		/// <summary>
		/// Both sides widen exactly, so large integers that no Single can hold never match.
		/// Example: EqualsCheck(16777216f, 16777217) is false.
		/// </summary>
		public static Boolean EqualsCheck(Single left, params Int32[] right)
		{
			foreach (var value in right)
				if (Convert.ToDouble(left).Equals(Convert.ToDouble(value)))
					return true;

			return false;
		}

		public static Boolean EqualsCheck(Single left, params Single[] right)
		{
			// Single.Equals, like Double.Equals, counts NaN as equal to NaN.
			foreach (Single value in right)
				if (left.Equals(value))
					return true;

			return false;
		}

		/// <summary>
		/// Swapped call to the Double-and-Single overload, which uses the Decimal comparison when
		/// both values are in range.
		/// </summary>
		public static Boolean EqualsCheck(Single left, params Double[] right)
		{
			foreach (Double value in right)
				if (EqualsCheck(value, left))
					return true;

			return false;
		}

		/// <summary>
		/// Swapped call to the Decimal-and-Single overload.
		/// </summary>
		public static Boolean EqualsCheck(Single left, params Decimal[] right)
		{
			foreach (Decimal value in right)
				if (EqualsCheck(value, left))
					return true;

			return false;
		}

		public static Boolean EqualsCheck(Decimal left, params Int32[] right)
		{
			foreach (var value in right)
				if (left.Equals(Convert.ToDecimal(value)))
					return true;

			return false;
		}

		/// <summary>
		/// Convert.ToDecimal rounds a Single to 7 significant digits, so 0.1m matches 0.1f.
		/// </summary>
		public static Boolean EqualsCheck(Decimal left, params Single[] right)
		{
			foreach (var value in right)
				if (CanCastDoubleToDecimal(value) && left.Equals(Convert.ToDecimal(value)))
					return true;

			return false;
		}

		public static Boolean EqualsCheck(Decimal left, params Double[] right)
		{
			// Convert.ToDecimal rounds a double to about 15 significant digits, so a tiny binary
			// difference can still count as equal. NaN, infinities and out-of-range values never
			// match.
			foreach (var value in right)
				if (CanCastDoubleToDecimal(value) && left.Equals(Convert.ToDecimal(value)))
					return true;

			return false;
		}

		public static Boolean EqualsCheck(Decimal left, params Decimal[] right)
		{
			// Decimal.Equals ignores scale, so 1.0m equals 1.00m.
			foreach (Decimal value in right)
				if (left.Equals(value))
					return true;

			return false;
		}

		public static Boolean IsValidDouble(Double value)
		{
			return !Double.IsNaN(value) && ! Double.IsInfinity(value);
		}

        /// <summary>
        /// An empty array counts as valid, and a null array throws NullReferenceException in the
        /// loop.
        /// </summary>
        public static Boolean IsValidDouble(Double[] value)
        {
            foreach (var d in value)
                if (Double.IsNaN(d) || Double.IsInfinity(d)) return false;
            
            return true;
        }

		/// <summary>
		/// Each NotEqualsCheck is true only when no element of the list matches left under the
		/// EqualsCheck overload with the same types.
		/// </summary>
		public static Boolean NotEqualsCheck(Double left, params Int32[] right)
		{
			return ! EqualsCheck(left, right);
		}

		public static Boolean NotEqualsCheck(Double left, params Single[] right)
		{
			return ! EqualsCheck(left, right);
		}

        public static Boolean NotEqualsCheck(Double left, params Double[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Double left, params Decimal[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Int32 left, params Int32[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Int32 left, params Single[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Int32 left, params Double[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Int32 left, params Decimal[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Single left, params Int32[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Single left, params Single[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Single left, params Double[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Single left, params Decimal[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Decimal left, params Int32[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Decimal left, params Single[] right)
		{
			return ! EqualsCheck(left, right);
		}
        public static Boolean NotEqualsCheck(Decimal left, params Double[] right)
		{
			return ! EqualsCheck(left, right);
		}
		public static Boolean NotEqualsCheck(Decimal left, params Decimal[] right)
		{
			return ! EqualsCheck(left, right);
		}
		
        /// <summary>
        /// Exclusive limits that CanCastDoubleToDecimal applies before any Double or Single is
        /// converted to Decimal.
        /// </summary>
        static Double theDecimalMinValueAsDouble = -7.922816251426434e+028;
        static Double theDecimalMaxValueAsDouble = 7.922816251426434e+028;
	}
}
