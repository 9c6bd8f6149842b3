namespace Common.Logging
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    #endregion

    /// <summary>
    /// Implements a composite logging filter.  Can return true on All being true or Any being true
    /// depending upon the value of itsDoAllStrategiesHaveToReturnTrueToLog
    /// </summary>
    [Serializable]
    public class CompositeLogFilterStrategy : ILogFilterStrategy
    {
        #region Fields 

        /// <summary>
        /// Verbose tracing is governed by a switch named after this type's full name.
        /// </summary>
        private static TraceSwitch theTraceSwitch = new TraceSwitch(typeof(CompositeLogFilterStrategy).FullName,
            typeof(CompositeLogFilterStrategy).FullName);

        /// <summary>
        /// The list is a plain List, so adding while ShouldLog is iterating it throws.
        /// </summary>
        private IList<ILogFilterStrategy> itsFilterStrategies = new List<ILogFilterStrategy>();

        /// <summary>
        /// Defaults to requiring every filter to agree.
        /// </summary>
        private bool itsDoAllStrategiesHaveToReturnTrueToLog = true;

        #endregion

        #region Properties

        /// <summary>
        /// Will return False if all registered filters do not vote to return True
        /// </summary>
        public virtual bool DoAllStrategiesHaveToReturnTrueToLog
        {
            get { return itsDoAllStrategiesHaveToReturnTrueToLog; }
            set { itsDoAllStrategiesHaveToReturnTrueToLog = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a strategy to be used to determine if should log
        /// </summary>
        /// <param name="strategy">strategy</param>
        public virtual void Add(ILogFilterStrategy strategy)
        {
            if (theTraceSwitch.TraceVerbose) Trace.WriteLine("[Add] called");

            try
            {
                // A null strategy is accepted here and then throws later when ShouldLog or Clear
                // reaches it.
                itsFilterStrategies.Add(strategy);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("LogFilterStrategyBase experienced an error. Details follow: " +ex);
            }
        }


        /// <summary>
        /// Clear all filter strategies held by composite
        /// </summary>
        public virtual void Clear()
        {
            foreach (var filterStrategy in itsFilterStrategies)
            {
                // Clear only forwards to each child; the children stay registered.
                filterStrategy.Clear();
            }
        }


        /// <summary>
        /// Wraps all strategies to allow one strategy to determine if message should be logged
        /// </summary>
        /// <param name="loggingEvent">logging event</param>
        /// <returns>true or false based on itsDoAllStrategiesHaveToReturnTrueToLog value and strategy</returns>
        public virtual bool ShouldLog(ILoggingEvent loggingEvent)
        {
            if (theTraceSwitch.TraceVerbose) Trace.WriteLine("[ShouldLog] called");

            var numberOfActivatingFilters = 0;

            foreach (var filterStrategy in itsFilterStrategies)
            {
                // Every filter is asked even after the outcome is known, so each one sees each
                // event.
                if (filterStrategy.ShouldLog(loggingEvent))
                    numberOfActivatingFilters++;
            }

            // With no filters, or none voting yes, the event is refused whatever the mode. In
            // all-mode, 2 of 3 votes is refused; in any-mode, 1 of 3 is enough.
            if (numberOfActivatingFilters <= 0
                || (DoAllStrategiesHaveToReturnTrueToLog && !Equals(numberOfActivatingFilters , itsFilterStrategies.Count)))
                return false;

            return true;
        }
        #endregion
    }
}
