/*
 * Parses text with Int32.Parse, which throws on null, non-numeric or out-of-range input.
 */
namespace Common.Framework
{
    using System;
    public class IntegerFromStringConversionStrategy : IConversionStrategy<string, int>
    {
        public virtual int Convert(string value)
        {
            return Int32.Parse(value);
        }
    }
}
