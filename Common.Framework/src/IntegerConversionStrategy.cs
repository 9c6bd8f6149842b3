/*
 * Converts a value of any type to int with Convert.ToInt32; a null value becomes 0.
 */
namespace Common.Framework
{
    using System;
    public class IntegerConversionStrategy<T> : IConversionStrategy<T, int>
    {
        public int Convert(T value)
        {
            return System.Convert.ToInt32(value);
        }
    }
}
