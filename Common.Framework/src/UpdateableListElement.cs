/*
 * Lets a list item report that it changed. OnUpdated tells the owning IResetItem to reset the slot
 * at this element's ListIndex, then raises Updated with the element itself. Whoever places the
 * element must keep ListIndex in step with its real position, because only the public setter
 * changes it.
 */
namespace Common.Framework
{
    using System;

    public class UpdateableListElement<T> : IUpdateableIndex<T>
    {
        #region Constructors

        public UpdateableListElement(IResetItem resetItem)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[UpdateableListElement] called");
            if (ReferenceEquals(resetItem, null))
                throw new ArgumentNullException("resetItem");
            // The reset target is required up front so that OnUpdated can call it without a null
            // check.
            itsResetItem = resetItem;
        }
        #endregion

        #region Properties

        public virtual int ListIndex
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[ListIndex] getter called");
                return itsListIndex;
            }
            set
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[ListIndex] setter called");
                itsListIndex = value;
            }
        }
        #endregion

        #region Event Firing Methods

        protected virtual void OnUpdated(T updatedObject)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[OnUpdated] called");
            // The list slot is reset before Updated fires, so handlers see the list already
            // refreshed.
            itsResetItem.ResetItem(ListIndex);
            if(!ReferenceEquals(Updated, null))
                Updated(this);
        }
        #endregion

        #region IUpdateableIndex Interface

        public event UpdateListElementEventHandler<T> Updated;
        #endregion

        #region Member Variables

        private int itsListIndex;
        private IResetItem itsResetItem;
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(UpdateableListElement<T>));
        #endregion
    }
}
