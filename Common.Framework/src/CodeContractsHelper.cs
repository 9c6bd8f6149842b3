/*
 * Adds two small helpers: Do runs an action on each item in enumeration order, and IIf selects one
 * of two values.
 */
using System;
using System.Collections.Generic;

namespace Common.Framework
{
    public static class EnumerableExtensions
    {
        public static void Do<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
            {
                action(item);
            }
        }
    }

    public static class VbEx
    {
        /// <summary>
        /// Both values are evaluated before the call, unlike with the ?: operator.
        /// </summary>
        public static T IIf<T>(bool expression, T returnIfTrue, T returnIfFalse)
        {
            return expression ? returnIfTrue : returnIfFalse;
        }
    }
}
