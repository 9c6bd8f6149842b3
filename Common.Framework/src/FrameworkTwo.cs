/*
 * Framework description that reports the string "2.0"; its dependent-class load only builds an
 * empty List<object>.
 */
using System.Collections.Generic;

namespace Common.Framework
{
	public class FrameworkTwo : FrameworkBase
	{
		#region Overrides of FrameworkBase

		public override string FrameworkString
		{
			get { return "2.0"; }
		}

		protected override void LoadFrameworkDependentClass()
		{
			var list = new List<object>();
		}

		#endregion
	}
}
