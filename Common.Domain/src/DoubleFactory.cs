/*
 * Creates IDouble values from doubles, ints, decimals, their nullable forms and culture-formatted
 * strings. Non-null numbers are converted to double and passed to Create(double), which returns
 * NotANumberDouble.Instance for the flagged values and a NormalDouble otherwise; null input and
 * failed conversions also give a not-a-number result. Overloads with a default call the plain form
 * and return the default when the result equals NotANumberDouble.Instance, first turning a double
 * default into an IDouble with Create(double).
 */
using System;
using System.Globalization;

using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class DoubleFactory : IDoubleFactory
	{
		#region IDoubleFactory Members

		public static IDoubleFactory Instance
		{
			get
			{
				return theInstance;
			}	
		}

		public virtual IDouble Create(double value)
		{
			// Double.Equals, unlike ==, treats NaN as equal to NaN, so this test catches NaN; the
			// two extreme finite values are also mapped to not-a-number, while infinities are not
			// checked and become NormalDouble.
			if (value.Equals(Double.MaxValue) || value.Equals(Double.MinValue) || value.Equals(Double.NaN)) return NotANumberDouble.Instance;
			return new NormalDouble(value);
		}
 
		public virtual IDouble Create(int value)
		{
			try
			{
				return Create(Convert.ToDouble(value));
			}
			catch (System.Exception)
			{
				return NotANumberDouble.Instance;
			}
		}
 
		public virtual IDouble Create(double? value)
		{
			if (value.HasValue) return Create(value.Value);
			return NotANumberDouble.Instance;
		}

		public virtual IDouble Create(decimal? value)
		{
			if (value.HasValue) return Create(value.Value);
			return NotANumberDouble.Instance;
		}
 
		public virtual IDouble Create(decimal value)
		{
			try
			{
				return Create(Convert.ToDouble(value));
			}
			catch (System.Exception)
			{
				return NotANumberDouble.Instance;
			}
		}

		public virtual IDouble Create(string value, CultureInfo cultureInfo, IDouble defaultValueOnError)
		{
			IDouble results = Create(value, cultureInfo);
			if (Equals(NotANumberDouble.Instance, results)) return defaultValueOnError;
			return results;
		}

		public virtual IDouble Create(string value, CultureInfo cultureInfo, double defaultValueOnError)
		{
			IDouble results = Create(value, cultureInfo);
			if (Equals(NotANumberDouble.Instance, results)) return Create(defaultValueOnError);
			return results;
		}

		public virtual IDouble Create(string value, CultureInfo cultureInfo)
		{
			double result;
			// Parsing is done by StringToNumericConverter.Instance with the supplied culture; the
			// parsed number still goes through the checks in Create(double), so text that parses
			// to Double.MaxValue yields NotANumberDouble.Instance.
			if (StringToNumericConverter.Instance.TryConvert(value, cultureInfo, out result)) return Create(result);
			return new NotANumberDouble();
		}
 
		public virtual IDouble Create(decimal value, IDouble defaultWhenNonNormal)
		{
			IDouble result = Create(value);
			return Equals(NotANumberDouble.Instance, result) ? defaultWhenNonNormal : result;
		}
 
		public virtual IDouble Create(decimal? value, IDouble defaultWhenNonNormal)
		{
			IDouble result = Create(value);
			return Equals(NotANumberDouble.Instance, result) ? defaultWhenNonNormal : result;
		}

		public virtual IDouble Create(double? value, IDouble defaultWhenNonNormal)
		{
			IDouble result = Create(value);
			return Equals(NotANumberDouble.Instance, result) ? defaultWhenNonNormal : result;
		}

		public virtual IDouble Create(double value, IDouble defaultWhenNonNormal)
		{
			IDouble result = Create(value);
			return Equals(NotANumberDouble.Instance, result) ? defaultWhenNonNormal : result;
		}

		public virtual IDouble Create(decimal value, double defaultWhenNonNormal)
		{
			return Create(value, Create(defaultWhenNonNormal));
		}

		public virtual IDouble Create(decimal? value, double defaultWhenNonNormal)
		{
			return Create(value, Create(defaultWhenNonNormal));
		}

		/// <summary>
		/// The default is converted before the value is looked at: Create((double?)null, 5.0)
		/// builds NormalDouble(5), Create(null) returns NotANumberDouble.Instance, so
		/// NormalDouble(5) comes back; a default of Double.NaN itself becomes
		/// NotANumberDouble.Instance.
		/// </summary>
		public virtual IDouble Create(double? value, double defaultWhenNonNormal)
		{
			return Create(value, Create(defaultWhenNonNormal));
		}

		public virtual IDouble Create(double value, double defaultWhenNonNormal)
		{
			return Create(value, Create(defaultWhenNonNormal));
		}

		#endregion

		#region Member Data
 
		static DoubleFactory theInstance = new DoubleFactory();

		#endregion
	}
}
