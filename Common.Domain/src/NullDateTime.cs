using System;
using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class NullDateTime : SimpleDateTime
	{
		/// <summary>
		/// Initializes a new instance of the NullDateTime class.
		/// </summary>
		public NullDateTime() : base(Common.Framework.MinimumDateTime.Value)
		{
		}
		
		/// <summary>
		/// Instance property
		/// </summary>
		public static NullDateTime Instance
		{
			get
			{
				return LazyFactory.Get<NullDateTime>(ref theInstance);
			}
		}
		
		public static bool IsNull(IDateTime dateTime)
		{
			if (object.ReferenceEquals(dateTime, null))
				return true;
			
			return dateTime.Value.Equals(MinimumDateTime.Value) || dateTime.Value.Equals(DateTime.MinValue);
		}

		private static NullDateTime theInstance;
	}
}
