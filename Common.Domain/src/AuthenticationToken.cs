using System;

namespace Common.Domain
{
    /// <summary>
    /// Credentials carried as an authentication token.
    /// </summary>
    [Serializable]
    public class AuthenticationToken : AuthenticationCredentials
    {
        public AuthenticationToken(TrimmedAndUppercasedStringUID userName, IString password)
            : base(userName, password)
        {
        }
    }
}
