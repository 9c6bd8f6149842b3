/*
 * File descriptor whose value is a Uri, adding a PositiveInteger size.
 */
using System;


namespace Common.Domain
{
    public interface IFileDescriptor : IDescriptor<Uri>, IEquatable<IDescriptor<Uri>>
    {
        PositiveInteger Size { get; }
    }
}
