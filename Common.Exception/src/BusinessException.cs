/*
 * Base of the business-error exceptions, whose Message the handlers show to the user as is. The
 * constructors turn a single BusinessError or a whole BusinessErrorCollection into that message
 * text.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// A BusinessException exception can be thrown anywhere and will 
    /// simply have its error message displayed if it is a server exception, 
    /// or a stack trace if it's a development exception.
    /// </summary>
    [Serializable]
    public class BusinessException : System.Exception
    {
        #region Constructors

        public BusinessException() : base() {}

        public BusinessException(string error) : base(error) {}

        public BusinessException(BusinessError error) : base(error.ErrorString) {}

        public BusinessException(BusinessError error, System.Exception exception)
            : base(error.ErrorString, exception) {}

        /// <summary>
        /// The message is the collection's ToString: one error per line, each ending in a line
        /// break. Errors "A" and "B" give "A", line break, "B", line break.
        /// </summary>
        public BusinessException(BusinessErrorCollection errors) : base(errors.ToString()) {}

        public BusinessException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}

        #endregion
    }
}
