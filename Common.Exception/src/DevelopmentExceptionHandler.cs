/*
 * Development rendering. On top of the base rules, a DisplayableException shows its message
 * followed by the full text of every inner exception. An unhandled exception shows the full text
 * of its whole chain.
 */
using System;
using System.Collections;

namespace Common.Exception
{
    /// <summary>
    /// This class is responsible for handling the exceptions when the app is running in development.
    /// </summary>
    public class DevelopmentExceptionHandler : ExceptionHandlerBase
    {
        #region Implementation of ExceptionHandlerBase

        protected override IDisplayableError CreateDisplayableError(DisplayableException ex)
        {
            var errorStrings = new ArrayList();
            errorStrings.Add(ex.Message);
            System.Exception innerex = ex.InnerException;
            // The banner entry is added only when there is at least one inner exception. An
            // exception with two nested inners yields four entries: its message, the banner, and
            // two ToString texts.
            if (innerex != null)
                errorStrings.Add("\r\n\r\nThe following list of error information would not be seen if the software was configured for production (instead of development).  This information can greatly help debug errors:\r\n\r\n");
            for (; innerex != null; innerex = innerex.InnerException)
            {
                errorStrings.Add(innerex.ToString());
            }
            return CreateDisplayableError(errorStrings);
        }


        protected override IDisplayableError ProcessUnhandledException(System.Exception exception)
        {
            return CreateDisplayableError(ConvertInnerExceptionsToStrings(exception));
        }

        #endregion
    }
}
