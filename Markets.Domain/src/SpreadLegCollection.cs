using System;
using System.Collections;
using System.Collections.Generic;

namespace Markets.Domain
{
	/// <summary>
	/// The legs of a spread, in the order they were added.
	/// </summary>
	[Serializable]
	public class SpreadLegCollection : CollectionBase, IEnumerable<ISpreadLeg>
	{
		public virtual ISpreadLeg this[int index]
		{
			get { return (ISpreadLeg)InnerList[index]; }
		}

		public virtual void Add(ISpreadLeg value)
		{
			if (ReferenceEquals(value, null))
				throw new ArgumentException("Cannot add a null reference to the collection.");

			InnerList.Add(value);
		}

		/// <summary>
		/// Deep copy: each leg is cloned.
		/// </summary>
		public virtual SpreadLegCollection Clone()
		{
			SpreadLegCollection legs = new SpreadLegCollection();
			foreach (ISpreadLeg leg in this)
				legs.Add(leg.Clone());
			return legs;
		}

		/// <summary>
		/// The call and put legs.
		/// </summary>
		public virtual IList<ISpreadLeg> OptionLegs()
		{
			List<ISpreadLeg> legs = new List<ISpreadLeg>();
			foreach (ISpreadLeg leg in this)
				if (leg.LegType == SpreadLegType.Call || leg.LegType == SpreadLegType.Put) legs.Add(leg);
			return legs;
		}

		public virtual IList<ISpreadLeg> FutureLegs()
		{
			List<ISpreadLeg> legs = new List<ISpreadLeg>();
			foreach (ISpreadLeg leg in this)
				if (leg.LegType == SpreadLegType.Future) legs.Add(leg);
			return legs;
		}

		public new IEnumerator<ISpreadLeg> GetEnumerator()
		{
			foreach (ISpreadLeg leg in InnerList)
				yield return leg;
		}
	}
}
