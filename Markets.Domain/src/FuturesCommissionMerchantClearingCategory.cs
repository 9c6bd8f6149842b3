/*
 * Clearing category with one fixed identifier; it allows trading only with categories whose ID
 * differs from its own.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class FuturesCommissionMerchantClearingCategory:ClearingCategoryBase
{

		#region Public Properties
		private static readonly Guid itsID = new Guid("61751542-F5FD-45A8-BA3F-6A2A4427EBD0");

		public override Guid ID
		{
			get { return itsID; }
		}

		public override bool CanTradeWith(IClearingCategory otherCategory)
		{
			// Two categories of this kind share the static ID and so can never trade with each
			// other.
			if (Equals(ID, otherCategory.ID)) return false;
			return true;
		}
		#endregion
		public override IClearingCategory Clone()
		{
			return (new FuturesCommissionMerchantClearingCategory());
		}

	}
}
