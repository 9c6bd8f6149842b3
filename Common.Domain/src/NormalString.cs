/*
 * A string value object that keeps its text unchanged, except that null becomes an empty string;
 * because only the constructor sets the field, Value is never null.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class NormalString : StringBase
    {
        #region Fields
        private string itsValue;
        #endregion

        #region Constructors
        public NormalString(string value)
        {
            itsValue = ReferenceEquals(value, null) ? String.Empty: value;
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
