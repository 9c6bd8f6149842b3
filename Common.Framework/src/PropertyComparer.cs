/*
 * Sorts objects by the value of one named property, in the ascending or descending order chosen at
 * construction. Compare reads both items' property values, and CompareAscending orders them by
 * IComparable, then by equality, then by their string forms. CompareDescending reverses that
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Common.Framework
{
    /// <typeparam name="T"></typeparam>
    public class PropertyComparer<T> : IComparer<T>
    {
        /// <summary>
        /// Only the descriptor's Name is used, since each value is looked up again by reflection.
        /// </summary>
        private PropertyDescriptor itsProperty;
        private ListSortDirection itsDirection;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            itsProperty = property;
            itsDirection = direction;
        }

        #region IComparer<T> Members

        public int Compare(T left, T right)
        {
            if (itsDirection == ListSortDirection.Ascending)
                return CompareAscending(
                    GetPropertyValue(left, itsProperty.Name),
                    GetPropertyValue(right, itsProperty.Name));
            else
                return CompareDescending(
                    GetPropertyValue(left, itsProperty.Name),
                    GetPropertyValue(right, itsProperty.Name));
        }

        #endregion

        #region Equality Members

        /// <summary>
        /// Compares the whole items by their own Equals, not by the sorted property.
        /// </summary>
        public bool Equals(T left, T right)
        {
            return left.Equals(right);
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }

        #endregion

        #region Private Members
        // 
        // Perform default ascending comparison based on 
        // whether the value implements IComparable. 
        // 
        private int CompareAscending(object left, object right)
        {
            // Comparable values such as numbers or strings use their own CompareTo, other values
            // that are equal give 0, and the rest are ordered by their ToString text.
            if (left == null)
                return right == null ? 0 : -1;
            if (right == null)
                return 1;
            if (left is IComparable)
                return ((IComparable)left).CompareTo(right);
            else if (left.Equals(right))
                return 0;
            else
                return left.ToString().CompareTo(right.ToString());
        }

        // 
        // Just negate the result of the ascending call. 
        // 
        private int CompareDescending(object left, object right)
        {
            // For values 3 and 5 the ascending result is negative, so negating it makes 5 sort
            // before 3.
            return CompareAscending(left, right) * -1;
        }

        // 
        // Get the specified property's value. 
        // 
        private object GetPropertyValue(T value, string property)
        {
            // The property is found by name on each item's runtime type at every call.
            return value.GetType().GetProperty(property).GetValue(value, null);
        }
        #endregion
    }
}
