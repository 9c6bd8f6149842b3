/*
 * Business exception subtype that the handlers show through its Message like any
 * BusinessException. The BusinessError constructor takes that message from the error's
 * ErrorString.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class ServiceAccessLimitException : BusinessException
    {
        public ServiceAccessLimitException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        public ServiceAccessLimitException(string message, System.Exception innerException) : base(new BusinessError(message), innerException) {}

        public ServiceAccessLimitException(BusinessError error) : base(error) {}
    }
}
