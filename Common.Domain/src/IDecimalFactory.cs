/*
 * Creates IDecimal values from decimal, nullable decimal, double, nullable double, int or
 * culture-specific string input.
 */
using System.Globalization;


namespace Common.Domain
{
    public interface IDecimalFactory
    {
        IDecimal Create(decimal value);
        IDecimal Create(decimal? value);
        IDecimal Create(double? value);
        IDecimal Create(string value, CultureInfo cultureInfo);
        /// <summary>
        /// Overloads with defaultValueOnError take the fallback either as an IDecimal or as a plain
        /// decimal.
        /// </summary>
        IDecimal Create(string value, CultureInfo cultureInfo, IDecimal defaultValueOnError);
        IDecimal Create(string value, CultureInfo cultureInfo, decimal defaultValueOnError);
        IDecimal Create(double value);
        IDecimal Create(int value);
        /// <summary>
        /// Overloads with defaultWhenNonNormal pair each decimal, double and nullable input with a
        /// fallback, given either as an IDecimal or as a plain decimal.
        /// </summary>
        IDecimal Create(decimal value, IDecimal defaultWhenNonNormal);
        IDecimal Create(decimal? value, IDecimal defaultWhenNonNormal);
        IDecimal Create(double? value, IDecimal defaultWhenNonNormal);
        IDecimal Create(double value, IDecimal defaultWhenNonNormal);
        IDecimal Create(decimal value, decimal defaultWhenNonNormal);
        IDecimal Create(decimal? value, decimal defaultWhenNonNormal);
        IDecimal Create(double? value, decimal defaultWhenNonNormal);
        IDecimal Create(double value, decimal defaultWhenNonNormal);
    }
}
