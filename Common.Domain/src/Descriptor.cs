/*
 * Pairs a value with a name and a description. Equality and hash code look only at the value,
 * through EqualityComparer<T>.Default, so two descriptors with the same value but different names
 * are equal.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain
{
    /// <summary>
    /// A value with a name and a description; two descriptors are equal when their values are.
    /// </summary>
    [Serializable]
    public class Descriptor<T> : IDescriptor<T>
    {
        public Descriptor(T value, IString name, IString description)
        {
            itsValue = value;
            itsName = name;
            itsDescription = description;
        }

        public virtual T Value
        {
            get { return itsValue; }
        }

        public virtual IString Name
        {
            get { return itsName; }
        }

        public virtual IString Description
        {
            get { return itsDescription; }
        }

        public virtual bool Equals(IDescriptor<T> other)
        {
            // Accepts any IDescriptor<T> implementation, not only Descriptor<T>.
            return !ReferenceEquals(other, null) && EqualityComparer<T>.Default.Equals(itsValue, other.Value);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IDescriptor<T>);
        }

        public override int GetHashCode()
        {
            // A null value hashes to 0. For a value type T, the ReferenceEquals test boxes the
            // value and is never true.
            return ReferenceEquals(itsValue, null) ? 0 : itsValue.GetHashCode();
        }

        private T itsValue;
        private IString itsName;
        private IString itsDescription;
    }
}
