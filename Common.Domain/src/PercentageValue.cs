/*
 * Holds a fraction from 0 through 1 inclusive. The value is validated at construction and then
 * exposed read-only through Value.
 */
using System;
using Common.Framework;
using Common.Logging;
using Common.Exception;

namespace Common.Domain
{
	[Serializable]
    public class PercentageValue
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        private IDecimal itsValue;

        //--------------------------------------------------------------
		public PercentageValue( IDecimal percentageValueFromZeroToOneInclusive )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[PercentageValue] called" );
			// Validation runs before assignment, so a rejected value is never stored. Because
			// ValidateArguments is virtual, an override runs before any subclass constructor body.
			ValidateArguments( percentageValueFromZeroToOneInclusive );
            itsValue = percentageValueFromZeroToOneInclusive;
        }

		public virtual IDecimal Value
		{ get { return itsValue; } }

		public override string ToString()
		{
            return string.Format ( "Value: {0}", itsValue );
		}

		protected virtual void ValidateArguments( IDecimal percentageValueFromZeroToOneInclusive )
		{
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[ValidateArguments] called" );
            if ( ReferenceEquals ( percentageValueFromZeroToOneInclusive, null ) ) throw new ArgumentNullException ( "percentageValueFromZeroToOneInclusive" );
			// Both bounds are inclusive: 0, 0.25 and 1 pass, while -0.01 or 1.5 throw
			// DomainException. A null argument has already thrown ArgumentNullException on the
			// line above.
			if ( percentageValueFromZeroToOneInclusive.Value < 0 ||
				   percentageValueFromZeroToOneInclusive.Value > 1 )
                throw new DomainException( "A percentage must be created with a value between 0 and 1, inclusive" );
		}

		//--------------------------------------------------------------
		static PercentageValue()
		{
			theLog = new LoggerManager().GetLogger( typeof( PercentageValue ) );
		}
		//--------------------------------------------------------------
    }
}
