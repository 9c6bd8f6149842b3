/*
 * Generic two-value holder that accepts null for either value and gives value equality, null-safe
 * hashing and a readable string. Equals(IPair) accepts any IPair implementation, but
 * Equals(object) only matches Pair instances with the same type arguments.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
	/// <summary>
	/// The false argument makes any use of this type a compiler warning, not an error.
	/// </summary>
	[Obsolete("Do not use this class.  Use Common.Framework.Pair instead.  There are a couple of " +
		"locations in the code that use this class, but they will be changed to use Common.Framework.Pair "+
		"instead in the future.", false)]
	[Serializable]
	public class Pair<T, U> : IPair<T, U>
    {
        //--------------------------------------------------------------
		private T itsFirst;
		private U itsSecond;
        //--------------------------------------------------------------
		private static ILog theLog;
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		public Pair( T first, U second )
		{
			if( theLog.IsTraceEnabled ) theLog.Trace( "[Pair] called" );
			// DONTDO: check whether is null or empty, because 
			// this Pair probably shouldn't care; use this Pair
			// for types like DateRange: the checking of being
			// null or empty should be in the constructor for
			// the first and second OBJECTS.
			
			itsFirst   = first;
			itsSecond  = second;
		}

		public virtual T First
		{ get{ return itsFirst; } }

		public virtual U Second
		{ get { return itsSecond; } }

		public bool Equals( IPair<T, U> other )
		{
			if( theLog.IsTraceEnabled ) theLog.Trace( "[Equals] called" );
			// Uses static object.Equals, so two null firsts or two null seconds count as equal,
			// and a null other returns false before any member is read.
			return  !ReferenceEquals( other, null )            &&
                    object.Equals( other.First, this.First )    &&
                    object.Equals( other.Second, this.Second );
		}

        public override bool Equals( object other )
		{
			// An IPair from another implementation, passed as object, becomes null here and
			// compares unequal even when Equals(IPair) would accept it.
			return Equals( other as Pair<T, U> );
		}

		public override int GetHashCode()
		{
			// Multiplication binds tighter than ^, so this computes (first*397) ^ second, with a
			// null value counting as 0. For example, hashes 1 and 2 give 397 ^ 2 = 399.
			return ( ReferenceEquals( itsFirst, null ) ? 0 : itsFirst.GetHashCode() ) * 397 ^ ( ReferenceEquals( itsSecond, null ) ? 0 : itsSecond.GetHashCode() );
		}

		public override string ToString()
		{
			string theStringFirst = string.Empty;
			if( !ReferenceEquals( itsFirst, null ) ) theStringFirst = itsFirst.ToString();

			string theStringSecond = string.Empty;
			if( !ReferenceEquals( itsSecond, null ) ) theStringSecond = itsSecond.ToString();

			// A null value prints as empty; for example, first 5 and second null give "First: 5;
			// Second: ".
			return "First: " + theStringFirst + "; Second: " + theStringSecond;
		}
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		static Pair()
		{
			// Runs before the first constructor call, so theLog is already set when the
			// constructor checks it.
			theLog = new LoggerManager().GetLogger( typeof( Pair<T, U> ) );
		}
		//--------------------------------------------------------------
	}
}
