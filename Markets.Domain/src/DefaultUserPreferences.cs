/*
 * Fallback IUserPreferences for a product with no stored settings: it keeps only the product code
 * and answers every other setting with a fixed neutral value, 1 for units, increments, rounding
 * and minimum fluctuation, 0 for each decimal shift and 1 for each decimal-places count.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
  public class DefaultUserPreferences : IUserPreferences
  {
    private string itsProductCode;

    public DefaultUserPreferences(string productCode)
    {
      // A code made only of spaces passes this check.
      if (string.IsNullOrEmpty(productCode)) throw new ArgumentException("productCode cannot be null or empty");
      itsProductCode = productCode;
    }

    public TrimmedAndUppercasedString ProductCode
    {
      // A new wrapper is built on every read, so callers comparing product codes must use Equals
      // rather than reference identity.
      get { return new TrimmedAndUppercasedString(itsProductCode); }
    }

    public int UnitsPerContract
    {
      get { return 1; }
    }

    public double OptionIncrement
    {
      get { return 1; }
    }

    public double OptionRoundToNearest
    {
      get { return 1; }
    }

    public double FuturesIncrement
    {
      get { return 1; }
    }

    public double FuturesRoundToNearest
    {
      get { return 1; }
    }

    public double MinimumPriceFluctuation
    {
      get { return 1; }
    }

    public int OptionPriceDecimalShift
    {
      get { return 0; }
    }

    public int OptionPriceDecimalPlaces
    {
      get { return 1; }
    }

    public int FuturesPriceDecimalShift
    {
      get { return 0; }
    }

    public int FuturesPriceDecimalPlaces
    {
      get { return 1; }
    }

    public int StrikePriceDecimalShift
    {
      get { return 0; }
    }

    public int StrikePriceDecimalPlaces
    {
      get { return 1; }
    }
  }
}
