/*
 * Serializable trade venue whose identity is its StringUID. Equality compares IDs only and the
 * hash code comes from the ID, so two venues that differ only in description are equal.
 */
using System;
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	[Serializable]
	public class TradeVenue : ITradeVenue
	{
		private StringUID itsID;
		private IString itsDescription;

		public TradeVenue(StringUID id, IString description)
		{
			itsID = id;
			itsDescription = description;
		}

		#region ITradeVenue Members

		public virtual IUID ID
		{
			get
			{
				return itsID;
			}
		}

		public virtual IString Description
		{
			get
			{
				return itsDescription;
			}
		}

		public virtual ITradeVenue Clone()
		{
			// Builds a new venue that shares the same ID and description references.
			return new TradeVenue(itsID, Description);
		}

		public virtual bool Equals(ITradeVenue venue)
		{
			if (object.ReferenceEquals(venue, null)) return false;
			return object.Equals(ID, venue.ID);
		}

		#endregion

		#region Object override members

		public override bool Equals(object obj)
		{
			// Any object that is not a TradeVenue becomes null here, so the comparison returns
			// false.
			TradeVenue i = obj as TradeVenue;
			return Equals(i);
		}

		public override int GetHashCode()
		{
			// Hashes only the ID to stay consistent with Equals; a null ID throws here.
			return itsID.GetHashCode();
		}

		#endregion
	}
}
