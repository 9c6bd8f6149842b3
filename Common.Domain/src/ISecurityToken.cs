/*
 * Security token exposed as a plain string.
 */
namespace Common.Domain
{
    public interface ISecurityToken
    {
        string Token { get; }
    }
}
