using System;

namespace Common.Domain
{
	/// <summary>
	/// Integer identifier standing for "no id yet"; its value is 0.
	/// </summary>
	[Serializable]
	public class NullIntUID : IntUID
	{
		#region Construction

		public NullIntUID() : base(0)
		{}

		#endregion
	}
}
