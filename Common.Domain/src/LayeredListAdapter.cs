/*
 * Pairs a list's ID and name with a value member and a display member. All four must be non-null
 * at construction and are then exposed read-only through virtual getters. Equality and hashing use
 * the ID and both members but not the name, so Equals and GetHashCode stay consistent with each
 * other.
 */
using System;
using Common.Framework;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class LayeredListAdapter< T, U > : ILayeredListAdapter< T, U >
    {
        private readonly IString itsListName;
        private IUID itsListID;
        private U itsValueMember;
        private T itsDisplayMember;

        public LayeredListAdapter ( IUID listID, IString listName, U valueMember, T displayMember )
        {
            // Logging happens before validation, so a null argument still shows up in the debug
            // line before the throw.
            if ( theLog.IsDebugEnabled ) theLog.DebugFormat ( "[LayeredListAdapter] passed listID: {0}; listName: {1}; valueMember: {2}; displayMember: {3}", 
				listID, listName, valueMember, displayMember );
			if( ReferenceEquals( listID, null ) ) throw new ArgumentNullException( "listID" );
			if( NullString.IsNull( listName ) ) throw new ArgumentNullException( "listName" );
			if( ReferenceEquals( valueMember, null ) ) throw new ArgumentNullException( "valueMember" );
			if( ReferenceEquals( displayMember, null ) ) throw new ArgumentNullException( "displayMember" );

			itsListID		= listID;
			itsListName		= listName;
			itsValueMember	= valueMember;
			itsDisplayMember = displayMember;
        }

        public virtual T DisplayMember
        { get { return itsDisplayMember; } }

		public virtual IUID ListID
		{ get { return itsListID; } }

		public virtual IString ListName
		{ get { return itsListName; } }

		public virtual U ValueMember
		{ get { return itsValueMember; } }

		/// <summary>
		/// Compares ListID, DisplayMember and ValueMember with static object.Equals. ListName is
		/// ignored, so two adapters that differ only in name are equal.
		/// </summary>
		public virtual bool Equals( LayeredListAdapter<T, U> other )
		{
			if ( ReferenceEquals ( null, other ) ) return false;

			return Equals ( other.ListID, ListID ) 
				&& Equals( other.DisplayMember, DisplayMember )
				&& Equals( other.ValueMember, ValueMember );
		}

		public override bool Equals ( object obj )
		{
			// A non-adapter, or an adapter with different type arguments, becomes null here and
			// yields false.
			return Equals( obj as LayeredListAdapter<T, U> );
		}

		public override int GetHashCode ( )
		{
			unchecked {
				// Mixes the same three fields that Equals compares. The unchecked block lets the
				// multiply by 397 wrap instead of throwing.
				int result = itsListID.GetHashCode();
				result = (result*397) ^ itsDisplayMember.GetHashCode();
				result = (result*397) ^ itsValueMember.GetHashCode();

				return result;
			}
		}

        public override string ToString()
        {
            return string.Format ( "ListID: {0}; ListName: {1}; ValueMember: {2}; DisplayMember: {3}",
                ListID, ListName, ValueMember, DisplayMember );
        }

        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		static LayeredListAdapter()
		{
			// Runs once per closed generic type, but every run asks for a logger by the same open
			// generic type.
			theLog = new LoggerManager().GetLogger( typeof( LayeredListAdapter<,> ) );
		}
		//--------------------------------------------------------------
    }
}
