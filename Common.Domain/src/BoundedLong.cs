/*
 * Wraps a long that must lie within an inclusive range, checked after the base has stored it.
 */
using System;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class BoundedLong : NormalLong
	{
		#region Public

		#region Constructors
		
		public BoundedLong(long value, long minimum, long maximum)
			: base(value)
		{
			// Both bounds are inclusive: with minimum 5 and maximum 10, the values 5 and 10 pass,
			// while 4 and 11 throw.
			if (value < minimum || value > maximum)
				throw new ArgumentOutOfRangeException("value");
		}
		#endregion
		#endregion
	}

	#endregion
}
