using Common.Exception;


namespace Common.Domain
{
    /// <summary>
    /// Checks a security token.
    /// </summary>
    public interface ISecurityTokenValidator
    {
        /// <summary>
        /// If token is invalid then Exception is thrown.
        /// </summary>
        /// <exception cref="InvalidTokenException">Thrown if token is invalid.</exception>
        void Validate(ISecurityToken token);
    }
}
