/*
 * Holds the one process-wide IExceptionHandler, creating a ProductionExceptionHandler on first
 * read if none was set. SetExceptionHandler swaps it, and passing null makes the next read create
 * a fresh production handler.
 */
using System;

namespace Common.Exception
{
    public static class ExceptionHandlerFactory
    {
        #region Properties

        public static IExceptionHandler Handler
        {
            get
            {
                if (ReferenceEquals(theExceptionHandler, null))
                    theExceptionHandler = new ProductionExceptionHandler();

                return theExceptionHandler;
            }
        }

        #endregion

        #region Method Overrides

        public static void SetExceptionHandler(IExceptionHandler handler)
        {
            if (!Equals(handler, theExceptionHandler))
                theExceptionHandler = handler;
        }

        #endregion

        #region Data members

        private static IExceptionHandler theExceptionHandler;

        #endregion
    }
}
