/*
 * Double that must be greater than zero. The check throws ArgumentOutOfRangeException after the
 * base has stored the value, so 0.0 and -1.5 are both rejected.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class PositiveDouble : NormalDouble
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        public PositiveDouble(double value) : base(value)
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[PositiveDouble] called" );
            if (value <= 0)
                throw new ArgumentOutOfRangeException("value", "Must be greater than zero.");
        }

		//--------------------------------------------------------------
		static PositiveDouble()
		{
			// The static constructor creates the logger before any instance constructor reads
			// theLog.
			theLog = new LoggerManager().GetLogger( typeof( PositiveDouble ) );
		}
		//--------------------------------------------------------------
    }
}
