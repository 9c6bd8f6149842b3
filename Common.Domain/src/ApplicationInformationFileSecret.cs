/*
 * A string value object whose Value is always the same fixed text, whichever instance is used.
 */
namespace Common.Domain
{
    [System.Serializable]
    public class ApplicationInformationFileSecret : StringBase
    {
        #region Properties
        #region Public
        public override string Value
        {
            get { return "APPLICATION_INFORMATION_FILE_SECRET"; }
        } 
        #endregion
        #endregion
    }
}
