/*
 * Immutable holder for one non-null validation message. It does not override Equals, so the
 * collection's Contains and Remove match by instance while ContainsError matches by text.
 */
using System;
using Common.Exception;

namespace Common.Exception
{
    [Serializable]
    public class ValidationError
    {
        #region Constructors

        public ValidationError(string error)
        {
            if (error == null)
                throw new ArgumentNullException("error");

            this.itsErrorString = error;
        }

        #endregion

        #region Properties

        public string ErrorString
        {
            get { return itsErrorString; }
        }

        #endregion

        #region Data elements

        private readonly string itsErrorString;

        #endregion
    }
}
