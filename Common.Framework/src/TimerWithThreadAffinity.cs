using System;
using System.ComponentModel;

using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Specialized timer that supports multi-threaded callbacks where each thread has affinity to the
    /// callback registered.
    /// </summary>
    /// <remarks>
    /// This class is a wrapper for <see cref="System.Timers.Timer"/>. The only difference is
    /// that an <see cref="ISynchronizeInvoke"/> object passed passed into the
    /// <see cref="TimerWithThreadAffinity"/> constructor provides thread affinity for all
    /// callbacks. <see cref="MicrosoftTimerImp"/> is not supported for this class, only
    /// <see cref="SystemTimersTimerImp"/>.
    /// <para>For more information on multi-threading in .NET, please review the
    /// <a href=
    /// "http://www.thinktecture.com/Resources/RelevantTechnologies/Code/BackgroundTasks/index.html">
    /// Thinktecture research article</a>. Pay close attention to infrastructure in support of UI
    /// controls in browsers and, of course, Windows Forms.</para>
    /// </remarks>
    public class TimerWithThreadAffinity
        : Timer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimerWithThreadAffinity"/> class.
        /// </summary>
        /// <param name="interval">The interval at which to raise the event. This value
        /// must be greater than zero.</param>
        /// <param name="id">An identifier for this timer.</param>
        /// <param name="invokeObject">The object against which to invoke the elapsedHandler
        /// callback. If the object is modifiable from multiple threads, it will be executed
        /// cross-threads.</param>
        /// <param name="elapsedHandler">The handler for when this timer elapses.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>If invokeObject or elapsedHandler are <see langword="null"/>.</para>
        /// </exception> 
        public TimerWithThreadAffinity(double interval, string id, ISynchronizeInvoke invokeObject,
            System.EventHandler elapsedHandler)
            : base(interval, id)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[TimerWithThreadAffinity] called");
            // Both arguments are checked before the base timer is changed, so a rejected call
            // leaves no synchronizing object set and no handler attached.
            if (object.ReferenceEquals(invokeObject, null))
                throw new ArgumentNullException("invokeObject");
            if (object.ReferenceEquals(elapsedHandler, null))
                throw new ArgumentNullException("elapsedHandler");
            // With a synchronizing object set, System.Timers.Timer marshals each Elapsed callback
            // through ISynchronizeInvoke, so the handler runs on the thread that owns invokeObject
            // rather than on a thread-pool thread.
            this.InternalTimer.SynchronizingObject = invokeObject;
            // The handler is added only after the synchronizing object is set, so no elapsed event
            // can reach it on a thread-pool thread.
            this.Elapsed += elapsedHandler;
        }

        private static ILog theLog = new LoggerManager().GetLogger(typeof(TimerWithThreadAffinity));
    }
}
