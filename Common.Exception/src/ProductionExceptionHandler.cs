/*
 * Production rendering. Known errors follow the base rules, a DisplayableException shows only its
 * message, and anything else becomes one fixed line of text.
 */
namespace Common.Exception
{
    /// <summary>
    /// This class is responsible for handling the exceptions when the app
    /// is about to be deployed for production.
    /// </summary>
    public class ProductionExceptionHandler : ExceptionHandlerBase
    {
        #region Implementation of ExceptionHandlerBase

        protected override IDisplayableError CreateDisplayableError(DisplayableException ex)
        {
            return CreateDisplayableError(ex.Message);
        }


        protected override IDisplayableError ProcessUnhandledException(System.Exception exception)
        {
            // The exception is not inspected, so no technical detail reaches the user.
            return CreateDisplayableError(
                "An unknown error occurred.  Please contact your system administrator and report the problem.");
        }

        #endregion
    }
}
