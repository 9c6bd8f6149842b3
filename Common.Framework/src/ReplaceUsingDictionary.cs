/*
 * Replaces a token by looking it up in a dictionary given at construction; its strategy code is
 * mapper.
 */
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
	public class ReplaceUsingDictionary : IReplacementStrategy
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ReplaceUsingDictionary));

		private IDictionary<string, string> itsKnownReplacements;

		public ReplaceUsingDictionary(IDictionary<string,string> knownReplacements)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[ReplaceUsingDictionary] called");

			// Only the reference is stored, so the caller's later changes to the dictionary affect
			// lookups.
			itsKnownReplacements = knownReplacements;
		}
		#region IReplacementStrategy Members
		public bool TryToReplace(string toReplace, out string replacementValue)
		{
			// Returns false when the token is not a key.
			return itsKnownReplacements.TryGetValue(toReplace, out replacementValue);
		}
		public string Code
		{
			get { return "mapper"; }
		}
		#endregion
	}
}
