/*
 * Uppercases the input before the base non-empty check. A null input is passed through unchanged
 * so that the base constructor rejects it.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class NonEmptyUppercaseString : NonEmptyString
    {
        public NonEmptyUppercaseString(string value)
            : base(ReferenceEquals(value, null) ? null : value.ToUpper())
        {
        }
    }
}
