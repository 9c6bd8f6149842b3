/*
 * Business exception subtype whose Message the handlers show as is. The BusinessError constructor
 * takes that text from ErrorString; the parameterless one leaves the framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class VolatilityRetrievalPermissionException : BusinessException
    {
        public VolatilityRetrievalPermissionException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}

        public VolatilityRetrievalPermissionException() {}

        public VolatilityRetrievalPermissionException(BusinessError error) : base(error) {}
    }
}
