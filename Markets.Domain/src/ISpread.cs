/*
 * A clonable spread that records when it changed, identified by a Guid and a name. It holds its
 * legs, its strip quantity and its prices, together with the pricing and delta strategies that
 * compute its values.
 */
using System;
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	public interface ISpread : IChangedTime, ICustomCloneable<ISpread>
	{
		Guid ID { get; }
		string Name { get; }

		SpreadLegCollection Legs { get; }
		IMoney Price { get; }
		IMoney TheoreticalPrice { get; }
		IPricingStrategy SpreadPricingStrategy { get; }
		IDeltaStrategy DeltaStrategy { get; }
		int StripQuantity { get; }
	}
}
