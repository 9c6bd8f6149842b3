/*
 * States a data item can be in: unchanged, new, changed or deleted.
 */
namespace Common.Framework
{
	public enum DataStateIndicator
	{
		Unchanged,
		New,
		Changed,
		Deleted
	}
}
