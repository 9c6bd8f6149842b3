/*
 * Abstract base that OnState and OffState derive from; it carries no data.
 */
namespace Common.Framework
{
   public abstract class State
    {
        #region Constructors and Destructors

        protected State() {}

        #endregion
    }
}
