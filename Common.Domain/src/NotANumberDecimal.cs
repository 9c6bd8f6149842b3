using System;
using System.Globalization;

namespace Common.Domain
{
    /// <summary>
    /// The not-a-number IDecimal. Its value is decimal.MinValue, the sentinel DecimalFactory turns
    /// back into not-a-number; it sorts below every number and equals every NotANumberDecimal,
    /// subclasses and fresh instances included.
    /// </summary>
    [Serializable]
    public class NotANumberDecimal : IDecimal
    {
        #region NotANumber singleton
        private static NotANumberDecimal theInstance = new NotANumberDecimal();

        public static NotANumberDecimal Instance
        {
            get { return theInstance; }
        }
        #endregion

        #region IDecimal Members
        public virtual decimal Value
        {
            get { return decimal.MinValue; }
        }

        public virtual DecimalOperand Operand
        {
            get { return new DecimalOperand(this); }
        }

        public virtual int CompareTo(IDecimal other)
        {
            if (ReferenceEquals(other, null))
                return 1;
            return other is NotANumberDecimal ? 0 : -1; // NaN is the least value
        }

        public virtual int CompareTo(object obj)
        {
            return CompareTo(obj as IDecimal);
        }

        public virtual bool Equals(IDecimal other)
        {
            return other is NotANumberDecimal;
        }

        public override string ToString()
        {
            return "NaN";
        }

        public virtual string ToString(string formatString)
        {
            return ToString();
        }

        public virtual string ToString(CultureInfo cultureInfo)
        {
            return ToString();
        }
        #endregion

        #region Equals & GetHashCode
        public override bool Equals(object obj)
        {
            return Equals(obj as IDecimal);
        }

        public override int GetHashCode()
        {
            // Constant, since all NotANumberDecimal instances are equal to each other.
            return 0;
        }
        #endregion
    }
}
