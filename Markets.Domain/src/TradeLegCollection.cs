using System;
using System.Collections;
using System.Collections.Generic;

namespace Markets.Domain
{
	/// <summary>
	/// The legs of a trade, in the order they were added.
	/// </summary>
	[Serializable]
	public class TradeLegCollection : CollectionBase, IEnumerable<ITradeLeg>
	{
		public virtual ITradeLeg this[int index]
		{
			get { return (ITradeLeg)InnerList[index]; }
		}

		public virtual void Add(ITradeLeg value)
		{
			if (ReferenceEquals(value, null))
				throw new ArgumentException("Cannot add a null reference to the collection.");

			InnerList.Add(value);
		}

		public new IEnumerator<ITradeLeg> GetEnumerator()
		{
			foreach (ITradeLeg leg in InnerList)
				yield return leg;
		}
	}
}
