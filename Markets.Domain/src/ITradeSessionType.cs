/*
 * A kind of trade session given as a short code and its display value.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface ITradeSessionType
	{
		IString Code { get; }
		IString Value { get; }
	}
}
