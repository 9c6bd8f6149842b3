using System;

namespace Common.Domain
{
    /// <summary>
    /// Base of the typed identifiers: equality, hashing and text all come from Value, so equal ids
    /// meet as dictionary keys.
    /// </summary>
    [Serializable]
    public abstract class UIDBase : IUID, IEquatable<IUID>
    {
        #region Properties

        /// <summary>
        /// The value that identifies.
        /// </summary>
        public abstract object Value { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Two ids are equal when their values are equal.
        /// </summary>
        public virtual bool Equals(IUID other)
        {
            return !ReferenceEquals(other, null) && Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IUID);
        }

        public override int GetHashCode()
        {
            return ReferenceEquals(Value, null) ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        #endregion
    }
}
