/*
 * Decides from state whether a cache refresh is due, and refreshes.
 */
namespace Common.Framework
{
	public interface ICacheStrategy<in TState>
	{
		void Refresh(TState state);
		bool ShouldRefresh(TState state);
	}
}
