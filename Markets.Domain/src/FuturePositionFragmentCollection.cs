/*
 * A typed list over CollectionBase: Add appends FuturePositionFragment values in order, and the
 * indexer casts each stored item back.
 */
using System;
using System.Collections;

namespace Markets.Domain
{
	/// <summary>
	/// The FuturePositionFragments of a total position.
	/// </summary>
	[Serializable]
	public class FuturePositionFragmentCollection : CollectionBase
	{
		public virtual FuturePositionFragment this[int index]
		{
			get { return (FuturePositionFragment)InnerList[index]; }
		}

		public virtual void Add(FuturePositionFragment value)
		{
			// A null value is rejected with ArgumentException before anything is stored.
			if (ReferenceEquals(value, null))
				throw new ArgumentException("Cannot add a null reference to the collection.");

			InnerList.Add(value);
		}
	}
}
