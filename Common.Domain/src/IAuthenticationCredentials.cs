/*
 * User name and password credentials, with a Copy method that takes an
 * IAuthenticationTokenFactory.
 */
using Common.Framework;


namespace Common.Domain
{
    public interface IAuthenticationCredentials
    {
        IAuthenticationCredentials Copy(IAuthenticationTokenFactory factory);
        IString Password { get; }
        StringUID UserName { get; }
    }
}
