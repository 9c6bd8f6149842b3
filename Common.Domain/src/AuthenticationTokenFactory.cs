namespace Common.Domain
{
    /// <summary>
    /// Creates <see cref="IAuthenticationCredentials">authentication tokens</see>
    /// </summary>
    public class AuthenticationTokenFactory : IAuthenticationTokenFactory
    {
        /// <summary>
        /// Creates an <see cref="IAuthenticationCredentials">authentication token</see>
        /// </summary>
        public virtual IAuthenticationCredentials Create(TrimmedAndUppercasedStringUID userName, IString password)
        {
            // Builds an AuthenticationToken; compare AuthenticationCredentialsFactory, which
            // builds AuthenticationCredentials.
            return new AuthenticationToken(userName, password);
        }
    }
}
