/*
 * Stands for a version not yet persisted, using the boxed int -1 as its Value. IsNull counts null,
 * or any version whose Value equals -1, as null.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class NullPersistedVersion : IPersistedVersion
	{
		#region IPersistedVersion Members

		public object Value
		{
			get { return -1; }
		}

		#endregion

		public static bool IsNull(IPersistedVersion version)
		{
			if (object.ReferenceEquals(version, null))
				return true;

			// Boxed int equality matches only an int -1; a long -1 is not equal.
			return version.Value.Equals(-1);
		}
	}
}
