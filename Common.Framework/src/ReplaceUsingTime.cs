/*
 * Treats a token as a DateTime format string and replaces it with Time formatted that way; its
 * strategy code is date.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	public class ReplaceUsingTime : IReplacementStrategy
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ReplaceUsingTime));

		private DateTime itsTime;

		public ReplaceUsingTime(DateTime time)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[ReplaceFromTime] called");

			itsTime = time;
		}
		public DateTime Time
		{
			get { return itsTime; }
			set { itsTime = value; }
		}
		#region IReplacementStrategy Members
		public virtual bool TryToReplace(string toReplace, out string replacementValue)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[TryToReplace] called");

			try
			{
				replacementValue = Time.ToString(toReplace);

				// A token that formats to itself counts as no match. For example, "HH" at 14:05
				// gives "14" and returns true. An invalid format throws and is caught below. Both
				// failures return false with an empty value.
				if (replacementValue != toReplace) return true;

				replacementValue = string.Empty;
				return false;
			}
			catch (Exception)
			{
				replacementValue = string.Empty;
				return false;
			}
		}
		public virtual string Code
		{
			get { return "date"; }
		}
		#endregion
	}
}
