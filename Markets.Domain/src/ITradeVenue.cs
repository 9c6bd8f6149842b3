/*
 * A clonable trade venue with an identifier and a description.
 */
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	public interface ITradeVenue : ICustomCloneable<ITradeVenue>
	{
		IUID ID { get; }
		IString Description { get; }
	}
}
