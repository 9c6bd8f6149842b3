/*
 * Extends IPair<T> with setters, so both the first and second values can be replaced.
 */
namespace Common.Framework
{
  public interface IReadWritePair<T> : IPair<T> 
  {
    void SetFirst(T value);
    void SetSecond(T value);
  }
}
