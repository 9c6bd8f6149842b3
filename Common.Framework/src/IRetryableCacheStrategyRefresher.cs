/*
 * Exposes a Refresh event whose subscribed handlers receive a value of type T.
 */
namespace Common.Framework
{
  public interface IRetryableCacheStrategyRefresher<out T>
  {
    event GenericDelegate<T> Refresh;
  }
}
