/*
 * Links the identifier of a trade leg's original version to the identifier of its new version.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface ITradeLegVersion
	{
		GuidUID NewVersion { get; }
		GuidUID OriginalVersion { get; }
	}
}
