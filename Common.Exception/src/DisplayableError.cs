/*
 * Holds a fixed array of error strings for display and joins them into one text block on request;
 * every exception handler returns one of these.
 */
using System;
using System.Text;

namespace Common.Exception
{
    [Serializable]
    public class DisplayableError : IDisplayableError
    {
        #region Constructors

        public DisplayableError(params string[] errors)
        {
            itsErrors = errors;
        }

        #endregion

        #region Properties

        public virtual string Error
        {
            get
            {
                // Each entry is followed by a line break, so entries "A" and "B" give "A", line
                // break, "B", line break. An empty array gives an empty string.
                var sb = new StringBuilder();
                foreach (string s in Errors)
                    sb.AppendLine(s);
                return sb.ToString();
            }
        }

        public virtual string[] Errors
        {
            get { return itsErrors; }
        }


        #endregion

        #region Data elements

        private string[] itsErrors;

        #endregion
    }
}
