/*
 * Base for tuples. It keeps the items for ToString and acts as an IEqualityComparer whose Equals
 * treats two nulls as equal and whose GetHashCode may use an optional comparer.
 */
using Common.Logging; using System;
using System.Collections;

namespace Common.Framework
{
	[Serializable]
	public abstract class TupleBase : IEqualityComparer
	{
		private IEqualityComparer itsComparer;
		private object[] itsTuples;

		protected TupleBase(params object[] tuples) : this(null, tuples) {}
		protected TupleBase(IEqualityComparer comparer, params object[] tuples)
		{
			if (Log.IsTraceEnabled) Log.Trace("[TupleBase] called");

			itsComparer = comparer;
			itsTuples = tuples;
		}

		/// <summary>
		/// The base constructor reads this before any derived field is set, so overrides should
		/// return a static logger.
		/// </summary>
		protected abstract ILog Log { get; }

		#region Implementation of IEqualityComparer

		public virtual bool Equals(object left, object right)
		{
			if (Log.IsTraceEnabled) Log.Trace("[Equals] called");

			if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) return true;
			return !ReferenceEquals(left, null) && !ReferenceEquals(right, null) && left.Equals(right);
		}

		public virtual int GetHashCode(object tuple)
		{
			if (Log.IsTraceEnabled) Log.Trace("[GetHashCode] called");

			// With no comparer, or a comparer that is itself a TupleBase, the object's own hash is
			// used, so tuple must be non-null on that path.
			return ReferenceEquals(itsComparer, null) || itsComparer is TupleBase ? tuple.GetHashCode() : itsComparer.GetHashCode(tuple);
		}

		#endregion

		public override string ToString()
		{
			if (Log.IsTraceEnabled) Log.Trace("[ToString] called");

			return CollectionHelper.GetFormattedToString(itsTuples);
		}
	}
}
