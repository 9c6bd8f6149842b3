/*
 * An application source whose Value is always ApplicationSourceType.ObnoVikMarketsSheetService,
 * with no state or behavior of its own.
 */
namespace Common.Domain
{
    /// <summary>
    /// Identifies the ObnoVikMarketsSheetService entry in ApplicationSourceType.
    /// </summary>
    [System.Serializable]
    public class ObnoVikMarketsSheetServiceApplicationSource : ApplicationSourceBase
    {
        #region Properties

        #region Public
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.ObnoVikMarketsSheetService; }
        }
        #endregion

        #endregion
    }
}
