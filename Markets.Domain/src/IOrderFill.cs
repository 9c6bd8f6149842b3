/*
 * Record of an order fill: who ordered and who filled it, its price and quantity, and how much of
 * the total size remains.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IOrderFill
	{
		NonEmptyString Description { get; }
		NonEmptyString FilledBy { get; }
		IUID ID { get; }
		NonEmptyString OrderedBy { get; }
		IDecimal Price { get; }
		IDecimal Quantity { get; }
		IDecimal RemainingSize { get; }
		IDecimal TotalSize { get; }
	}
}
