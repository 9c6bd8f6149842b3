/*
 * A string value object that rejects null, empty or whitespace-only input and stores everything
 * else trimmed and upper-cased.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class NonEmptyTrimmedAndUppercasedString : StringBase
    {
        #region Fields
        private string itsValue;
        #endregion

        #region Constructors
        public NonEmptyTrimmedAndUppercasedString(string value)
        {
            if(String.IsNullOrWhiteSpace(value)) throw new ArgumentException("value cannot be null or empty");
            // ToUpper uses the current culture: " abc " becomes "ABC", but how some letters map
            // can depend on the culture.
            itsValue = value.Trim().ToUpper();
        }
        #endregion

        #region Properties
        #region Public
        public override string Value
        {
            get { return itsValue; }
        }
        #endregion
        #endregion
    }
}
