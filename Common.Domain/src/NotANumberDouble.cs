using System;

namespace Common.Domain
{
    /// <summary>
    /// The not-a-number IDouble: its value is double.NaN, which DoubleFactory maps back to it, and
    /// it equals every NotANumberDouble, fresh instances included.
    /// </summary>
    [Serializable]
    public class NotANumberDouble : IDouble
    {
        #region NotANumber singleton
        private static NotANumberDouble theInstance = new NotANumberDouble();

        public static NotANumberDouble Instance
        {
            get { return theInstance; }
        }
        #endregion

        #region IDouble Members
        public virtual double Value
        {
            get { return double.NaN; }
        }

        public virtual string ToStringInvariantCulture()
        {
            return ToString();
        }
        #endregion

        #region Equals & GetHashCode & ToString
        public override bool Equals(object obj)
        {
            return obj is NotANumberDouble;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return "NaN";
        }
        #endregion
    }
}
