/*
 * Business exception subtype whose Message the handlers show. The BusinessError constructor takes
 * that message from ErrorString; the parameterless one leaves it at the framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class UploadPermissionException : BusinessException
    {
        public UploadPermissionException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}

        public UploadPermissionException() {}

        public UploadPermissionException(BusinessError error) : base(error) {}
    }
}
