using System;

namespace Markets.Domain
{
    /// <summary>
    /// Selects the first non-future leg in the given <see cref="ISpread"/> object.  If none exist then
    /// the first leg is selected.
    /// </summary>
    public class UserPreferenceSpreadLegFinder
    {
        /// <summary>
        /// <para>
        /// Finds the first non-future leg.
        /// </para>
        /// </summary>
        /// <param name="spread">Spread containing legs for which to search.</param>
        /// <returns>First non-future spread leg, or the first leg if all legs are futures.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="spread"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown if <paramref name="spread"/> does not contain any legs.
        /// </exception>
        public ISpreadLeg FindLegToBasePreferencesOn(ISpread spread)
        {
            if (spread == null)
            {
                throw new ArgumentNullException("spread");
            }
            // An empty spread is rejected up front, which is why the fallback Legs[0] below can
            // always be reached safely.
            if (spread.Legs.Count <= 0)
            {
                throw new ArgumentException("The spread argument must have at least one spread leg.");
            }

            // Legs are scanned in list order and the first non-future leg wins, so leg order
            // decides the result.
            foreach (ISpreadLeg spreadLeg in spread.Legs)
            {
                if (spreadLeg.LegType != SpreadLegType.Future)
                {
                    return spreadLeg;
                }
            }

            // This is reached only when every leg is a future.
            return spread.Legs[0];
        }
    }
}
