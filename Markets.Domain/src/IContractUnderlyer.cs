/*
 * Extends an underlyer with its own contract date and the contract date of what it underlies.
 */
namespace Markets.Domain
{
	public interface IContractUnderlyer : IUnderlyer
	{
		IContractDate Contract { get; }
		IContractDate UnderlyingContract { get; }
	}
}
