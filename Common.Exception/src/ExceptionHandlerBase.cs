/*
 * Converts any exception into an IDisplayableError in two stages. ProcessException first tries the
 * shared ProcessAllException table of known exception types. Only when that returns null does it
 * hand the exception to the subclass's ProcessUnhandledException. Business, validation, database
 * and concurrency errors therefore look the same under every handler. DisplayableException and
 * unrecognised exceptions are rendered by the subclass, which is where production and development
 * output differ. All results are built through the CreateDisplayableError overloads, which wrap
 * strings in a DisplayableError.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Common.Framework;

namespace Common.Exception
{
    /// <summary>
    /// This is the base class for all exception handlers in the system.  This class
    /// attempts to handle the exception by converting it into a displayable
    /// error.  All exceptions handlers are responsible for converting 
    /// exceptions into a format that the users can understand.  A specific
    /// enhancement of this class may handle specific exceptions 
    /// differently, such as depending upon whether the application is in 
    /// development or production mode.
    /// </summary>
    public abstract class ExceptionHandlerBase : IExceptionHandler
    {
        #region IExceptionHandler Members

        /// <summary>
        /// This is the abstract interface for defining how to create a Displayable Error
        /// for a <see cref="DisplayableException"/>.
        /// </summary>
        protected abstract IDisplayableError CreateDisplayableError(DisplayableException ex);


        /// <summary>
        /// This is the abstract interface for defining how to create a Displayable
        /// Error out of an unhandled exception.
        /// </summary>
        protected abstract IDisplayableError ProcessUnhandledException(System.Exception ex);


        /// <summary>
        /// This main method is called every time a system exception is 
        /// encountered.
        /// </summary>
        public virtual IDisplayableError ProcessException(System.Exception ex)
        {
            // A null result is the only signal that no known type matched. An override of
            // ProcessAllException must keep returning null for types it does not recognise, or
            // ProcessUnhandledException is never reached.
            IDisplayableError error = ProcessAllException(ex);

            if (error == null)
                return ProcessUnhandledException(ex);

            return error;
        }

        #endregion

        /// <summary>
        /// This method is responsible for create a displayable error for
        /// a DBConcurrencyException.  This method will be overridable.
        /// </summary>
        protected virtual IDisplayableError ConvertConcurrencyExceptionToDisplayableError(DBConcurrencyException ex)
        {
            // Every DBConcurrencyException gets this one fixed sentence; nothing from the
            // exception itself is shown.
            return CreateDisplayableError("An error occurred during the save process, most likely the result of another user updating the same information you are trying to update immediately before you.");
        }


        /// <summary>
        /// This method converts the inner exceptions into strings.
        /// </summary>
        protected virtual ArrayList ConvertInnerExceptionsToStrings(System.Exception ex)
        {
            var strings = new ArrayList();
            // Walks from the given exception down through InnerException until null, outer first,
            // so an exception with two nested inners yields three entries. Each entry is a full
            // ToString, which already includes that exception's own inner exceptions, so later
            // entries repeat text contained in earlier ones.
            for (System.Exception currentException = ex; currentException != null; currentException = currentException.InnerException)
            {
                strings.Add(currentException.ToString());
            }

            return strings;
        }


        /// <summary>
        /// This method converts a ValidationException into a list of strings.
        /// </summary>
        protected virtual ArrayList ConvertValidationExceptionToStrings(ValidationException ex)
        {
            // Produces one string per ValidationError in collection order. The exception's joined
            // Message is not used, so the user sees the errors as separate entries.
            var array = new ArrayList();
            foreach (ValidationError error in ex.ErrorCollection)
                array.Add(error.ErrorString);
            return array;
        }


        /// <summary>
        /// Returns a displayable error given an input error string.
        /// </summary>
        protected virtual IDisplayableError CreateDisplayableError(string msg)
        {
            return new DisplayableError(new[] {msg});
        }

        /// <summary>
        /// Returns a displayable error given an input of error strings.
        /// </summary>
        protected virtual IDisplayableError CreateDisplayableError(ArrayList msgs)
        {
            // ToArray(typeof(string)) requires every element to be a string; any other element
            // type makes it throw InvalidCastException.
            return new DisplayableError((string[]) msgs.ToArray(typeof (string)));
        }


        /// <summary>
        /// This method processes all exceptions.  This should be the only 
        /// thing overriden in derived classes.  If the exception is anticipated
        /// then it is converted according to the application need.
        /// 
        /// A return value of null indicates the exception was unhandled and
        /// should be processed by the override to "ProcessUnhandledException",
        /// while anything else indicates that it has been processed for the 
        /// application.
        /// </summary>
        protected virtual IDisplayableError ProcessAllException(System.Exception ex)
        {
            //Business exceptions can simply have their error string displayed
            var businessException = ex as BusinessException;
            // The checks run in this order and the first match wins. Subclasses of
            // BusinessException, such as AuthorizationException, RetryActionException and
            // InvalidFileException, match here and show only their Message.
            if (businessException != null)
                return CreateDisplayableError(ex.Message);

            //Validation exceptions should have an array of errors created
            var validationException = ex as ValidationException;
            if (validationException != null)
                return CreateDisplayableError(ConvertValidationExceptionToStrings(validationException));

            //Concurrency exceptions are handled specially
            var concurrencyException = ex as DBConcurrencyException;
            // This is the System.Data type. CustomConcurrencyException does not derive from it, so
            // it is not matched here.
            if (concurrencyException != null)
                return ConvertConcurrencyExceptionToDisplayableError(concurrencyException);

            //Displayable Exception
            var displayableException = ex as DisplayableException;
            // This overload is abstract, so how the message and inner exceptions are shown depends
            // on the concrete handler.
            if (displayableException != null)
                return CreateDisplayableError(displayableException);

            //Database exceptions
            var databaseException = ex as DatabaseException;
            // The database message reaches the user unchanged under both production and
            // development handlers.
            if (databaseException != null)
                return CreateDisplayableError(databaseException.Message);


            //handle Version specific exceptions
            var versionEx = ex as NeedToUpdateApplicationSerializationException;
            // Matched by type only; the message is shown unchanged.
            if (!ReferenceEquals(versionEx, null))
                return CreateDisplayableError(ex.Message);

            // AuthenticationException and its subclasses reach this line, along with
            // DomainException, SecurityException, SequentialErrorsException and every other type
            // not matched above.
            return null; //this means this exception is not handled by the base, so pass to the real handler.
        }
    }
}
