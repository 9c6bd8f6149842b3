/*
 * Creates credentials from a trimmed, uppercased user name and a password.
 */
namespace Common.Domain
{
    public interface IAuthenticationTokenFactory
    {
        IAuthenticationCredentials Create(TrimmedAndUppercasedStringUID userName, IString password);
    }
}
