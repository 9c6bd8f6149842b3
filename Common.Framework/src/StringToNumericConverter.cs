using System;
using System.Globalization;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Class that has utility methods for converting strings to numbers. 
	/// </summary>
	[Serializable]
	public class StringToNumericConverter
	{
		public static StringToNumericConverter Instance
		{
			get { return theInstance; }
		}

		/// <summary>
		/// Converts the string input parameter into a decimal using the given CultureInfo to determine the number style. 
		/// </summary>
		/// <param name="stringValue">String value to convert</param>
		/// <param name="cultureInfo">the CultureInfo that the string value is in</param>      
		public virtual decimal ToDecimal(string stringValue, CultureInfo cultureInfo)
		{
			// Float allows surrounding whitespace, a leading sign, a decimal point and an
			// exponent, but no group separators. Under en-US, "1.5e3" gives 1500 while "1,000"
			// throws FormatException, and a null string throws ArgumentNullException.
			try
			{
				return Decimal.Parse(stringValue, theNumberStyles, cultureInfo);
			}
			catch (Exception)
			{
				theLog.InfoFormat("[ToDecimal] experienced an error converting a string of {0} and culture of {1} to a decimal. Exception will be thrown to caller.", stringValue, cultureInfo);
				// A bare throw rethrows the caught exception with its original stack trace, so
				// callers see the parse error type itself.
				throw;
			}
		}

		/// <summary>
		/// Converts the string input parameter into a double using the given CultureInfo to determine the number style. 
		/// </summary>
		/// <param name="stringValue">String value to convert</param>
		/// <param name="cultureInfo">the CultureInfo that the string value is in</param>      
		public virtual double ToDouble(string stringValue, CultureInfo cultureInfo)
		{
			//decided not to call TryConvert because of a potential that 
			//calling TryConvert and throwing an exception will take too long performancewise
			try
			{
				// Under .NET Framework, a value outside the double range, such as 1e400, throws
				// OverflowException here.
				return Double.Parse(stringValue, theNumberStyles, cultureInfo);
			}
			catch (Exception)
			{
				theLog.InfoFormat("[ToDouble] experienced an error converting a string of {0} and culture of {1} to a double. Exception will be thrown to caller.", stringValue, cultureInfo);
				throw;
			}
		}

		/// <summary>
		/// Attempts to convert the string input parameter into a double using the given CultureInfo to determine the number style. 
		/// </summary>
		/// <remarks>Allows leading and trailing whitespace.</remarks>
		/// <param name="stringValue">String representing the value to convert. Fails if null</param>
		/// <param name="cultureInfo">the CultureInfo</param>
		/// <param name="doubleValue">double value of the stringValue in the culture of cultureInfo</param>
		/// <returns>true if the conversion succeeds. False otherwise</returns>
		public virtual bool TryConvert(string stringValue, CultureInfo cultureInfo, out double doubleValue)
		{
			try
			{
				// TryParse itself returns false and sets the output to 0 for null or unparsable
				// text. NaN is the output only when an exception is caught, so callers should
				// check the return value, not the output.
				return Double.TryParse(stringValue, theNumberStyles, cultureInfo, out doubleValue);
			}
			catch (Exception ex)
			{
				theLog.Error(string.Format("An error occurred while trying to convert a string of {0} with a culture of {1} to a double. Details follow: ", stringValue, cultureInfo), ex);
				doubleValue = double.NaN;
			}
			return false;
		}

		/// <summary>
		/// Attempts to convert the string input parameter into a Decimal using the given CultureInfo to determine the number style. 
		/// </summary>
		/// <remarks>Allows leading and trailing whitespace.</remarks>
		/// <param name="stringValue">String representing the value to convert. Fails if null</param>
		/// <param name="cultureInfo">the CultureInfo</param>
		/// <param name="decimalValue">decimal value of the stringValue in the culture of cultureInfo</param>
		/// <returns>true if the conversion succeeds. False otherwise</returns>
		public virtual bool TryConvert(string stringValue, CultureInfo cultureInfo, out decimal decimalValue)
		{
			try
			{
				// As with the double overload, a plain parse failure leaves 0 in the output, and
				// MinusOne appears only when an exception is caught.
				return Decimal.TryParse(stringValue, theNumberStyles, cultureInfo, out decimalValue);
			}
			catch (Exception ex)
			{
				theLog.Error(string.Format("An error occurred while trying to convert a string of {0} with a culture of {1} to a decimal. Details follow: ", stringValue, cultureInfo), ex);
				decimalValue = Decimal.MinusOne;
			}
			return false;
		}

		private static readonly StringToNumericConverter theInstance = new StringToNumericConverter();
		/// <summary>
		/// Shared by all four methods, so every conversion accepts the same input shapes.
		/// </summary>
		private const NumberStyles theNumberStyles = NumberStyles.Float;

		private static readonly Common.Logging.ILog theLog =
			new Common.Logging.LoggerManager().GetLogger(typeof (StringToNumericConverter));
	} //end class StringToNumericConverter
} //end namespace Common.Framework
