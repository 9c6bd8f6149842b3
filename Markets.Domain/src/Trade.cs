/*
 * Represents a trade as an ID plus a non-empty collection of legs, all of which must carry that
 * same ID. The constructor validates first and only then stores the values, so no object is built
 * from null, empty or mismatched input. Equality and hashing rest on ID alone, so two trades with
 * different legs but the same ID are equal.
 */
namespace Markets.Domain
{
	using System;
	using Common.Domain;
	using Common.Framework;
	using Common.Exception;

	/// <summary>
	///		Defines the common functionality expected for trades throughout the Markets subsystems.  Initially, the
	///		<see cref="Trade"/> class is the only implementation intended to support transactions in ICE commodities.
	/// </summary>
	[Serializable]
	public class Trade : ITrade
	{
		private GuidUID itsID;
		private TradeLegCollection itsTradeLegs;

		/// <summary>
		/// 	Constructs a <see cref="Trade"/> object with the specified ID value and with the specified tradeLegs.
		/// </summary>
		public Trade(GuidUID id, TradeLegCollection tradeLegs)
		{
			// ValidateArguments and Initialize are virtual and are called from the constructor, so
			// a subclass override runs before that subclass's own constructor body has set any of
			// its fields.
			ValidateArguments(id, tradeLegs);

			Initialize(id, tradeLegs);
		}

		#region ITrade Members

		/// <summary>
		/// 	Retreives the unique identifier for the trade.
		/// </summary>
		public virtual GuidUID ID
		{
			get { return itsID; }
		}

		/// <summary>
		/// 	Retreives a collection of <see cref="ITradeLeg">ITradeLegs</see>.
		/// </summary>
		public virtual TradeLegCollection TradeLegs
		{
			get { return itsTradeLegs; }
		}

		/// <summary>
		/// 	Compares the <see cref="Trade"/> object with another based on the <see cref="ID"/> property.
		/// </summary>
		public virtual bool Equals(ITrade trade)
		{
			// A trade is equal only to a non-null trade whose ID is equal by the static
			// object.Equals.
			return !ReferenceEquals(trade, null) && Equals(ID, trade.ID);
		}

		#endregion

		/// <summary>
		/// 	Overriden.
		/// </summary>
		public override bool Equals(object obj)
		{
			// An obj that is not an ITrade becomes null here and so compares false.
			return Equals(obj as ITrade);
		}

		/// <summary>
		/// 	Overriden.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes on ID only, matching Equals, so equal trades always share a hash.
			return ID.GetHashCode();
		}

		/// <summary>
		/// 	Returns a string representation of the Trade.
		/// </summary>
		public override string ToString()
		{
			return string.Format("ID: {0}; {1}", this.itsID, CollectionHelper.GetStringFromItemsInEnumerable(TradeLegs, "Trade Legs"));
		}

		/// <summary>
		/// 	Initializes the values of the object.
		/// </summary>
		protected virtual void Initialize(GuidUID id, TradeLegCollection tradeLegs)
		{
			this.itsID = id;
			this.itsTradeLegs = tradeLegs;
		}

		/// <summary>
		/// 	Validates arguments for null and other requirements.
		/// </summary>
		protected virtual void ValidateArguments(GuidUID id, TradeLegCollection tradeLegs)
		{
			if(ReferenceEquals(id, null))
				throw new ArgumentNullException ("id");

			if(ReferenceEquals(tradeLegs, null))
				throw new ArgumentNullException ("tradeLegs");

			// The checks run in order: nulls, then emptiness, then per-leg IDs, so the leg loop
			// never sees null or empty input.
			if(!(tradeLegs.Count > 0))
				throw new ArgumentException("Cannot create a Trade object with an empty collection of legs.");
			
			ValidateTradeIdentificationIsConsistent(id, tradeLegs);
		}

		/// <summary>
		/// 	Validates that the encompassing Trade ID matches all ITradeLeg.TradeID values.
		/// </summary>
		protected virtual void ValidateTradeIdentificationIsConsistent(GuidUID id, TradeLegCollection tradeLegs)
		{
			foreach (ITradeLeg leg in tradeLegs)
			{
				// Throws on the first leg whose TradeID differs from id; a leg with a null TradeID
				// also fails, since id is already known to be non-null.
				if (!Equals(leg.TradeID, id))
					throw new DomainException(string.Format(
						"All TradeID values in the tradeLegs collection must match the ID of the encompassing trade of {0}.  The TradeID in the leg was {1}", id, leg.TradeID));
			}
		}
	}
}
