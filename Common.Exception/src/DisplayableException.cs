/*
 * Exception whose message the handlers always show; only the development handler also adds its
 * inner exception chain. The Message override returns the text given to a constructor when there
 * is one, and otherwise falls back to the base message.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// This special exception is needed when we want to display an exception
    /// to the user, but we know it's an exception that could have additional information
    /// when in the context of a development and NOT production.
    /// 
    /// The distinction between DisplayableException and BusinessException is that the
    /// BusinessException will display for the user the business error (ie. "Invalid Username"),
    /// but the DisplayableException will actually display the error along with the stack trace
    /// since this is a programming error (ie. "There is a bug in the screen").  There isn't a 
    /// situation where a DisplayableException would be created and thrown at the user in the
    /// context of normal everyday work.
    /// </summary>
    [Serializable]
    public class DisplayableException : System.Exception
    {
        #region Constructors

        public DisplayableException() {}

        public DisplayableException(string message) : base(message)
        {
            itsMessage = message;
        }

        public DisplayableException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            itsMessage = message;
        }

        public DisplayableException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}

        #endregion

        #region Properties

        public override string Message
        {
            get
            {
                // The default and serialization constructors leave itsMessage null. Message then
                // falls back to the base value: either the framework default text or the message
                // restored from serialization data.
                if (itsMessage == null)
                    return base.Message;

                return itsMessage;
            }
        }

        #endregion

        /// <summary>
        /// Set only by the message-taking constructors and never changed afterwards.
        /// </summary>
        private string itsMessage;
    }
}
