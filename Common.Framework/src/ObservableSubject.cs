using System;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// This class is the concrete version of a Subject as defined by the Observer pattern.
    /// It manages a collection of IObservers that can be notified when a subject is notified.
    /// </summary>
    public abstract class ObservableSubject<ObserverType> : IObservable<ObserverType>
    {
        #region Constructors
        protected ObservableSubject()
        {
            if (log.IsTraceEnabled) log.Trace("[ObservableSubject] called");
        }
        #endregion

        #region IObservable Interface
        /// <summary>
        /// The observeres currently interested in notifications.
        /// </summary>
        public virtual IList<IObserver<ObserverType>> Observers
        {
            get
            {
                if (log.IsTraceEnabled) log.Trace("[Observers] called");

                // Returns a copy, so callers can change the returned list without affecting the
                // registered observers.
                return CollectionHelper.Copy<List<IObserver<ObserverType>>,
                                             IObserver<ObserverType>>(this.InternalObservers, new List<IObserver<ObserverType>>());
            }
        }

        /// <summary>
        /// Adds Observer to internal collection of subscribers to this subjects notifications.
        /// </summary>
        public virtual void Attach(IObserver<ObserverType> observer)
        {
            if (log.IsTraceEnabled) log.Trace("[Attach] called");

            // A null observer is ignored rather than added, so Notify never calls Update on null.
            if (ReferenceEquals(observer, null)) return;

            // The same observer can be added more than once and is then notified once per
            // registration.
            this.InternalObservers.Add(observer);
        }

        /// <summary>
        /// Removes Observer from collection of subscribers to the subjects notifications.
        /// </summary>
        public virtual void Detach(IObserver<ObserverType> observer)
        {
            if (log.IsTraceEnabled) log.Trace("[Detach] called");

            // Removes only the first matching registration; detaching an observer that is not
            // attached does nothing.
            this.InternalObservers.Remove(observer);
        }

        /// <summary>
        /// Notifies all observers of an event in anObject.
        /// </summary>
        public virtual void Notify(ObserverType anObject)
        {
            if (log.IsTraceEnabled) log.Trace("[Notify] called");

            // Observers are called in the order attached; an exception from one observer
            // propagates out of Notify.
            this.InternalObservers.Do(observer => observer.Update(anObject));
        }
        #endregion

        #region Properties
        protected virtual IList<IObserver<ObserverType>> InternalObservers { get { return itsList; } }
        #endregion

        #region Fields
        static ILog log = new LoggerManager().GetLogger(typeof(ObservableSubject<ObserverType>));

        private IList<IObserver<ObserverType>> itsList = new ThreadSafeList<IObserver<ObserverType>>();
        #endregion
    }
}
