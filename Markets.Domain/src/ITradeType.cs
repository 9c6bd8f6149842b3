/*
 * A trade type identified only by a string code, with no other members.
 */
namespace Markets.Domain
{
	public interface ITradeType
	{
		string Code { get; }
	}
}
