using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Framework;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Stores an option instrument and a <see cref="IList{T}"/> of strikes for it.
    /// </summary>
    [Serializable]
    public class InstrumentStrikes
    {
        private static ILog theLog =
            new LoggerManager().GetLogger(typeof(InstrumentStrikes));

        readonly OptionInstrument itsInstrument;
        readonly IList<IDecimal> itsStrikes;
        readonly IDecimal itsMaximumPriceDifferential;
        readonly IDecimal itsMaximumVolatilityDifferential;

        /// <summary>
        /// Constructor accepting option instrument and strikes.
        /// </summary>
        /// <param name="instrument">Option instrument.</param>
        /// <param name="strikeRange">Strike range.</param>
        /// <param name="maximumPriceDifferential">Maximum price differential.</param>
        /// <param name="maximumVolatilityDifferential">Maximum volatility differential.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="instrument" />, <paramref name="maximumPriceDifferential" /> or
        /// <paramref name="maximumVolatilityDifferential" /> is null.
        /// </exception>
        public InstrumentStrikes(OptionInstrument instrument, StrikeRange strikeRange, IDecimal maximumPriceDifferential, 
            IDecimal maximumVolatilityDifferential)
            : this(instrument, strikeRange.Strikes, maximumPriceDifferential, maximumVolatilityDifferential)
        {
        }

        /// <summary>
        /// Constructor accepting instrument and a <see cref="IList{T}"/> of strikes for it.
        /// </summary>
        /// <param name="instrument">Option instrument.</param>
        /// <param name="strikes">List of strikes.</param>
        /// <param name="maximumPriceDifferential">Maximum price differential.</param>
        /// <param name="maximumVolatilityDifferential">Maximum volatility differential.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="instrument"/>, <paramref name="strikes"/>, <paramref name="maximumPriceDifferential"/>
        /// or <paramref name="maximumVolatilityDifferential"/> is null.
        /// </exception>
        public InstrumentStrikes(OptionInstrument instrument, IList<IDecimal> strikes, IDecimal maximumPriceDifferential, 
            IDecimal maximumVolatilityDifferential)
        {
            if (theLog.IsDebugEnabled)
            {
                // Logging happens before validation, so a null instrument is logged before the
                // exception is thrown.
                theLog.DebugFormat("[InstrumentStrikes] passed instrument of {0}", instrument);
            }

            // ReferenceEquals is used so that an overloaded == on these types cannot affect the
            // null test.
            if (ReferenceEquals(instrument, null))
            {
                throw new ArgumentNullException("instrument");
            }
            if (ReferenceEquals(strikes, null))
            {
                throw new ArgumentNullException("strikes");
            }
            if (ReferenceEquals(maximumPriceDifferential, null))
            {
                throw new ArgumentNullException("maximumPriceDifferential");
            }
            if (ReferenceEquals(maximumVolatilityDifferential, null))
            {
                throw new ArgumentNullException("maximumVolatilityDifferential");
            }

            itsInstrument = instrument;
            // The list is stored by reference, not copied, so later changes the caller makes to it
            // show up in Strikes. An empty list is allowed.
            itsStrikes = strikes;
            itsMaximumPriceDifferential = maximumPriceDifferential;
            itsMaximumVolatilityDifferential = maximumVolatilityDifferential;
        }

        /// <summary>
        /// Option instrument providing the underlying for these strikes.
        /// </summary>
        public virtual OptionInstrument Instrument
        {
            get
            {
                return itsInstrument;
            }
        }

        /// <summary>
        /// Maximum price differential between the minimum and maximum price seen among
        /// a given number of the most recent ticks.
        /// </summary>
        public virtual IDecimal MaximumPriceDifferential
        {
            get
            {
                return itsMaximumPriceDifferential;
            }
        }

        /// <summary>
        /// Maximum volatility differential between the minimum and maximum volatility seen among
        /// a given number of the most recent ticks.
        /// </summary>
        public virtual IDecimal MaximumVolatilityDifferential
        {
            get
            {
                return itsMaximumVolatilityDifferential;
            }
        }

        /// <summary>
        /// The <see cref="IList{T}"/> of strikes to pair with to the instrument.
        /// </summary>
        public virtual IList<IDecimal> Strikes
        {
            get
            {
                return itsStrikes;
            }
        }

        /// <summary>
        /// Deep dumps values in this instance.
        /// </summary>
        /// <returns>
        /// Returns a dump of this instance.
        /// </returns>
        public override string ToString()
        {
            // Strikes are joined with ',' for the dump; what the final flag means depends on
            // CollectionHelper.
            return string.Format("Instrument: {0}; Strikes: {1}", itsInstrument, CollectionHelper.GetStringFromItemsInEnumerable(Strikes, ',', true));
        }
    }
}
