/*
 * Null-object trade venue whose ID and description are shared null objects. Clone just returns a
 * fresh instance.
 */
using System;
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	[Serializable]
	public class NullTradeVenue : ITradeVenue, ICustomCloneable<ITradeVenue>
	{
		#region ICustomCloneable<ITradeVenue>

		public ITradeVenue Clone()
		{
			return new NullTradeVenue();
		}

		#endregion

		#region Public Properties

		public virtual IUID ID
		{
			get { return theID; }
		}

		public virtual IString Description
		{
			get { return theDescription; }
		}

		#endregion

		#region Non-shared Fields

		/// <summary>
		/// Static despite the region name, so all instances return the same ID and description
		/// objects.
		/// </summary>
		private static readonly NullStringUID theID = new NullStringUID();
		private static readonly NullString theDescription = new NullString();

		#endregion
	}
}
