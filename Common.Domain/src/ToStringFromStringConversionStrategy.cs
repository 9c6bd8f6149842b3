/*
 * Identity conversion for strings: Convert returns its argument unchanged, including null,
 * wherever an IConversionStrategy<string, string> is required.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
    [Serializable]
    public class ToStringFromStringConversionStrategy :
        IConversionStrategy<string, string>
    {
        #region IConversionStrategy<string,string> Members

        public virtual string Convert(string value)
        {
            return value;
        }

        #endregion
    }
}
