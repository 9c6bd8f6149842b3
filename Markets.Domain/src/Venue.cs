/*
 * Holds a trading venue as a code, a description and an exchange, each wrapped in its own string
 * type and each required to be non-null. The shorter constructors fill the gaps by reusing the
 * code as the description and building the exchange from null. Equality and hashing use only the
 * code, so two venues with the same code but different descriptions or exchanges are equal.
 */
using Common.Domain;
using Common.Framework;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// A market supplying the price, demand, and volume information for an <see cref="IInstrument"/>.
	/// </summary>
	/// <remarks>A venue may be a physical building or a part of one where a financial exchange occurs.
	/// This may also be referred to as a 'jurisdiction'.</remarks>
	[System.Serializable]
	public class Venue : IVenue, System.IEquatable<IVenue>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof (Venue));
		private NormalString itsCode;
		private NormalString itsDescription;
		private TrimmedAndUppercasedString itsExchange;

		/// <summary>
		/// Constructs an instance with the specified code.
		/// </summary>
		/// <param name="code">The abbreviated name of the jurisdiction.</param>
		public Venue(string code) : this(new NormalString(code))
		{}

		/// <summary>
		/// Constructs an instance with the specified code.
		/// </summary>
		/// <param name="code">The abbreviated name of the jurisdiction.</param>
		public Venue(NormalString code) : this(code, code, new TrimmedAndUppercasedString(null))
		{}

		/// <summary>
		/// Constructs an instance with the specified code, description.
		/// </summary>
		/// <param name="code">The abbreviated name of the jurisdiction.</param>
		/// <param name="description">A description for the jurisdiction.</param>
		public Venue(NormalString code, NormalString description) : this(code, description, new TrimmedAndUppercasedString(null))
		{}

		/// <summary>
		/// Constructs an instance with the specified code, description and exchange.
		/// </summary>
		/// <param name="code">The abbreviated name of the jurisdiction.</param>
		/// <param name="description">A description for the jurisdiction.</param>
		/// <param name="exchange">The financial exchange.</param>
		public Venue(NormalString code, NormalString description, TrimmedAndUppercasedString exchange)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Venue] called");

			// All three parts are required; the shorter constructors meet this by reusing code as
			// the description and passing an exchange built from null.
			if (ReferenceEquals(code, null)) throw new System.ArgumentNullException("code");
			if (ReferenceEquals(description, null)) throw new System.ArgumentNullException("description");
			if (ReferenceEquals(exchange, null)) throw new System.ArgumentNullException("exchange");

			itsCode = code;
			itsExchange = exchange;
			itsDescription = description;
		}

		/// <summary>
		/// Gets the code of this jurisdiction.
		/// </summary>
		/// <value>The code for this jurisdiction.</value>
		public virtual IString Code
		{
			get
			{
				return itsCode;
			}
		}

		/// <summary>
		/// Gets a description of this jurisdiction.
		/// </summary>
		/// <value>A description of this jurisdiction.</value>
		public virtual IString Description
		{
			get
			{
				return itsDescription;
			}
		}

		/// <summary>
		/// Gets the exchange of this instance.
		/// </summary>
		/// <value>The exchange of this instance.</value>
		public virtual IString Exchange
		{
			get
			{
				return itsExchange;
			}
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>Value of <c>true</c> if the specified object is equal to the current 
		/// object; otherwise, value of <c>false</c>.</returns>
		/// <filterpriority>1</filterpriority>
		public virtual bool Equals(IVenue other)
		{
			if (ReferenceEquals(null, other)) return false;
			// Only the codes are compared, through the other venue's code's Equals; description
			// and exchange play no part.
			return Equals(other.Code, Code);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current instance.
		/// </summary>
		/// <param name="obj">The object to compare with the current instance.</param>
		/// <returns>Value of <c>true</c> if the specified object is equal to the current 
		/// instance; otherwise, value of <c>false</c>.</returns>
		/// <filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			// The as cast to Venue means an IVenue from another class compares unequal here even
			// when Equals(IVenue) would accept it, and any argument that is not a Venue gives
			// false.
			return Equals(obj as Venue);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current <see cref="Object"/>.</returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Hashes the code alone to match Equals, so equal venues share a hash; itsCode is only
			// assigned after the null check, so it is never null here.
			return itsCode.GetHashCode();
		}



		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents this instance.</returns>
		public override string ToString()
		{
			// Each part is inserted through its own ToString, in the order code, description,
			// exchange.
			return "Code: " + Code + "; Description: " + Description + "; Exchange: " + Exchange;
		}
	}
}
