#region Using Directives

using System;
using Common.Logging;

#endregion

namespace Common.Domain
{
    /// <summary>
	/// Definition for an nonempty string.  What this does is have a type guaranteeing that this
	/// string is not empty.
	/// </summary>
    [Serializable]
	public class NonEmptyString : NormalString
	{
		/// <summary>
		/// Constructor implements creation of non-empty-based values
		/// </summary>
		/// <param name="value">Is a source value which is directly assigned to itsSourceValue.  It can't be null or empty.</param>
		public NonEmptyString(string value)
            : base(value)
		{
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[NonEmptyString] called");
            // The base constructor runs first, so it already holds the value when this check
            // throws for null or empty input. Whitespace-only text passes this check.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("value cannot be null or empty");
		}

        private static ILog theLog = new LoggerManager().GetLogger(typeof(NonEmptyString));
	}
}
