/*
 * Decorates another IDecimal with a display format. Only the parameterless ToString applies the
 * format; value, comparison, equality, hash code and the other ToString overloads are passed
 * straight to the wrapped value.
 */
using System;
using System.Globalization;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet

	/// <summary>
	/// An IDecimal whose ToString() writes the wrapped value with a fixed format; everything else
	/// is the wrapped value's.
	/// </summary>
	[Serializable]
	public class DisplayDecimal : IDecimal
	{
		#region Logging
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DisplayDecimal));
		#endregion

		#region Public

		#region Constructors

		/// <summary>
		/// The value must not be null. The format is stored as given and used only by ToString().
		/// </summary>
		public DisplayDecimal(IDecimal value, string format)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisplayDecimal] called");
			if (ReferenceEquals(value, null))
				throw new ArgumentNullException("value");

			itsValue = value;
			itsFormat = format;
		}
		#endregion

		#region IDecimal Members

		public virtual decimal Value
		{
			get { return itsValue.Value; }
		}

		/// <summary>
		/// Wraps this decorator, not the inner value. Calculate tests for the NotANumberDecimal
		/// type, which this wrapper is not, so arithmetic reads Value from the wrapped decimal.
		/// </summary>
		public virtual DecimalOperand Operand
		{
			get { return new DecimalOperand(this); }
		}

		public virtual int CompareTo(IDecimal other)
		{
			return itsValue.CompareTo(other);
		}

		public virtual int CompareTo(object obj)
		{
			return itsValue.CompareTo(obj);
		}

		public virtual bool Equals(IDecimal other)
		{
			return itsValue.Equals(other);
		}

		public override bool Equals(object obj)
		{
			return itsValue.Equals(obj);
		}

		public override int GetHashCode()
		{
			return itsValue.GetHashCode();
		}

		/// <summary>
		/// For a wrapped NormalDecimal of 1234.5 with format "N2", this gives "1,234.50" under an
		/// en-US culture.
		/// </summary>
		public override string ToString()
		{
			return itsValue.ToString(itsFormat);
		}

		public virtual string ToString(string formatString)
		{
			return itsValue.ToString(formatString);
		}

		public virtual string ToString(CultureInfo cultureInfo)
		{
			return itsValue.ToString(cultureInfo);
		}
		#endregion
		#endregion

		#region Private Data
		private IDecimal itsValue;
		private string itsFormat;
		#endregion
	}

	#endregion
}
