/*
 * Turns a delegate into a disposable object: DisposableBase calls DisposeManagedResources, which
 * runs the action given to the constructor.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class Disposable : DisposableBase
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (Disposable));
        private Action itsCleanup;

#pragma warning disable 1591
        /// <summary>
        /// The action is stored as given and is first invoked during disposal.
        /// </summary>
        public Disposable(Action cleanup)
        {
            itsCleanup = cleanup;
            if (theLog.IsTraceEnabled) theLog.Trace("[Disposable] called");
        }

        protected override void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");
            // Any exception from the action passes out of disposal to the caller.
            itsCleanup();
        }

#pragma warning restore 1591
    }
}
