/*
 * Converts text to an IBoolean by parsing it with bool.Parse and wrapping the result in
 * NormalBoolean.
 */
using System;
using Common.Framework;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ToIBooleanFromStringConversionStrategy : IConversionStrategy< string, IBoolean >
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        public virtual IBoolean Convert ( string value )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[Convert] called" );
            // bool.Parse ignores case, so "TRUE" gives true. Text such as "yes" or "1" throws
            // FormatException, and null throws ArgumentNullException; there is no fallback.
            return new NormalBoolean ( bool.Parse ( value ) );
        }

		//--------------------------------------------------------------
		static ToIBooleanFromStringConversionStrategy()
		{
			theLog = new LoggerManager().GetLogger( typeof( ToIBooleanFromStringConversionStrategy ) );
		}
		//--------------------------------------------------------------
    }
}
