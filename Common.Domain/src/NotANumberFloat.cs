using System;

namespace Common.Domain
{
	/// <summary>
	/// The not-a-number IFloat: its value is float.MinValue, which FloatFactory maps back to it; it
	/// sorts below every number.
	/// </summary>
	[Serializable]
	public class NotANumberFloat : IFloat
	{
		#region IFloat Members
		public virtual float Value
		{
			get { return float.MinValue; }
		}

		public virtual int CompareTo(object obj)
		{
			if (ReferenceEquals(obj, null))
				return 1;
			return obj is NotANumberFloat ? 0 : -1; // NaN is the least value
		}
		#endregion

		public override string ToString()
		{
			return "NaN";
		}
	}
}
