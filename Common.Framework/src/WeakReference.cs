/*
 * Wraps System.WeakReference and casts Target to T, so the wrapped object can be collected while
 * this wrapper is still held.
 */
namespace Common.Framework
{
    using System;

    [Serializable]
    public class WeakReference<T>
    {
        #region Constructors

        public WeakReference(T target)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[WeakReference] called");
            if (ReferenceEquals(target, null))
                throw new ArgumentNullException("target");
            itsReference = new WeakReference(target);
        }
        #endregion

        #region Properties

        public virtual bool IsAlive
        {
            get { return itsReference.IsAlive; }
        }

        public virtual T Target
        {
            // Once the target is collected this returns null, and unboxing null throws
            // NullReferenceException when T is a value type. Because collection can happen between
            // reading IsAlive and reading Target, read Target once and test that result.
            get { return (T)itsReference.Target; }
        }

        public virtual bool TrackResurrection
        {
            get { return itsReference.TrackResurrection; }
        }
        #endregion

        #region Member Variables

        private WeakReference itsReference;
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(WeakReference<>));
        #endregion
    }
}
