/*
 * Generic pair of two typed values with equality, marked Obsolete so that each use points to
 * Common.Framework.IPair instead.
 */
using System;


namespace Common.Domain
{
    [Obsolete("Do not use this interface.  Use Common.Framework.IPair instead.  There are a couple of locations in the code that use this interface, but they will be changed to use Common.Framework.IPair instead in the future.")]
    public interface IPair<T, U> : IEquatable<IPair<T, U>>
    {
        T First { get;}
        U Second { get;}
    }
}
