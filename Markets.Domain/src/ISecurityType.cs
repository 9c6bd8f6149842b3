/*
 * A security type given as a code and a readable description string.
 */
namespace Markets.Domain
{
	public interface ISecurityType
	{
		string Description { get; }
		string Code { get; }
	}
}
