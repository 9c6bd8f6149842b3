/*
 * Converts a stored application source into the matching IApplicationSource object. The input can
 * be an enum name string, an integer or an ApplicationSourceType. The string and integer overloads
 * turn their input into the enum and pass it on to the enum overload. That overload holds the
 * single switch that maps each value to a concrete source class. Conversion failures never escape:
 * the string and int overloads catch any exception and return a new UnknownApplicationSource, as
 * the switch's default branch also does, so callers get a non-null source back.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Creates <see cref="IApplicationSource">application source types</see>.
    /// </summary>
    public class ApplicationSourceTypeFactory
    {
        /// <summary>
        /// Creates the <see cref="IApplicationSource">application source</see> using the
        /// appication source string.
        /// </summary>
        public virtual IApplicationSource Create(IString applicationSource)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Create(IString applicationSource)] called");
            try
            {
                // A null argument throws a NullReferenceException from ToString here, and any
                // exception from parsing is also handled by the catch below.
                ApplicationSourceType type = EnumParser.Parse<ApplicationSourceType>(applicationSource.ToString());
    
                // Delegates to the enum overload so the value-to-class mapping lives in one place.
                return Create(type);
            }
            //An exception could occur here if the enum was renamed
            catch(System.Exception)
            {
                // Returns an unknown source instead of letting a bad string reach the caller.
                return new UnknownApplicationSource();
            }
        }
        
        /// <summary>
        /// Creates the <see cref="IApplicationSource">application source</see> using
        /// the <see cref="ApplicationSourceType">application source type</see>.
        /// </summary>
        public virtual IApplicationSource Create(int applicationSource)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Create(int applicationSource)] called");
            try
            {
                // Casting an int to an enum never throws in C#, even when no member has that
                // value. Such an integer reaches the switch's default branch and comes back as an
                // unknown source.
                return Create((ApplicationSourceType) applicationSource);
            }
            catch(System.Exception)
            {
                // Kept for symmetry with the string overload. Any exception raised further down
                // the call still yields an unknown source.
                return new UnknownApplicationSource();
            }
        }

        /// <summary>
        /// Creates the <see cref="IApplicationSource">application source</see> using
        /// the <see cref="ApplicationSourceType">application source type</see>.
        /// </summary>
        public virtual IApplicationSource Create(ApplicationSourceType applicationSource)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Create(ApplicationSourceType applicationSource)] called");
            // Each case creates a new object per call, so no source instance is shared between
            // callers.
            switch(applicationSource)
            {
                case ApplicationSourceType.Generic:
                    return new GenericApplicationSource();
                // PitTrader maps to LegacyApplicationSource rather than to a class carrying its
                // own name.
                case ApplicationSourceType.PitTrader:
                    return new LegacyApplicationSource();
                case ApplicationSourceType.DatabaseDirectInsert:
                    return new DirectDatabaseApplicationSource();
                // ObnoVikMarkets maps to MainClientApplicationSource.
                case ApplicationSourceType.ObnoVikMarkets:
                    return new MainClientApplicationSource();
                case ApplicationSourceType.TradeUploadService:
                    return new TradeUploadServiceApplicationSource();
                case ApplicationSourceType.TradeRetrievalService:
                    return new TradeRetrievalServiceApplicationSource();
                case ApplicationSourceType.GlobexOrderFillService:
                    return new GlobexOrderFillServiceApplicationSource();
                case ApplicationSourceType.SystemMonitor:
                    return new SystemMonitorApplicationSource();
                // ExternalMessagesService maps to ExternalMessagesHostApplicationSource.
                case ApplicationSourceType.ExternalMessagesService:
                    return new ExternalMessagesHostApplicationSource();
                case ApplicationSourceType.MarketsLauncherApplication:
                    return new MarketsLauncherApplicationSource();
                case ApplicationSourceType.FuturePricesUploadService:
                    return new FuturePricesUploadServiceApplicationSource();
                case ApplicationSourceType.OrderFillCTSService:
                    return new OrderFillCtsServiceApplicationSource();
                case ApplicationSourceType.OrderFillCQGService:
                    return new OrderFillCQGServiceApplicationSource();
                case ApplicationSourceType.OrderFillICEService:
                    return new OrderFillICEServiceApplicationSource();
                case ApplicationSourceType.MarketDataFeedReader:
                    return new MarketDataReaderApplicationSource();
                case ApplicationSourceType.ObnoVikAnywhere:
                    return new ObnoVikAnywhereApplicationSource();
                // Covers enum members with no case here, such as ObnoVikMarketsPositionService,
                // and undefined numeric values.
                default:
                    return new UnknownApplicationSource();
            }
        }
        
        /// <summary>
        /// A logging instance to log any messages using Log4Net.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationSourceTypeFactory));
    }
}
