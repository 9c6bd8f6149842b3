/*
 * Reports the framework string "3.5" and loads the System.Data.Linq assembly by its full name,
 * which throws when that assembly cannot be resolved.
 */
namespace Common.Framework
{
    using System.Reflection;

    public class FrameworkThreePointFive : FrameworkBase
    {
        #region Properties

        public override string FrameworkString
        {
            get { return "3.5"; }
        }

        #endregion

        #region Methods

        protected override void LoadFrameworkDependentClass()
        {
            Assembly.Load("System.Data.Linq, Version=3.5.0.0, Culture=neutral, PublicKeyToken=B77A5C561934E089");
        }
        #endregion
    }
}
