/*
 * Contract deciding whether given credentials may access something at a stated time.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public interface IAccessValidator
    {
        bool IsAccessPermitted ( IUID credentials, DateTime accessTime );
    }
}
