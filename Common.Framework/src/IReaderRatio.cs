/*
 * Exposes a reader's width, height and its percentage of screen height, all read-only.
 */
namespace Common.Framework
{
	public interface IReaderRatio
	{
		int Height { get; }
		double PercentageToScreenHeight { get; }
		int Width { get; }
	}
}
