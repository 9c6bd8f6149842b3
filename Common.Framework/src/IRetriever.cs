/*
 * Retrieves a value of type T from a variable list of string arguments.
 */
namespace Common.Framework
{
  public interface IRetriever<out T>
  {
    T Retrieve(params string[] arguments);
  }
}
