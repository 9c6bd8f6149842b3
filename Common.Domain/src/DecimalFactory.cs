using System;
using System.Globalization;
using Common.Framework;

namespace Common.Domain
{
    /// <summary>
    /// Creates Decimals for Decimal Factory pattern.  Allows you to differentiate between <see cref="NormalDecimal">normal decimals</see>
    /// and <see cref="NotANumberDecimal">'not a number'</see> decimals.  Also, it allows you to directly
    /// create or copy decimals for simple inter-operability.
    /// </summary>
    [Serializable]
    public class DecimalFactory : IDecimalFactory
    {
        #region Instance

        private static DecimalFactory theInstance;

        public static IDecimalFactory Instance
        {
            get
            {
                // Builds the shared factory on first access and reuses it afterwards.
                return LazyFactory.Get(ref theInstance);
            }
        }
        #endregion

        /// <summary>
        /// Creates an <see cref="IDecimal">ICustomDecimal</see> from the value passed in.
        /// </summary>
        /// <param name="value">is the decimal value.  The maximum and minimum decimal values are treated as 'not a number'</param>
        /// <returns>An <see cref="IDecimal">ICustomDecimal</see> for the value, or <see cref="NotANumberDecimal.Instance" /></returns>
        public virtual IDecimal Create(decimal value)
        {
            // decimal.MaxValue and decimal.MinValue are sentinels meaning 'not a number', so they
            // can never be stored as normal values.
            if (Equals(value, decimal.MaxValue) || Equals(value, decimal.MinValue))
            {
                return NotANumberDecimal.Instance;
            }

            return new NormalDecimal(value);
        }


        public virtual IDecimal Create(decimal value, IDecimal defaultWhenNonNormal)
        {
            IDecimal newDecimal = Create(value);

            // Every defaultWhenNonNormal overload swaps in the default only when the result is the
            // NaN instance, and the default may itself be NaN.
            return Equals(NotANumberDecimal.Instance, newDecimal) ? defaultWhenNonNormal : newDecimal;
        }

        public virtual IDecimal Create(decimal? value)
        {
            if (value.HasValue)
            {
                return Create(value.Value);
            }

            // A null nullable is treated as not a number rather than zero.
            return NotANumberDecimal.Instance;
        }

        public virtual IDecimal Create(decimal? value, IDecimal defaultWhenNonNormal)
        {
            IDecimal newDecimal = Create(value);

            return Equals(NotANumberDecimal.Instance, newDecimal) ? defaultWhenNonNormal : newDecimal;
        }

        public virtual IDecimal Create(double? value)
        {
            if (value.HasValue)
            {
                return Create(value.Value);
            }

            return NotANumberDecimal.Instance;
        }

        public virtual IDecimal Create(double? value, IDecimal defaultWhenNonNormal)
        {
            IDecimal newDecimal = Create(value);

            return Equals(NotANumberDecimal.Instance, newDecimal) ? defaultWhenNonNormal : newDecimal;
        }

        /// <see cref="IDecimalFactory">documentation</see>
        /// <returns>
        /// An <see cref="IDecimal">ICustomDecimal</see> when the value is a valid decimal value.  Otherwise,
        /// it will return <see cref="NotANumberDecimal.Instance" />.
        /// </returns>
        public virtual IDecimal Create(string value,
                                       CultureInfo cultureInfo)
        {
            // The exact text "NaN" is case sensitive and yields a new NaN instance rather than the
            // shared one. The defaulting overloads compare against the shared instance with
            // Equals, so this input is substituted only if NotANumberDecimal equality is by value.
            if (value == "NaN")
                return new NotANumberDecimal();

            decimal result;
            // Unparseable text, or text that parses to a sentinel bound, yields NaN.
            if (StringToNumericConverter.Instance.TryConvert(value, cultureInfo, out result))
            {
                return Create(result);
            }

            return NotANumberDecimal.Instance;

        }


        public virtual IDecimal Create(string value,
                                       CultureInfo cultureInfo,
                                       IDecimal defaultWhenNonNormal)
        {
            IDecimal newDecimal = Create(value,
                                         cultureInfo);

            return Equals(NotANumberDecimal.Instance, newDecimal) ? defaultWhenNonNormal : newDecimal;
        }

        public virtual IDecimal Create(string value,
                                       CultureInfo cultureInfo,
                                       decimal defaultWhenNonNormal)
        {
            return Create(value,
                          cultureInfo,
                          Create(defaultWhenNonNormal));
        }

        /// <see cref="IDecimalFactory">documentation</see>
        /// <returns>
        /// An <see cref="IDecimal">ICustomDecimal</see> if
        /// the value is within decimal bounds.  Otherwise it will return <see cref="NotANumberDecimal.Instance" />.
        /// </returns>
        public virtual IDecimal Create(double value)
        {
            // Doubles outside the decimal range, and possibly NaN or infinity, are filtered out
            // here. Convert.ToDecimal can still throw at the edges, and the catch turns that into
            // NaN.
            if (NumberComparer.CanCastDoubleToDecimal(value))
            {
                try
                {
                    return Create(Convert.ToDecimal(value));
                }

                catch (System.Exception)
                {
                    return NotANumberDecimal.Instance;
                }
            }
            return NotANumberDecimal.Instance;
        }


        public virtual IDecimal Create(double value, IDecimal defaultWhenNonNormal)
        {
            IDecimal newDecimal = Create(value);

            return Equals(NotANumberDecimal.Instance, newDecimal) ? defaultWhenNonNormal : newDecimal;
        }

        /// <see cref="IDecimalFactory">documentation</see>
        /// <returns>
        /// An <see cref="IDecimal">ICustomDecimal</see> for the value passed in.
        /// </returns>
        public virtual IDecimal Create(int value)
        {
            // The widening from int is exact, so the result is always normal.
            return Create((decimal) value);
        }

        public virtual IDecimal Create(decimal value, decimal defaultWhenNonNormal)
        {
            return Create(value, Create(defaultWhenNonNormal));
        }

        public virtual IDecimal Create(decimal? value, decimal defaultWhenNonNormal)
        {
            return Create(value, Create(defaultWhenNonNormal));
        }

        public virtual IDecimal Create(double? value, decimal defaultWhenNonNormal)
        {
            return Create(value, Create(defaultWhenNonNormal));
        }

        public virtual IDecimal Create(double value, decimal defaultWhenNonNormal)
        {
            return Create(value, Create(defaultWhenNonNormal));
        }
    }
}
