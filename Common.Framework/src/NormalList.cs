/*
 * A generic list that keeps every List<T> behavior and also satisfies IListWithListBehaviors<T>.
 * The interface members are implemented explicitly, and each one forwards straight to the List<T>
 * method of the same signature, so callers holding the interface get the base list's results. The
 * constructors differ only in what they pass to the base list, and each writes a trace entry when
 * tracing is on.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
namespace Common.Framework { 
	/// <summary> 
	/// A List(of T) customized with additional behaviors.
	/// </summary> 
	[Serializable()]
	public class NormalList<T> : List<T>, IListWithListBehaviors<T>
	{ 
 
		/// <summary>
		/// typeof(NormalList&lt;&gt;) is the open generic type, so every closed NormalList&lt;T&gt;
		/// logs under one logger name, though each closed type holds its own copy of this static
		/// field.
		/// </summary>
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(NormalList<>));
 
		/// <summary> 
		/// Create a new instance of <see cref="NormalList{T}"/>.
		/// </summary> 
		public NormalList() 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NormalList] called");
		} 
 
		/// <summary> 
		/// Create a new instance of <see cref="NormalList{T}"/> with the specified capacity.
		/// </summary> 
		/// <param name="capacity">The capacity.</param> 
		public NormalList(int capacity) : base(capacity) 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NormalList] called");
		} 
 
		/// <summary> 
		/// Create a new instance of <see cref="NormalList{T}"/> with the specified collection.
		/// </summary> 
		/// <param name="collection">The collection.</param> 
		public NormalList(IEnumerable<T> collection) : base(collection)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NormalList] called");
		} 
 
		/// <summary>
		/// <see cref="IListWithListBehaviors{T}.Copy"/>.
		/// </summary>
		public virtual List<T> Copy() 
		{ 
			// The fresh empty NormalList is the destination handed to CollectionHelper.Copy, and
			// whatever that call returns is returned unchanged.
			return CollectionHelper.Copy(this, new NormalList<T>());
		} 
 
		#region Explicit IListWithListBehaviors<T> implementation
 
		/// <summary>
		/// Explicit members are reached only through an IListWithListBehaviors&lt;T&gt; reference;
		/// a call on a NormalList variable binds to the public List&lt;T&gt; method directly.
		/// </summary>
		bool IListWithListBehaviors<T>.Exists(Predicate<T> match)
		{
			return base.Exists(match);
		}
		
		/// <summary>
		/// When nothing matches, default(T) comes back, so for value types a matching default
		/// element cannot be told from no match.
		/// </summary>
		T IListWithListBehaviors<T>.Find(Predicate<T> match)
		{
			return base.Find(match);
		}

		List<T> IListWithListBehaviors<T>.FindAll(Predicate<T> match)
		{
			return base.FindAll(match);
		}

		int IListWithListBehaviors<T>.FindIndex(int startIndex, int count, Predicate<T> match)
		{
			return base.FindIndex(startIndex, count, match);
		}

		int IListWithListBehaviors<T>.FindIndex(int startIndex, Predicate<T> match)
		{
			return base.FindIndex(startIndex, match);
		}


		int IListWithListBehaviors<T>.FindIndex(Predicate<T> match)
		{
			return base.FindIndex(match);
		}


		T IListWithListBehaviors<T>.FindLast(Predicate<T> match)
		{
			return base.FindLast(match);
		}

		/// <summary>
		/// Searches backward from startIndex over count elements: for [5, 7, 9], FindLastIndex(2,
		/// 2, x =&gt; x &lt; 9) checks 9, then 7, and returns 1.
		/// </summary>
		int IListWithListBehaviors<T>.FindLastIndex(int startIndex, int count, Predicate<T> match)
		{
			return base.FindLastIndex(startIndex, count, match);
		}

		int IListWithListBehaviors<T>.FindLastIndex(int startIndex, Predicate<T> match)
		{
			return base.FindLastIndex(startIndex, match);
		}

		int IListWithListBehaviors<T>.FindLastIndex(Predicate<T> match)
		{
			return base.FindLastIndex(match);
		}

		void IListWithListBehaviors<T>.ForEach(Action<T> action)
		{
			base.ForEach(action);
		}

		/// <summary>
		/// Returns how many elements were removed, zero if none matched.
		/// </summary>
		int IListWithListBehaviors<T>.RemoveAll(Predicate<T> match)
		{
			return base.RemoveAll(match);
		}

		void IListWithListBehaviors<T>.Sort(Comparison<T> comparison)
		{
			base.Sort(comparison);
		}

		void IListWithListBehaviors<T>.Sort(int index, int count, IComparer<T> comparer)
		{
			base.Sort(index, count, comparer);
		}

		void IListWithListBehaviors<T>.Sort(IComparer<T> comparer)
		{
			base.Sort(comparer);
		}

		T[] IListWithListBehaviors<T>.ToArray()
		{
			return base.ToArray();
		}

		bool IListWithListBehaviors<T>.TrueForAll(Predicate<T> match)
		{
			return base.TrueForAll(match);
		}
		#endregion
	}
}
