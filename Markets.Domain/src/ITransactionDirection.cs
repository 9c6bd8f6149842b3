/*
 * Direction of a transaction, given as a full description and a short description.
 */
namespace Markets.Domain
{
	public interface ITransactionDirection
	{
		string Description { get; }
		string ShortDescription { get; }
	}
}
