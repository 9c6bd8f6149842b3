/*
 * Wraps an IDecimal so the C# arithmetic and comparison operators work on it. Arithmetic operators
 * return a new IDecimal built by DecimalFactory from the underlying decimals. Comparisons use the
 * left value's CompareTo.
 */
using System;

namespace Common.Domain
{
    /// <summary>
    /// Arithmetic and comparison over IDecimals. A not-a-number side, or a division by zero, gives
    /// not-a-number; comparisons follow IDecimal.CompareTo, where not-a-number is the least value.
    /// </summary>
    public class DecimalOperand
    {
        #region Constructors
        /// <summary>
        /// Null is rejected here, so the operators can read Value without checking it. The operands
        /// themselves are not null-checked.
        /// </summary>
        public DecimalOperand(IDecimal value)
        {
            if (ReferenceEquals(value, null))
                throw new ArgumentNullException("value");
            itsValue = value;
        }
        #endregion

        #region Properties
        public virtual IDecimal Value
        {
            get { return itsValue; }
        }
        #endregion

        #region Operators
        public static IDecimal operator +(DecimalOperand left, DecimalOperand right)
        {
            return Calculate(left, right, (a, b) => a + b);
        }

        public static IDecimal operator -(DecimalOperand left, DecimalOperand right)
        {
            return Calculate(left, right, (a, b) => a - b);
        }

        public static IDecimal operator *(DecimalOperand left, DecimalOperand right)
        {
            return Calculate(left, right, (a, b) => a * b);
        }

        /// <summary>
        /// Zero is tested through Equals before Calculate runs. For example, 5 / 0 returns
        /// NotANumberDecimal.Instance instead of throwing.
        /// </summary>
        public static IDecimal operator /(DecimalOperand left, DecimalOperand right)
        {
            if (right.Value.Equals(new NormalDecimal(0m)))
                return NotANumberDecimal.Instance;
            return Calculate(left, right, (a, b) => a / b);
        }

        /// <summary>
        /// With a NormalDecimal on the left, a not-a-number right side compares lower, so 1 &gt;
        /// not-a-number is true.
        /// </summary>
        public static bool operator <(DecimalOperand left, DecimalOperand right)
        {
            return left.Value.CompareTo(right.Value) < 0;
        }

        public static bool operator >(DecimalOperand left, DecimalOperand right)
        {
            return left.Value.CompareTo(right.Value) > 0;
        }

        public static bool operator <=(DecimalOperand left, DecimalOperand right)
        {
            return left.Value.CompareTo(right.Value) <= 0;
        }

        public static bool operator >=(DecimalOperand left, DecimalOperand right)
        {
            return left.Value.CompareTo(right.Value) >= 0;
        }
        #endregion

        #region Private
        /// <summary>
        /// A not-a-number value on either side returns early, before any Value is read. Otherwise
        /// the operation runs on plain decimals, so an overflow throws OverflowException. For
        /// example, 2.5 * 4 gives 10.0, which is passed to DecimalFactory.
        /// </summary>
        private static IDecimal Calculate(DecimalOperand left, DecimalOperand right, Func<decimal, decimal, decimal> operation)
        {
            if (left.Value is NotANumberDecimal || right.Value is NotANumberDecimal)
                return NotANumberDecimal.Instance;
            return DecimalFactory.Instance.Create(operation(left.Value.Value, right.Value.Value));
        }

        private IDecimal itsValue;
        #endregion
    }
}
