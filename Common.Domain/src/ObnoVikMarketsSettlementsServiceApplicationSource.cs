/*
 * An application source whose Value is always
 * ApplicationSourceType.ObnoVikMarketsSettlementsService; it adds no state or behavior of its own.
 */
namespace Common.Domain
{
    /// <summary>
    /// Identifies the ObnoVikMarketsSettlementsService entry in ApplicationSourceType.
    /// </summary>
    [System.Serializable]
    public class ObnoVikMarketsSettlementsServiceApplicationSource : ApplicationSourceBase
    {
        #region Properties

        #region Public
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.ObnoVikMarketsSettlementsService; }
        }
        #endregion

        #endregion
    }
}
