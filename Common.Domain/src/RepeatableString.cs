/*
 * Builds a string once at construction by appending the input count times; Value then returns the
 * stored result.
 */
using System.Linq;
using System.Diagnostics;
using Common.Framework;
using Common.Exception;
using System.Text;
using Common.IO;
using Common.Logging;

namespace Common.Domain
{
	public class RepeatableString : StringBase
    {
        private string value;

        public RepeatableString ( string value, int count )
        {
            if ( log.IsTraceEnabled ) log.Trace ( "[RepeatableString] called" );
            // RepeatString is virtual and called from the constructor, so an override runs before
            // any subclass constructor body.
            this.value = RepeatString ( value, count );
        }

        public override string Value
        { get { return value; } }

        protected virtual string RepeatString ( string value, int count )
        {
            if ( log.IsTraceEnabled ) log.Trace ( "[RepeatString] called" );

            var theBuilder = new StringBuilder ();

            // A count of 0 or below leaves the builder empty. For example, ("ab", 3) gives
            // "ababab", and a null value appends nothing, so the result is empty.
            for ( var theIndex = 0; theIndex < count; theIndex++ )
                theBuilder.Append ( value );

            // ToString is called here only when debug is on, and again for the return value.
            if ( log.IsDebugEnabled ) log.DebugFormat ( "[RepeatString] returning {0}", theBuilder.ToString () );

            return theBuilder.ToString ();
        }

        //--------------------------------------------------------------
        private static ILog log;
		//--------------------------------------------------------------

		//--------------------------------------------------------------
		static RepeatableString()
		{
			log = new LoggerManager ().GetLogger ( typeof ( RepeatableString ) );
		}
		//--------------------------------------------------------------
    }
}
