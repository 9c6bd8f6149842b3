/*
 * Provides a dispose pattern in which subclasses supply DisposeManagedResources and may override
 * DisposeUnmanagedResources. Dispose runs them once, in that order, each through
 * DelegateHelper.SafeRaise.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public abstract class DisposableBase : IDisposable
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(DisposableBase));
        private Disposer itsDisposer = new Disposer();
        /// <summary>
        /// Excluded from serialization, so a deserialized instance starts out not disposed even if
        /// the original was.
        /// </summary>
        [NonSerialized]
        private bool itsIsDisposed;

        public void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");
            // The flag is set before the work runs, so a second or re-entrant call to Dispose
            // returns at once.
            if (itsIsDisposed) return;
            itsIsDisposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected abstract void DisposeManagedResources();

        protected virtual Disposer Disposer
        {
            get { return itsDisposer; }
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");
            if (isDisposing)
                DelegateHelper.SafeRaise(DisposeManagedResources);

            DelegateHelper.SafeRaise(DisposeUnmanagedResources);
        }

        protected virtual void DisposeUnmanagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
        }
    }
}
