/*
 * Finds the base underlying instrument for a given instrument.
 */
namespace Markets.Domain
{
	public interface IUnderlyingInstrumentFinder
	{
		IInstrument FindBaseUnderlyingInstrument(IInstrument instrument);
	}
}
