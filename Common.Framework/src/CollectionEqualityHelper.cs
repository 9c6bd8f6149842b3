/*
 * Compares two non-generic lists element by element, in order, and derives a hash code from a
 * list's items. The rule for comparing elements can be passed in.
 */
using System;
using System.Collections;
using System.Text;

namespace Common.Framework
{
    public class CollectionEqualityHelper
    {
        public virtual bool Equals(IList first, IList second)
        {
            // Uses the static Object.Equals, which treats two nulls as equal and otherwise defers
            // to the first element's Equals.
            return Equals(first, second, Object.Equals);
        }

        public virtual bool Equals(IList first, IList second, Function<object, object, bool> elementComparisonFunction)
        {
            if (ReferenceEquals(first, null) && ReferenceEquals(second, null)) return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null)) return false;

            if (first.Count != second.Count) return false;

            for (var i = 0; i < first.Count; i++)
            {
                if (!elementComparisonFunction(first[i], second[i])) return false;
            }

            return true;
        }

        public virtual int RetrieveHashCode(IList list)
        {
            if (ReferenceEquals(list, null)) throw new ArgumentNullException("list");
            var stringBuilder = new StringBuilder();

            foreach (var item in list)
            {
                if (!ReferenceEquals(item, null))
                    stringBuilder.Append(item.GetHashCode().ToString());
            }

            // Null items add nothing to the text. So [1, null, 23], whose int hash codes are the
            // values themselves, builds "123" and returns that string's hash.
            return stringBuilder.ToString().GetHashCode();
        }
    }
}
