/*
 * Implements ISecurityTokenValidator; Validate returns without inspecting the token or throwing.
 */
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public class SecurityTokenValidator : ISecurityTokenValidator
    {
        public void Validate ( ISecurityToken token )
        {
        }
    }
}
