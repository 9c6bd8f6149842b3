/*
 * SimpleDateTime fixed at DateTime.MaxValue. A shared instance is obtained through LazyFactory
 * using the static theInstance field, and the public constructor still allows separate copies.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class MaxDateTime : SimpleDateTime
	{
		#region Public

		#region Constructors
		
		public MaxDateTime()
			: base(DateTime.MaxValue)
		{
		}
		#endregion

		#region Properties
		
		public static MaxDateTime Instance
		{
			get { return LazyFactory.Get<MaxDateTime>(ref theInstance); }
		}
		#endregion
		
		#region Methods
		#endregion

		#region Data Members
		private static MaxDateTime theInstance;
		#endregion
		#endregion
	}

	#endregion
}
