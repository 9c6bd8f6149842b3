/*
 * Makes long IDs from a Guid's hash with random digits spliced in.
 */
using System;
using System.Text;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class SimpleUniqueStrategy : IUniqueStrategy
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SimpleUniqueStrategy));

		private Random itsRandom;

		public SimpleUniqueStrategy(int seed = int.MinValue)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[SimpleUniqueStrategy] called");

			// The default int.MinValue gives a time-seeded Random; any other seed repeats the same
			// digit choices on every run.
			itsRandom = Equals(seed, int.MinValue) ? new Random() : new Random(seed);
		}

		#region Implementation of IUniqueStrategy

		public virtual long CreateLongID()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CreateLongID] called");

			var id = new StringBuilder(Math.Abs(Guid.NewGuid().GetHashCode()).ToString());

			var convert = itsRandom.Next(100).ToString();
			// Example: hash digits "12345" and "42" allow an insert index from 0 to 2; index 1
			// gives "142345", which is parsed as 142345.
			id.Insert(itsRandom.Next(id.Length - convert.Length), convert);
			return long.Parse(id.ToString());
		}

		#endregion
	}
}
