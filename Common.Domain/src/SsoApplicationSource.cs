/*
 * An application source whose Value is always ApplicationSourceType.SSO, and whose ToString
 * returns a fixed display text instead of the base class result.
 */
namespace Common.Domain
{
    [System.Serializable]
    public class SsoApplicationSource : ApplicationSourceBase
    {
        #region Properties

        #region Public
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.SSO; }
        }
        #endregion

        #endregion

        #region Methods
        #region Public
        public override string ToString()
        {
            return "SSO Enabled Application";
        }
        #endregion
        #endregion
    }
}
