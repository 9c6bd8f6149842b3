/*
 * Creates IDouble values from decimal, nullable decimal, double, nullable double, int or
 * culture-specific string input.
 */
using System.Globalization;


namespace Common.Domain
{
    public interface IDoubleFactory
    {
        IDouble Create(decimal value);
        IDouble Create(decimal? value);
        IDouble Create(double? value);
        IDouble Create(string value, CultureInfo cultureInfo);
        /// <summary>
        /// Overloads with defaultValueOnError take the fallback either as an IDouble or as a plain
        /// double.
        /// </summary>
        IDouble Create(string value, CultureInfo cultureInfo, IDouble defaultValueOnError);
        IDouble Create(string value, CultureInfo cultureInfo, double defaultValueOnError);
        IDouble Create(double value);
        IDouble Create(int value);
        /// <summary>
        /// Overloads with defaultWhenNonNormal pair each decimal, double and nullable input with a
        /// fallback, given either as an IDouble or as a plain double.
        /// </summary>
        IDouble Create(decimal value, IDouble defaultWhenNonNormal);
        IDouble Create(decimal? value, IDouble defaultWhenNonNormal);
        IDouble Create(double? value, IDouble defaultWhenNonNormal);
        IDouble Create(double value, IDouble defaultWhenNonNormal);
        IDouble Create(decimal value, double defaultWhenNonNormal);
        IDouble Create(decimal? value, double defaultWhenNonNormal);
        IDouble Create(double? value, double defaultWhenNonNormal);
        IDouble Create(double value, double defaultWhenNonNormal);
    }
}
