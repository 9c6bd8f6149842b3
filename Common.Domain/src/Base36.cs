using System;
using System.Text;

namespace Common.Domain
{
	/// <summary>
	/// A long written in base 36 (digits 0-9 then A-Z), with a leading '-' when negative.
	/// </summary>
	[Serializable]
	public class Base36 : IEquatable<Base36>
	{
		#region Construction

		public Base36(long value)
		{
			itsValue = value;
		}

		#endregion

		#region Properties

		public virtual long Value
		{
			get { return itsValue; }
		}

		#endregion

		#region Methods

		public virtual bool Equals(Base36 other)
		{
			return !ReferenceEquals(other, null) && itsValue == other.Value;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Base36);
		}

		public override int GetHashCode()
		{
			return itsValue.GetHashCode();
		}

		public override string ToString()
		{
			// The magnitude is taken as unsigned so that long.MinValue can be written too.
			ulong remainder = itsValue < 0 ? (ulong)(-(itsValue + 1)) + 1 : (ulong)itsValue;
			StringBuilder text = new StringBuilder();
			do
			{
				text.Insert(0, theDigits[(int)(remainder % 36)]);
				remainder /= 36;
			} while (remainder > 0);
			if (itsValue < 0) text.Insert(0, '-');
			return text.ToString();
		}

		#endregion

		#region Member Data

		const string theDigits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		long itsValue;

		#endregion
	}
}
