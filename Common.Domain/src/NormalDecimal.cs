using System;
using System.Globalization;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// An IDecimal holding a number. Equality and ordering go by value; a not-a-number decimal is
    /// never equal to it and sorts below it.
    /// </summary>
    [Serializable]
    public class NormalDecimal : IDecimal
    {
        #region Static Fields
        protected static ILog theLog = new LoggerManager().GetLogger(typeof(NormalDecimal));
        #endregion

        #region Constructors
        public NormalDecimal(decimal value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NormalDecimal(decimal value)] called");
            itsValue = value;
        }

        /// <summary>
        /// Doubles outside the decimal range make the conversion throw OverflowException.
        /// </summary>
        public NormalDecimal(double value)
            : this(Convert.ToDecimal(value))
        {
        }
        #endregion

        #region Properties
        public virtual decimal Value
        {
            get { return itsValue; }
        }

        /// <summary>
        /// Gives the arithmetic and comparison operators over this value.
        /// </summary>
        public virtual DecimalOperand Operand
        {
            get { return new DecimalOperand(this); }
        }
        #endregion

        #region Methods
        public virtual int CompareTo(IDecimal other)
        {
            // Null and not-a-number both sort below a number.
            if (ReferenceEquals(other, null) || other is NotANumberDecimal)
                return 1;
            return itsValue.CompareTo(other.Value);
        }

        public virtual int CompareTo(object obj)
        {
            return CompareTo(obj as IDecimal);
        }

        public virtual bool Equals(IDecimal other)
        {
            return !ReferenceEquals(other, null) && CompareTo(other) == 0;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IDecimal);
        }

        public override int GetHashCode()
        {
            return itsValue.GetHashCode();
        }

        public override string ToString()
        {
            return itsValue.ToString();
        }

        public virtual string ToString(string formatString)
        {
            return itsValue.ToString(formatString);
        }

        public virtual string ToString(CultureInfo cultureInfo)
        {
            return itsValue.ToString(cultureInfo);
        }
        #endregion

        #region Fields
        private decimal itsValue;
        #endregion
    }
}
