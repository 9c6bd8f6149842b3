using System;
using System.Globalization;

namespace Common.Domain
{
    public class DecimalPlaceCounter
    {
        public virtual int GetDecimalPlaceCount(decimal number)
        {
            // Formats with the invariant culture so '.' is always the decimal separator.
            // Trailing zeros count, so 1.50m gives 2.
            string valueAsString = number.ToString(CultureInfo.InvariantCulture);
            int decimalPointLocation = valueAsString.IndexOf('.');

            if (decimalPointLocation < 0) return 0;

            return valueAsString.Length - decimalPointLocation - 1;
        }
    }
}
