/*
 * Keeps unique items by storing them as dictionary keys, replacing ListManagerBase's storage and
 * add check. The base Add calls ShouldAdd first, then InternalAdd only when it passes.
 */
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
	public class DistinctListManager<T> : ListManagerBase<T>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DistinctListManager<T>));

		private IDictionary<T, string> itsLookup;

		public DistinctListManager()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[DistinctListManager] called");

			itsLookup = new Dictionary<T, string>();
		}
		public override IEnumerable<T> List
		{
			// Dictionary key order is unspecified, so List need not follow insertion order.
			get { return itsLookup.Keys; }
		}
		protected override void InternalAdd(T item)
		{
			itsLookup[item] = string.Empty;
		}
		protected override bool ShouldAdd(T item)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[ShouldAdd] called");

			// The null test comes first because Dictionary.ContainsKey throws on a null key. Nulls
			// and repeats are dropped silently.
			return !ReferenceEquals(item, null) && !itsLookup.ContainsKey(item) && base.ShouldAdd(item);
		}
	}
}
