/*
 * Identifier whose Value is always the empty string; IsNull treats a null reference, or any IUID
 * whose Value prints as empty, as null, calling ToString on that Value.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class NullStringUID : UIDBase
	{
		#region Methods

		public static bool IsNull(IUID id)
		{
			if (Object.ReferenceEquals(id, null)) return true;
			return id.Value.ToString().Equals(string.Empty);
		}

		#endregion

		#region Properties

		public override object Value
		{ 
			get
			{
				return string.Empty;
			}
		}

		#endregion		

		#region Framework Overrides

		public override string ToString()
		{  
			return Value.ToString();
		}

		#endregion		
	}
}
