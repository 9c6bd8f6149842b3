/*
 * Business exception subtype with the same constructor set as BusinessException. The shared
 * handler logic matches it as a BusinessException and shows only its Message, whether or not an
 * inner exception was supplied.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class RetryActionException : BusinessException
    {
        public RetryActionException() : base() {}

        public RetryActionException(string error) : base(error) {}

        public RetryActionException(BusinessError error) : base(error) {}

        public RetryActionException(BusinessError error, System.Exception exception)
            : base(error, exception) {}

        public RetryActionException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
