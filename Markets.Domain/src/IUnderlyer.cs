/*
 * An underlying product with a positive price multiplier and a quantity.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IUnderlyer
	{
		IProduct Product { get; }
		PositiveDouble PriceMultiplier { get; }
		NormalDouble Quantity { get; }
	}
}
