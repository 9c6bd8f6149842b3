/*
 * Contract for turning any exception into an IDisplayableError; ExceptionHandlerFactory holds the
 * active one.
 */
namespace Common.Exception
{
    public interface IExceptionHandler
    {
        #region Methods

        IDisplayableError ProcessException(System.Exception ex);

        #endregion
    }
}
