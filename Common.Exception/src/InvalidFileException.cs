/*
 * Business exception subtype built from one BusinessError or a whole collection. With a
 * collection, the message holds one error per line.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class InvalidFileException : BusinessException
    {
        public InvalidFileException(BusinessError error) : base(error) {}

        public InvalidFileException(BusinessErrorCollection errors) : base(errors) {}

        public InvalidFileException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
