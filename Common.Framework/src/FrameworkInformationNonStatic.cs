using System;
namespace Common.Framework
{
    /// <summary>
    /// This class provides methods and properties to gather .Net Framework data.
    /// </summary>
    [Serializable]
    public class FrameworkInformationNonStatic : FrameworkInformation
    {
        /// <summary>
        /// This is a per-instance cache. Each instance scans the registry once, independently of
        /// the static one in the base class.
        /// </summary>
        private IListWithListBehaviors<Version> itsInstalledFrameworks;

        #region Public Properties

        /// <summary>
        /// Returns all InstalledFramework versions found.
        /// </summary>
        public override IListWithListBehaviors<Version> InstalledFrameworks
        {
            // MostRecentFramework is still cached statically in the base class, even though this
            // list is per instance.
            get { return LazyFactory.Get(ref itsInstalledFrameworks, GetInstalledFrameworks); }
        }
        #endregion
    }
}
