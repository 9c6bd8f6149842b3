/*
 * Wraps a long as an ILong with value-based equality, ordering and hashing. A null argument ranks
 * below it and is never equal, and no not-a-number case is handled.
 */
using System;

namespace Common.Domain
{
	/// <summary>
	/// An ILong holding a value, compared and hashed by that value.
	/// </summary>
	[Serializable]
	public class NormalLong : ILong
	{
		#region Constructors
		public NormalLong(long value)
		{
			itsValue = value;
		}
		#endregion

		#region ILong Members
		public virtual long Value
		{
			get { return itsValue; }
		}

		public virtual bool Equals(ILong other)
		{
			return !ReferenceEquals(other, null) && itsValue == other.Value;
		}

		public virtual int CompareTo(ILong other)
		{
			if (ReferenceEquals(other, null))
				return 1;
			return itsValue.CompareTo(other.Value);
		}
		#endregion

		#region Equals & GetHashCode & ToString
		public override bool Equals(object obj)
		{
			// Anything that is not an ILong becomes null through the as-cast and is unequal.
			return Equals(obj as ILong);
		}

		public override int GetHashCode()
		{
			return itsValue.GetHashCode();
		}

		public override string ToString()
		{
			return itsValue.ToString();
		}
		#endregion

		#region Fields
		private long itsValue;
		#endregion
	}
}
