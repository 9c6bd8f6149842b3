/*
 * Keeps each item's ListIndex equal to its position in the list. Any change other than an in-place
 * edit of one item renumbers every item from zero. BeginLoadData and EndLoadData pause this
 * renumbering during a bulk load and then run it once when the load ends.
 */
using Common.Logging;
using System.ComponentModel;

namespace Common.Framework {
  public class SortableBindingListOfUpdateableListElements<T> : SortableBindingList<T>
    where T : IUpdateableIndex<T> {
    #region Constructor
    public SortableBindingListOfUpdateableListElements() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[SortableBindingListOfUpdateableListElements] called");
    }
    #endregion Constructor

    #region IBindingListAccess
    /// <summary>
    /// This binding list supports having its start and end lodaing calls 
    /// since the list creates numerous notifications to its binded list as it its built.
    /// 
    /// </summary>
    public virtual void BeginLoadData() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[BeginLoadData] called");
      itsBeginLoadData = true;
    }
    public virtual void EndLoadData() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[EndLoadData] called");
      // EndLoadData renumbers only if a load was actually begun, so calling it on its own does
      // nothing.
      if( itsBeginLoadData ) {
        // The flag must be cleared before ResetIndexes runs, because ResetIndexes returns early
        // while the flag is set.
        itsBeginLoadData = false;
        ResetIndexes();
      }
    }

    #endregion IBindingListAccess

    #region Special Index Support

    protected virtual void ResetIndexes() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[ResetIndexes] called");
      if( itsBeginLoadData ) return;
      for( int i = 0; i < this.Count; ++i ) {
        T curr = this[i];
        curr.ListIndex = i;
      }
    }

    protected override void OnListChanged(ListChangedEventArgs e) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[OnListChanged] called");
      // ItemChanged is skipped because editing one item moves nothing, while adds, removes, resets
      // and sorts can shift positions. For example, removing the first of three items renumbers
      // the remaining two as 0 and 1.
      if( !e.ListChangedType.Equals(ListChangedType.ItemChanged) ) ResetIndexes();
      base.OnListChanged(e);
    }
    #endregion Special Index Support


    private bool itsBeginLoadData;
    private static ILog theLog = new LoggerManager().GetLogger(typeof(SortableBindingListOfUpdateableListElements<T>));
  }
}
