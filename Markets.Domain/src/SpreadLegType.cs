/*
 * The kind of a spread leg: Call is zero, then Put and Future.
 */
namespace Markets.Domain
{
	public enum SpreadLegType
	{
		Call = 0,
		Put,
		Future
	}
}
