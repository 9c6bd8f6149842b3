/*
 * A typed list over CollectionBase: Add appends OptionPositionFragment values in order, and the
 * indexer casts each stored item back.
 */
using System;
using System.Collections;

namespace Markets.Domain
{
	/// <summary>
	/// The OptionPositionFragments of a total position.
	/// </summary>
	[Serializable]
	public class OptionPositionFragmentCollection : CollectionBase
	{
		public virtual OptionPositionFragment this[int index]
		{
			get { return (OptionPositionFragment)InnerList[index]; }
		}

		public virtual void Add(OptionPositionFragment value)
		{
			// A null value is rejected with ArgumentException before anything is stored.
			if (ReferenceEquals(value, null))
				throw new ArgumentException("Cannot add a null reference to the collection.");

			InnerList.Add(value);
		}
	}
}
