/*
 * A base for INotifyPropertyChanged types. Subclasses call RaisePropertyChanged with a property
 * name, and the event is raised with this object as sender. An exception thrown by a handler is
 * caught and logged, so it never reaches the code that changed the property.
 */
using System;
using System.ComponentModel;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (NotifyPropertyChangedBase));

        public NotifyPropertyChangedBase()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NotifyPropertyChangedBase] called");
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Assumes that the sender is "this" object
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void RaisePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            try
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[RaisePropertyChanged] called");
                // A null event means there are no subscribers. If one handler throws, the handlers
                // after it in the invocation list are not called.
                if (!ReferenceEquals(PropertyChanged, null)) PropertyChanged(sender, args);
            }
            catch (Exception e)
            {
                // The exception is logged at error level together with the property name, and then
                // it is not rethrown.
                theLog.Error("[RaisePropertyChanged] experienced an error for property " + args.PropertyName + ". The error was caught but the application's user interface may not show a correct state.", e);
            }
        }
    }
}
