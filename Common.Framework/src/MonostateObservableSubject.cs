/*
 * Backs ObservableSubject with one static, thread-safe observer list, so every instance sharing
 * the same ObserverType sees the same observers.
 */
namespace Common.Framework
{
    using System.Collections.Generic;
    public abstract class MonostateObservableSubject<ObserverType> : ObservableSubject<ObserverType>
    {
        #region Constructors

        protected MonostateObservableSubject()
        {
            if(log.IsTraceEnabled)
                log.Trace("[MonostateObservableSubject] called");
        }
        #endregion

        #region Properties

        protected override IList<IObserver<ObserverType>> InternalObservers
        {
            get
            {
                if(log.IsTraceEnabled)
                    log.Trace("[InternalObservers] called");
                return theObserverList;
            }
        }
        
        #endregion

        #region Member Variables

        /// <summary>
        /// Static fields of a generic class exist once per type argument, so subjects with
        /// different ObserverType values keep separate lists, while all subclasses and instances
        /// with the same ObserverType share one.
        /// </summary>
        private static IList<IObserver<ObserverType>> theObserverList = new ThreadSafeList<IObserver<ObserverType>>();
        private static Common.Logging.ILog log = new Common.Logging.LoggerManager().GetLogger(typeof(MonostateObservableSubject<ObserverType>));
        #endregion
    }
}
