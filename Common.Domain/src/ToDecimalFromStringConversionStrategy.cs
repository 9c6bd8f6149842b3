/*
 * Parses strings to decimal with decimal.Parse under the current culture; null or unparsable text
 * throws.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
    [Serializable]
    public class ToDecimalFromStringConversionStrategy : IConversionStrategy< string, decimal >
    {
        public virtual decimal Convert ( string value ) { return decimal.Parse ( value ); }
    }
}
