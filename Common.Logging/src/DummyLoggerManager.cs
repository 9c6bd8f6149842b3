/*
 * Every logger request is served from one static logger shared by all instances, and equality
 * treats any two managers as the same.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Common.Logging
{
    /// <summary>
    /// A no op logger provider
    /// </summary>
    [Serializable]
    public class DummyLoggerManager : ILoggerManager, IEquatable<DummyLoggerManager>
    {
		/// <summary>
		/// Created once and shared by every instance, so each GetLogger call returns this same
		/// object.
		/// </summary>
		static private ILog theLogger = new DummyLogger( );

        #region ILoggerManager Members

        /// <summary>
        /// Always returns a Dummy logger instance.
        /// </summary>
        public virtual ILog GetLogger(Type type)
        {
            return theLogger;
        }

        /// <summary>
        /// Always returns a Dummy logger instance.
        /// </summary>
		public virtual ILog GetLogger( string name )
        {
			return theLogger;
        }

        /// <summary>
        /// Ignores the configuration.
        /// </summary>
		public virtual void Configure( System.IO.Stream configuration)
        {
            // ignore config
        }

        #endregion

        public virtual bool Equals(DummyLoggerManager loggerManager)
        {
            // Only null is unequal; no state is compared.
            if (ReferenceEquals(loggerManager, null)) return false;

            // Any non-null argument counts as equal, including a subclass instance.
            return true;
        }
        public override bool Equals(object obj)
        {
            // An object of another type becomes null through the cast, so it compares unequal.
            return Equals(obj as DummyLoggerManager);
        }
        public override int GetHashCode()
        {
            // A constant hash makes all equal instances hash alike.
            return 0;
        }
    }
}
