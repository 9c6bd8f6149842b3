using System;

namespace Markets.Domain
{
    /// <summary>
    /// Implements IDeltaStrategy by returning zero for delta and gamma.
    /// </summary>
    [Serializable]
    public class NullDeltaStrategy : IDeltaStrategy
    {
        /// <summary>
        /// Static and readonly, so every call and every instance returns 0 no matter which spread
        /// is passed, including null.
        /// </summary>
        private static readonly double itsDelta = 0;
        private static readonly double itsGamma = 0;

        /// <summary>
        /// Returns zero.
        /// </summary>
        /// <returns>Zero.</returns>
        public double GetDelta(ISpread spread)
        {
            return itsDelta;
        }

        /// <summary>
        /// Returns zero.
        /// </summary>
        /// <returns>Zero.</returns>
        public double GetGamma(ISpread spread)
        {
            return itsGamma;
        }
    }
}
