/*
 * A version whose Equals accepts any version at or above itself, which turns equality into a
 * minimum-version check.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class MinimumVersion : SimpleVersion
    {
        #region Constructors
        public MinimumVersion(IString version)
            : base(version)
        {
        }
        public MinimumVersion(Version version)
            : base(version)
        {
        }
        #endregion

        #region Methods
        #region Public
        public override bool Equals(IVersion other)
        {
            // Example: a MinimumVersion of 2.0 equals 2.0 and 2.1, but not 1.9, because CompareTo
            // returns a value above zero in that case.
            return CompareTo(other) <= 0;
        } 
        #endregion
        #endregion
    }
}
