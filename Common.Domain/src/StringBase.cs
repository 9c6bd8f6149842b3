using System;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Base of the IString family: equality, hashing, ordering and text all come from Value.
    /// </summary>
    [Serializable]
    public abstract class StringBase : IString, IEquatable<IString>
    {
        #region Properties

        /// <summary>
        /// The text this string stands for.
        /// </summary>
        public abstract string Value { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new string holding this value followed by the other value.
        /// </summary>
        public virtual IString Plus(IString aString)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Plus(IString)] called");
            return Plus(ReferenceEquals(aString, null) ? null : aString.Value);
        }

        /// <summary>
        /// Returns a new string holding this value followed by the other value.
        /// </summary>
        public virtual IString Plus(string aString)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Plus(string)] called");
            return new NormalString(Value + aString);
        }

        /// <summary>
        /// Orders by Value; a null string sorts first.
        /// </summary>
        public virtual int CompareTo(IString other)
        {
            if (ReferenceEquals(other, null)) return 1;
            return string.CompareOrdinal(Value, other.Value);
        }

        public virtual int CompareTo(object obj)
        {
            return CompareTo(obj as IString);
        }

        /// <summary>
        /// Two strings are equal when their values are equal, whatever their types.
        /// </summary>
        public virtual bool Equals(IString other)
        {
            return !ReferenceEquals(other, null) && string.Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IString);
        }

        public override int GetHashCode()
        {
            return ReferenceEquals(Value, null) ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Gives the value of the string.
        /// </summary>
        public static explicit operator string(StringBase value)
        {
            return ReferenceEquals(value, null) ? null : value.Value;
        }

        #endregion

        #region Static Fields

        private static ILog theLog = new LoggerManager().GetLogger(typeof(StringBase));

        #endregion
    }
}
