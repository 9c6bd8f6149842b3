using System;
using System.ServiceModel;
namespace Common.Framework
{
	/// <summary>
	/// For information, <see cref="FrameworkBase"/>.
	/// </summary>
	public class FrameworkThree : FrameworkBase
	{
		/// <summary>
		/// For information, <see cref="FrameworkBase.FrameworkString"/>.
		/// </summary>
		public override String FrameworkString
		{
			// The base class uses this label to name the framework version that this class checks
			// for.
			get { return "3.0"; }
		}

		/// <summary>
		/// For information, <see cref="FrameworkBase.LoadFrameworkDependentClass"/>.
		/// </summary>
		protected override void LoadFrameworkDependentClass()
		{
			// Building a WCF binding forces the framework-dependent assembly to load. If that
			// assembly is missing, the load fails here. The object itself is thrown away.
			new BasicHttpBinding();
		}
	}
}
