/*
 * Builds the expiration dates for a product's contract date under a given security type.
 */
namespace Markets.Domain
{
	public interface IInstrumentExpirationDateFactory
	{
		IInstrumentExpirationDate CreateFromContractDate(IProduct product, IContractDate date,ISecurityType securityType);
	}
}
