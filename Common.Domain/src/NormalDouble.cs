/*
 * Wraps a double as an IDouble whose equality and hash follow the stored value. Any IDouble with
 * the same Value is equal, except NotANumberDouble, which Equals rejects even though its Value is
 * double.NaN.
 */
using System;
using System.Globalization;

namespace Common.Domain
{
    /// <summary>
    /// An IDouble holding a number; equal to another IDouble with the same value.
    /// </summary>
    [Serializable]
    public class NormalDouble : IDouble
    {
        #region Constructors
        public NormalDouble(double value)
        {
            itsValue = value;
        }
        #endregion

        #region IDouble Members
        public virtual double Value
        {
            get { return itsValue; }
        }

        public virtual string ToStringInvariantCulture()
        {
            // Invariant culture keeps the decimal separator a dot whatever the thread culture,
            // unlike ToString below.
            return itsValue.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region Equals & GetHashCode & ToString
        public override bool Equals(object obj)
        {
            IDouble other = obj as IDouble;
            // Null and NotANumberDouble are rejected first; the rest uses double.Equals, so a
            // NormalDouble built from double.NaN still equals another one holding NaN.
            return !ReferenceEquals(other, null) && !(other is NotANumberDouble) && itsValue.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            return itsValue.GetHashCode();
        }

        public override string ToString()
        {
            return itsValue.ToString();
        }
        #endregion

        #region Fields
        private double itsValue;
        #endregion
    }
}
