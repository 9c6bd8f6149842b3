/*
 * Wraps a float as an IFloat ordered by value, with null and NotANumberFloat both ranking below
 * every NormalFloat.
 */
using System;

namespace Common.Domain
{
	/// <summary>
	/// An IFloat holding a number, ordered by value above not-a-number.
	/// </summary>
	[Serializable]
	public class NormalFloat : IFloat
	{
		#region Constructors
		public NormalFloat(float value)
		{
			itsValue = value;
		}
		#endregion

		#region IFloat Members
		public virtual float Value
		{
			get { return itsValue; }
		}

		public virtual int CompareTo(object obj)
		{
			IFloat other = obj as IFloat;
			// The as-cast turns a non-IFloat argument into null, so comparing 2.5f with a string
			// also yields 1.
			if (ReferenceEquals(other, null) || other is NotANumberFloat)
				return 1;
			return itsValue.CompareTo(other.Value);
		}
		#endregion

		public override string ToString()
		{
			return itsValue.ToString();
		}

		#region Fields
		private float itsValue;
		#endregion
	}
}
