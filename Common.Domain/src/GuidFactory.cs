/*
 * Hands out one random Guid per key, created on first request and reused on later calls to the
 * same factory; string keys go through NonEmptyString and every key ends up as an int hash code,
 * so keys with colliding hashes share a Guid.
 */
using System;
using System.Collections.Generic;

using Common.Logging;

namespace Common.Domain
{
	[Serializable]
	public class GuidFactory
	{
		#region Methods

		public virtual Guid GetGuid(string key)
		{
			return GetGuid(new NonEmptyString(key));
		}

		public virtual Guid GetGuid(NonEmptyString key)
		{
			return GetGuid(key.GetHashCode());
		}

		public virtual Guid GetGuid(int key)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetGuid] called");
			if (!itsGuids.ContainsKey(key)) itsGuids[key] = Guid.NewGuid();
			return itsGuids[key];
		}

		#endregion
 
		#region Properties

		public virtual IEnumerable<Guid> Guids
		{
			get
			{
				// Returns a new list, a snapshot of the Guids issued so far.
				return new List<Guid>(itsGuids.Values);
			}
		}

		#endregion

		#region Member Data
 
		IDictionary<int,Guid> itsGuids = new Dictionary<int, Guid>();
		static ILog theLog = new LoggerManager().GetLogger(typeof(GuidFactory));

		#endregion
	}
}
