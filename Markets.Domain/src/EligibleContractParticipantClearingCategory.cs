/*
 * A clearing category that may trade with any other category. Every instance shares one fixed
 * GUID.
 */
#region Using Directives
using Common.Framework;

using System;
#endregion

namespace Markets.Domain
{
    [Serializable]
    public class EligibleContractParticipantClearingCategory : ClearingCategoryBase
    {
        #region Public Members
        public override Guid ID
        {
            get { return itsID; }
        }

        public override bool CanTradeWith(IClearingCategory otherCategory)
        {
            // Returns true for every argument, null included, since the argument is never
            // examined.
            return true;
        }

        public override IClearingCategory Clone()
        {
            // There is no per-instance state to copy, so a fresh instance serves as the clone.
            return new EligibleContractParticipantClearingCategory();
        }
        #endregion

        #region Construction
        public EligibleContractParticipantClearingCategory()
        {
        }
        #endregion

        #region Private Members
        private static readonly Guid itsID = new Guid("D768F482-193F-489B-93C0-8B97E3EAC433");
        #endregion
    }
}
