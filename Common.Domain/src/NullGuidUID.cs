/*
 * Represents the empty Guid as an id; IsNull also matches any IUID whose string form equals the
 * empty Guid's.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class NullGuidUID : GuidUID
	{
		#region IUID Members

		public override object Value
		{
			get
			{
				return Guid.Empty;
			}
		}

		#endregion

		public static bool IsNull(IUID id)
		{
			return object.ReferenceEquals(id, null)
			            || object.Equals(id.ToString(), Guid.Empty.ToString());
		}
	}
}
