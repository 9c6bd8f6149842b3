/*
 * Collects items in a List behind Add and AddRange. ShouldAdd and InternalAdd are hooks that
 * subclasses override to filter and store items differently. This base accepts every item,
 * including nulls and duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Logging;

namespace Common.Framework
{
	public class ListManagerBase<T> : IListManager<T>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ListManagerBase<T>));

		private List<T> itsList;

		public ListManagerBase()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[ListManagerBase] called");

			itsList = new List<T>();
		}
		#region IListManager Members
		public virtual IEnumerable<T> List
		{
			get { return itsList; }
		}
		public virtual void Add(T item)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Add] called");

			if (ShouldAdd(item))
				InternalAdd(item);
		}
		public virtual void AddRange(IEnumerable<T> items)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Add] called");

			// ToList copies items first. Each item then goes through the virtual Add and its
			// ShouldAdd check, in order.
			items.ToList().ForEach(Add);
		}
		#endregion
		protected virtual void InternalAdd(T item)
		{
			itsList.Add(item);
		}
		protected virtual bool ShouldAdd(T item)
		{
			return true;
		}
	}
}
