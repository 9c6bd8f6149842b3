/*
 * Pairs an instrument with a strike price and never changes them afterwards. The constructor logs
 * its arguments and rejects nulls. Equality and hashing combine both parts, so equal pairs hash
 * alike.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    [Serializable]
    public class InstrumentStrike:IEquatable<InstrumentStrike>
    {
        private IInstrument itsInstrument;
        private IDecimal itsStrike;


        public InstrumentStrike(IInstrument instrument, IDecimal strike)
        {
          // The log call comes before the null checks, so rejected arguments still show up in the
          // debug log.
          if(theLog.IsDebugEnabled) theLog.DebugFormat("[InstrumentStrike] passed instrument: {0}; strike: {1}",instrument,strike);
            if (ReferenceEquals(instrument, null))
                throw new ArgumentNullException("instrument");
            if (ReferenceEquals(strike, null))
                throw new ArgumentNullException("strike");

            this.itsInstrument = instrument;
            this.itsStrike = strike;
        }

        public virtual IInstrument Instrument
        {
            get { return itsInstrument; }
        }

        public virtual IDecimal Strike
        {
            get { return itsStrike; }
        }

        public virtual bool Equals(InstrumentStrike other)
        {
            if (ReferenceEquals(null, other)) return false;
            // Static Equals defers to each part's own Equals, and the constructor guarantees both
            // parts are non-null.
            return Equals(other.Instrument, this.Instrument) && Equals(other.Strike, this.Strike);
        }

        public override bool Equals(object obj)
        {
            // A null or non-InstrumentStrike argument becomes null here, and the typed overload
            // returns false for it.
            return Equals(obj as InstrumentStrike);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplication wrap on overflow instead of throwing.
            unchecked
            {
                return (this.Instrument.GetHashCode() * 397) ^ Strike.GetHashCode();
            }
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentStrike));
    }
}
