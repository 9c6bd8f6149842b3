using System;

namespace Markets.Domain
{
	/// <summary>
	/// Base of the clearing categories: each has a fixed ID and decides whom it can trade with.
	/// </summary>
	[Serializable]
	public abstract class ClearingCategoryBase : IClearingCategory
	{
		public abstract Guid ID { get; }

		public abstract bool CanTradeWith(IClearingCategory otherCategory);

		public abstract IClearingCategory Clone();
	}
}
