/*
 * Tuple types of two, three and four typed items, built on TupleBase. Each stores its items, hands
 * them to the base for ToString, and defines equality and hashing over the item values. Items are
 * compared through TupleBase.Equals(object, object), so two null items match. The hash mixes the
 * item hashes with the factor 397, and a null item counts as 0.
 */
using Common.Logging; using System;
using System.Collections;

namespace Common.Framework
{
	#region Two

	/// <summary>
	/// Each arity keeps its own static logger, so it is ready when the base constructor reads Log.
	/// </summary>
	[Serializable]
	public class TupleData<Type0, Type1> : TupleBase, IEquatable<TupleData<Type0, Type1>>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TupleData<,>));
		
		private Type0 itsItem0;
		private Type1 itsItem1;

		/// <summary>
		/// No comparer by default, so TupleBase.GetHashCode(object) falls back to the object's own
		/// hash.
		/// </summary>
		public TupleData(Type0 item0, Type1 item1) :
			this(item0, item1, null) {}

		public TupleData(Type0 item0, Type1 item1, IEqualityComparer comparer) :
			base(comparer, item0, item1)
		{
			if (Log.IsTraceEnabled) Log.Trace("[TupleData] called");
			
			// Items are held here for typed access and equality, and in the base array for
			// ToString.
			itsItem0 = item0;
			itsItem1 = item1;
		}

		public virtual Type0 Item0
		{
			get { return itsItem0; }
		}

		public virtual Type1 Item1
		{
			get { return itsItem1; }
		}

		#region Implementation of IEquatable<TupleData<Type0,Type1>>

		/// <summary>
		/// Equals here binds to the inherited TupleBase.Equals(object, object), not the static
		/// object.Equals. A null other gives false, and the comparer given to the constructor plays
		/// no part.
		/// </summary>
		public virtual bool Equals(TupleData<Type0, Type1> other)
		{
			if (Log.IsTraceEnabled) Log.Trace("[Equals] called");

			return !ReferenceEquals(null, other) && (Equals(other.Item0, Item0) && Equals(other.Item1, Item1));
		}

		#endregion

		public override bool Equals(object other)
		{
			// An object of another type becomes null through as, so it compares unequal.
			return Equals(other as TupleData<Type0, Type1>);
		}

		public override int GetHashCode()
		{
			if (Log.IsTraceEnabled) Log.Trace("[GetHashCode] called");

			// unchecked lets the multiplication wrap on overflow whatever the project's
			// overflow-checking setting.
			unchecked
			{
				// A null item hashes as 0, since Equals accepts nulls. Example: items with hashes
				// 1 and 2 give 397 ^ 2 = 399.
				return ((Item0 != null ? Item0.GetHashCode() : 0) * 397) ^ (Item1 != null ? Item1.GetHashCode() : 0);
			}
		}

		protected override ILog Log
		{
			get { return theLog; }
		}
	}

	#endregion

	#region Three

	/// <summary>
	/// Three-item form; equality and hashing also cover Item2.
	/// </summary>
	[Serializable]
	public class TupleData<Type0, Type1, Type2> : TupleBase, IEquatable<TupleData<Type0, Type1, Type2>>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TupleData<,,>));
		
		private Type0 itsItem0;
		private Type1 itsItem1;
		private Type2 itsItem2;

		public TupleData(Type0 item0, Type1 item1, Type2 item2) :
			this(item0, item1, item2, null) {}

		public TupleData(Type0 item0, Type1 item1, Type2 item2, IEqualityComparer comparer) :
			base(comparer, item0, item1, item2)
		{
			if (Log.IsTraceEnabled) Log.Trace("[TupleData] called");
			
			itsItem0 = item0;
			itsItem1 = item1;
			itsItem2 = item2;
		}

		public virtual Type0 Item0
		{
			get { return itsItem0; }
		}

		public virtual Type1 Item1
		{
			get { return itsItem1; }
		}

		public virtual Type2 Item2
		{
			get { return itsItem2; }
		}

		#region Implementation of IEquatable<TupleData<Type0,Type1,Type2>>

		public virtual bool Equals(TupleData<Type0, Type1, Type2> other)
		{
			if (Log.IsTraceEnabled) Log.Trace("[Equals] called");

			// Items are compared in order, and the check stops at the first mismatch.
			return !ReferenceEquals(null, other) && (Equals(other.Item0, Item0) && Equals(other.Item1, Item1) && Equals(other.Item2, Item2));
		}

		#endregion

		public override bool Equals(object other)
		{
			return Equals(other as TupleData<Type0, Type1, Type2>);
		}

		public override int GetHashCode()
		{
			if (Log.IsTraceEnabled) Log.Trace("[GetHashCode] called");

			unchecked
			{
				// Example: item hashes 1, 2 and 3 give 1, then 397 ^ 2 = 399, then 158403 ^ 3 =
				// 158400.
				var result = Item0 != null ? Item0.GetHashCode() : 0;
				result = (result * 397) ^ (Item1 != null ? Item1.GetHashCode() : 0);
				result = (result * 397) ^ (Item2 != null ? Item2.GetHashCode() : 0);

				return result;
			}
		}

		protected override ILog Log
		{
			get { return theLog; }
		}
	}

	#endregion

	#region Four

	/// <summary>
	/// Four-item form of the same pattern, with Item3 added to equality and the hash.
	/// </summary>
	[Serializable]
	public class TupleData<Type0, Type1, Type2, Type3> : TupleBase, IEquatable<TupleData<Type0, Type1, Type2, Type3>>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TupleData<,,,>));
		
		private Type0 itsItem0;
		private Type1 itsItem1;
		private Type2 itsItem2;
		private Type3 itsItem3;

		public TupleData(Type0 item0, Type1 item1, Type2 item2, Type3 item3) :
			this(item0, item1, item2, item3, null) {}

		public TupleData(Type0 item0, Type1 item1, Type2 item2, Type3 item3, IEqualityComparer comparer) :
			base(comparer, item0, item1, item2, item3)
		{
			if (Log.IsTraceEnabled) Log.Trace("[TupleData] called");
			
			itsItem0 = item0;
			itsItem1 = item1;
			itsItem2 = item2;
			itsItem3 = item3;
		}

		public virtual Type0 Item0
		{
			get { return itsItem0; }
		}

		public virtual Type1 Item1
		{
			get { return itsItem1; }
		}

		public virtual Type2 Item2
		{
			get { return itsItem2; }
		}

		public virtual Type3 Item3
		{
			get { return itsItem3; }
		}

		#region Implementation of IEquatable<TupleData<Type0,Type1,Type2,Type3>>

		public virtual bool Equals(TupleData<Type0, Type1, Type2, Type3> other)
		{
			if (Log.IsTraceEnabled) Log.Trace("[Equals] called");

			// Null items on both sides match, since TupleBase.Equals returns true when both are
			// null.
			return !ReferenceEquals(null, other) && (Equals(other.Item0, Item0) && Equals(other.Item1, Item1) && Equals(other.Item2, Item2) && Equals(other.Item3, Item3));
		}

		#endregion

		public override bool Equals(object other)
		{
			return Equals(other as TupleData<Type0, Type1, Type2, Type3>);
		}

		public override int GetHashCode()
		{
			if (Log.IsTraceEnabled) Log.Trace("[GetHashCode] called");

			unchecked
			{
				// A null item hashes as 0, as in the smaller tuples.
				var result = Item0 != null ? Item0.GetHashCode() : 0;
				result = (result * 397) ^ (Item1 != null ? Item1.GetHashCode() : 0);
				result = (result * 397) ^ (Item2 != null ? Item2.GetHashCode() : 0);
				// Example: item hashes 1 to 4 carry 158400 out of three steps, then 62884800 ^ 4 =
				// 62884804.
				result = (result * 397) ^ (Item3 != null ? Item3.GetHashCode() : 0);

				return result;
			}
		}

		protected override ILog Log
		{
			get { return theLog; }
		}
	}

	#endregion
}
