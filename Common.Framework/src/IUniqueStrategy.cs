/*
 * Generates a long identifier on each call to CreateLongID.
 */
namespace Common.Framework
{
  public interface IUniqueStrategy
  {
    long CreateLongID();
  }
}
