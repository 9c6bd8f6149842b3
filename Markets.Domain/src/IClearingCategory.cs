/*
 * A clonable clearing category with a Guid identity that decides whether it may trade with another
 * category.
 */
using System;
using Common.Framework;

namespace Markets.Domain
{
	public interface IClearingCategory : ICustomCloneable<IClearingCategory>
	{
		bool CanTradeWith(IClearingCategory otherCategory);
		Guid ID { get; }
	}
}
