/*
 * A date replacement strategy that resets Time to the current local time on each TryToReplace, so
 * each token is formatted against the moment of replacement.
 */
using System;

namespace Common.Framework
{
	public class ReplaceUsingCurrentTime : ReplaceUsingTime
	{
		public ReplaceUsingCurrentTime() : base(DateTime.Now)
		{
		}
		public override bool TryToReplace(string toReplace, out string replacementValue)
		{
			Time = DateTime.Now;
			return base.TryToReplace(toReplace, out replacementValue);
		}
		public override string Code
		{
			get
			{
				return "now";
			}
		}
	}
}
