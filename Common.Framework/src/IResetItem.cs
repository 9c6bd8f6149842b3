/*
 * Resets the single item found at the given integer position.
 */
namespace Common.Framework
{
	public interface IResetItem
	{
		void ResetItem(int position);
	}
}
