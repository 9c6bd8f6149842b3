/*
 * Immutable wrapper around one non-null error string, used to build business exceptions and
 * collections. It does not override Equals, so instances compare by reference.
 */
using System;

namespace Common.Exception
{
    [Serializable]
    public class BusinessError
    {
        #region Constructors

        public BusinessError(string error)
        {
            // Rejecting null here means ErrorString and ToString never return null.
            if (error == null)
                throw new ArgumentNullException("error");

            itsErrorString = error;
        }

        #endregion

        #region Properties

        public string ErrorString
        {
            get { return itsErrorString; }
        }

        #endregion

        #region Method Overrides

        public override string ToString()
        {
            return ErrorString;
        }

        #endregion

        #region Data members

        private readonly string itsErrorString;

        #endregion
    }
}
