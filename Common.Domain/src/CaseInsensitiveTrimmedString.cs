/*
 * Wraps a trimmed string that compares case-insensitively. Equality against any IString compares
 * both values upper-cased, and the hash code comes from the upper-cased value so that equal
 * instances hash alike.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
	[Serializable]
	public class CaseInsensitiveTrimmedString : TrimmedString, IEquatable<IString>
	{
		public CaseInsensitiveTrimmedString(string value) : base(value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationString] called");
			// Null or empty input is rejected only after the base constructor has already run with
			// it.
			if (string.IsNullOrEmpty(value))
				throw new ArgumentException("value cannot be null or empty");
		}
		
		public override bool Equals(IString other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			// A null other, or a null other.Value, gives false; otherwise "abc" and "ABC" are
			// equal because both upper-case to "ABC".
			return !object.ReferenceEquals(other, null) &&
				!object.ReferenceEquals(other.Value, null) &&
				object.Equals(Value.ToUpper(), other.Value.ToUpper());
		}
		
		public override bool Equals(object other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			return Equals(other as IString);
		}
		
		public override int GetHashCode()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetHashCode] called");
			// Upper-cased to stay consistent with Equals.
			return Value.ToUpper().GetHashCode();
		}
		
		private static ILog theLog = new LoggerManager().GetLogger(typeof(CaseInsensitiveTrimmedString));
	}
}
