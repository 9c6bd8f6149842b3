using System;

namespace Common.Domain
{
    /// <summary>
    /// Credentials under which a process acts for the user they name.
    /// </summary>
    [Serializable]
    public class ImpersonatorAuthenticationCredentials : AuthenticationCredentials
    {
        public ImpersonatorAuthenticationCredentials(TrimmedAndUppercasedStringUID userName, IString password)
            : base(userName, password)
        {
        }
    }
}
