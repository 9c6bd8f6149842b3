/*
 * A List<T> with value semantics: two lists are equal when they have the same count and
 * pairwise-equal elements in the same order, with a null matching only a null. GetHashCode, == and
 * != follow that rule, and ToString prints the elements in brackets. The list stays mutable, so
 * its hash changes with its contents, and a list used as a dictionary key must not be modified
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public class QuickComparingList<TTypeOfObject> : List<TTypeOfObject>
    {
        //--------------------------------------------------------------
        private static readonly ILog theLog;
		//--------------------------------------------------------------

        #region constructors
        public QuickComparingList ( IEnumerable<TTypeOfObject> collection )
            : base ( collection )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[QuickComparingList](IEnumerable<TTypeOfObject>) called" );
        }

        public QuickComparingList ()
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[QuickComparingList] called" );
        }
        #endregion

        #region overridden methods
        public override bool Equals ( object obj )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[Equals] called" );
            // Only another QuickComparingList of the same element type can be equal; a plain
            // List<T> holding the same items returns false.
            var theOtherList = obj as QuickComparingList<TTypeOfObject>;

            if ( !ReferenceEquals ( theOtherList, null ) )
            {
                IList<TTypeOfObject> theTempList = theOtherList;
                IList<TTypeOfObject> theCompareToList = this;

                // Differing counts end the comparison before any element is touched.
                if ( theTempList.Count != theCompareToList.Count )
                    return false;

                var theIndex = 0;

                while ( theIndex < theCompareToList.Count )
                {
                    object theObjectInCompareToCollection = theCompareToList[ theIndex ];
                    object theObjectInTempList = theTempList[ theIndex ];

                    // A null at the same index on both sides counts as a match, and the loop moves
                    // on.
                    if ( ReferenceEquals ( theObjectInCompareToCollection, null ) && ReferenceEquals ( theObjectInTempList, null ) )
                    {
                    }
                    else
                    {
                        if ( ReferenceEquals ( theObjectInCompareToCollection, null ) || ReferenceEquals ( theObjectInTempList, null ) )
                            return false;

                        // Calls the virtual Equals of this list's element, so the element type
                        // decides equality. Order matters: [1,2] and [2,1] differ.
                        if ( !theObjectInCompareToCollection.Equals ( theObjectInTempList ) )
                            return false;
                    }

                    theIndex++;
                }

                return true;
            } else return false;
        }

        public override int GetHashCode ()
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[GetHashCode] called" );

            // Starts from 17, multiplies by 37 and adds each non-null element's hash. Elements
            // hashing to 1 and 2 give (17*37+1)*37+2 = 23312. Because nulls are skipped, [null, x]
            // and [x] share a hash while Equals still tells them apart.
            var theHashCode = 17;

            foreach ( var c in this )
                if ( !ReferenceEquals ( c, null ) )
                    theHashCode = ( theHashCode*37 ) + c.GetHashCode ();

            return theHashCode;
        }
        #endregion

        public static bool operator == ( QuickComparingList<TTypeOfObject> p1, QuickComparingList<TTypeOfObject> p2 )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[==] called" );

            // Two nulls are equal and a single null is not, so Equals is only reached with both
            // lists present.
            if( ReferenceEquals( p1, null ) && ReferenceEquals( p2, null ) ) return true;
            if( ReferenceEquals( p1, null ) || ReferenceEquals( p2, null ) ) return false;
            return p1.Equals ( p2 );
        }

        public static bool operator != ( QuickComparingList<TTypeOfObject> p1, QuickComparingList<TTypeOfObject> p2 )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[!=] called" );
            return !(p1 == p2);
        }

        public override string ToString ()
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[ToString] called" );

            var theStringBuilder = new StringBuilder ();
            theStringBuilder.Append ( "[" );

            foreach ( TTypeOfObject c in this )
                theStringBuilder.Append ( c + "," );

            // Only a non-empty list has a trailing comma to drop; an empty list prints "[]".
            if ( Count > 0 )
                theStringBuilder.Remove ( theStringBuilder.Length - 1, 1 );

            theStringBuilder.Append ( "]" );
            return theStringBuilder.ToString ();
        }

        static QuickComparingList ()
        {
            theLog = new LoggerManager ().GetLogger ( typeof ( QuickComparingList<TTypeOfObject> ) );
        }
    }
}
