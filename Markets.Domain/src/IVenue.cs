/*
 * A venue described by a code, a description and its exchange.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IVenue
	{
		IString Code { get; }
		IString Description { get; }
		IString Exchange { get; }
	}
}
