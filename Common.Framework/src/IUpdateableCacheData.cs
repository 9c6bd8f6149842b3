/*
 * Declares a holder of a list index that can raise Updated, passing an UpdateableListElement<T> to
 * its handlers.
 */
namespace Common.Framework
{
  public delegate void UpdateListElementEventHandler<T>(UpdateableListElement<T> args);

  public interface IUpdateableIndex<T>
  {
    int ListIndex { get; set; }

    event UpdateListElementEventHandler<T> Updated;
  }
}
