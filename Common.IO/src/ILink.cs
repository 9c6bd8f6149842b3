/*
 * Declares a link that can be created, with Create returning a bool.
 */
namespace Common.IO
{
   public interface ILink
   {
      bool Create();
   }
}
