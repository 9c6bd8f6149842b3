namespace Common.Domain
{
    #region Imports

    using System;
    using Common.Exception;
    using Common.Framework;

    #endregion Imports

    /// <summary>
    /// Factory to manufacture IRawDecimals.
    /// </summary>
    [Serializable]
    public class RawDecimalFactory
    {
        #region Static Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>Single instance.</value>
        public static RawDecimalFactory Instance
        {
            // The single instance is only built on first use, through LazyFactory.
            get { return LazyFactory.Get(ref theInstance); }
        }

        #endregion Static Properties

        #region Methods

        /// <summary>
        /// Creates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public virtual IRawDecimal Create(IDecimal value)
        {
            // The not-a-number IDecimal maps to the raw not-a-number form; any other value is
            // copied through as a normal raw decimal.
            if (value.Equals(NotANumberDecimal.Instance))
            {
                return new RawNotANumberDecimal();
            }
            return new RawNormalDecimal(value.Value);
        }

        /// <summary>
        /// Creates the specifed number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A not-a-number value when value is Decimal.MinValue or Decimal.MaxValue.</returns>
        public virtual IRawDecimal Create(decimal value)
        {
            // Decimal.MinValue and Decimal.MaxValue act as markers for "no number" and never
            // become normal values.
            if (value == Decimal.MinValue ||
                value == Decimal.MaxValue)
            {
                return new RawNotANumberDecimal();
            }
            return new RawNormalDecimal(value);
        }

        /// <summary>
        /// Creates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public virtual IRawDecimal Create(double value)
        {
            // Doubles that cannot be cast to decimal give not-a-number instead of an overflow.
            if (!NumberComparer.CanCastDoubleToDecimal(value))
                return new RawNotANumberDecimal();
            else
            {
                // Any exception the cast still throws is also mapped to not-a-number, so this
                // overload never throws for a conversion failure.
                try
                {
                    return new RawNormalDecimal((decimal)value);
                }
                catch
                {
                    return new RawNotANumberDecimal();
                }
            }
        }

        /// <summary>
        /// Creates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public virtual IRawDecimal Create(Int32 value)
        {
            // Int32 values go through DecimalFactory, and the result's Value is always wrapped as
            // a normal raw decimal.
            return new RawNormalDecimal(DecimalFactory.Instance.Create(value).Value);
        }

        #endregion Methods

        private static RawDecimalFactory theInstance;

    }
}
