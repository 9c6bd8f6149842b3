namespace Common.Domain
{
    /// <summary>
    /// Factory for credentials that supports <see cref="ImpersonationContext">impersonation</see>.
    /// </summary>
    public class ImpersonatorAuthenticationCredentialsFactory : IAuthenticationTokenFactory
    {

        /// <summary>
        /// Produces the impersonating credential type that Copy uses in CreatePossiblyImpersonated.
        /// </summary>
        public virtual IAuthenticationCredentials Create(TrimmedAndUppercasedStringUID userName, IString password)
        {
            return new ImpersonatorAuthenticationCredentials(userName, password);
        }
    }
}
