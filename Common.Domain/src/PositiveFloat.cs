/*
 * A NormalFloat restricted to values strictly above zero.
 */
using System;
using Common.Framework;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class PositiveFloat : NormalFloat
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        public PositiveFloat(float value) : base(value)
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[PositiveFloat] called" );
            // The base constructor has already run with value before this check. Then 0 or -2.5
            // throw ArgumentOutOfRangeException, while 0.001 passes.
            if (value <= 0)
                throw new ArgumentOutOfRangeException("value", "Must be greater than zero.");
        }

		//--------------------------------------------------------------
		static PositiveFloat()
		{
			theLog = new LoggerManager().GetLogger( typeof( PositiveFloat ) );
		}
		//--------------------------------------------------------------
    }
}
