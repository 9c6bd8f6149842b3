using System;

namespace Common.Domain
{
    public class DecimalPlaceCounter
    {
        public virtual int GetDecimalPlaceCount(decimal number)
        {
            // Relies on the current culture using '.' as the decimal separator; with ',' the count
            // is always 0. Trailing zeros count, so 1.50m gives 2.
            string valueAsString = number.ToString();
            int decimalPointLocation = valueAsString.IndexOf('.');

            if (decimalPointLocation < 0) return 0;

            return valueAsString.Length - decimalPointLocation - 1;
        }
    }
}
