/*
 * Factory contract that supplies an IRetriever<T> on each Create call.
 */
namespace Common.Framework
{
  public interface IRetrieverFactory<out T>
  {
    IRetriever<T> Create();
  }
}
