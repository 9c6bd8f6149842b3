/*
 * IString whose Value is always string.Empty, shared through Instance; IsNull treats a null
 * reference and any IString with a null or empty Value alike as null.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class NullString : StringBase
	{
		#region Methods

		public static bool IsNull(IString value)
		{
			if (Object.ReferenceEquals(value, null)) return true;
			return string.IsNullOrEmpty(value.Value);
		}

		#endregion

		#region Properties

		public override string Value
		{ 
			get
			{
				return string.Empty;
			}
		}

		public static NullString Instance
		{
			get
			{
				return theInstance;
			}
		}
		#endregion		

		#region Member Data

		static NullString theInstance = new NullString();

		#endregion
	}
}
