/*
 * Implements IDateTimeFactory. Create logs its arguments at debug level and returns null for every
 * input. When the class is initialized, it builds a local TimeZoneImp from the current time zone's
 * standard name, so a failure there would surface as a type initialization exception.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class SimpleDateTimeFactory : IDateTimeFactory
    {
        #region Static Fields
        private static TimeZoneImp theLocalTimeZone = new TimeZoneFactory().CreateFromStandardName(TimeZone.CurrentTimeZone.StandardName);
        private static ILog theLog = new LoggerManager().GetLogger(typeof(SimpleDateTimeFactory));
        #endregion
        #region Constructors
        public SimpleDateTimeFactory()
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[SimpleDateTimeFactory] called");

        } 
        #endregion
        #region Methods
        #region Public
        public virtual IDateTime Create(DateTime dateTime, TimeZoneImp timeZone)
        {
            if(theLog.IsDebugEnabled)theLog.DebugFormat("[Create] passed dateTime: {0} and timeZone: {1}",dateTime, timeZone);

            return null;
        } 
        #endregion
        #endregion
    }
}
