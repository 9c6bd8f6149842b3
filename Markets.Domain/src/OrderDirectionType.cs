/*
 * Order direction enum in which Buy is zero and Sell is one.
 */
namespace Markets.Domain
{
	public enum OrderDirectionType
	{
		Buy = 0,
		Sell
	}
}
