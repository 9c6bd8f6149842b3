/*
 * Pairs a value with a DataStateIndicator so callers can tell whether it was modified since it was
 * set up. A new instance defaults to Unchanged, while the one-argument SetData marks the value
 * Changed, and IsDirty reports any state other than Unchanged.
 */
namespace Common.Framework
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class DataState<T>
    {
        #region Constructors

        public DataState(T data) : 
            this(data, DataStateIndicator.Unchanged)
        {}

        public DataState(T data, DataStateIndicator state)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[DataState] called");
            SetData(data, state);
        }
        #endregion

        #region Properties

        public virtual T Data
        {
            get { return itsData; }
        }

        public virtual bool IsDirty
        {
            // Every indicator other than Unchanged counts as dirty, not only Changed.
            get { return !Equals(State, DataStateIndicator.Unchanged); }
        }

        public virtual DataStateIndicator State
        {
            get { return itsState; }
            // Setting State leaves Data alone, so assigning Unchanged clears IsDirty without
            // replacing the value.
            set { itsState = value; }
        }
        #endregion

        #region State Methods

        public virtual void SetData(T data)
        {
            // Marks the value Changed even when it equals the old one, because no comparison is
            // made.
            SetData(data, DataStateIndicator.Changed);
        }

        public virtual void SetData(T data, DataStateIndicator state)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[SetData] called");
            itsData = data;
            itsState = state;
        }
        #endregion

        #region Object Overrides

        public override string ToString()
        {
            return string.Format("Data: {0}; State: {1}", itsData, itsState);
        }
        #endregion

        #region Member Variables

        private T itsData;
        private DataStateIndicator itsState;
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(DataState<>));
        #endregion
    }
}
