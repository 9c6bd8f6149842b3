/*
 * An application source whose Value is always ApplicationSourceType.Generic; it adds no state or
 * behavior of its own.
 */
namespace Common.Domain
{
    [System.Serializable]
    public class GenericApplicationSource : ApplicationSourceBase
    {
        #region Properties

        #region Public
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.Generic; }
        }
        #endregion

        #endregion
    }
}
