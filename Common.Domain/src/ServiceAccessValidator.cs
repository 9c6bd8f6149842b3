using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet
	
	/// <summary>
	/// Throttles each user to one permitted access per access-limit window, measured from their
	/// last permitted access.
	/// </summary>
	public class ServiceAccessValidator : IAccessValidator
	{
		#region Logging
	
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(ServiceAccessValidator));

		#endregion

		#region Public

		#region Constructors
		
		public ServiceAccessValidator(ZeroOrGreaterInteger accessLimitInSeconds, ITimeHelper timeHelper)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ServiceAccessValidator] called");

			// disallow nulls
			if (object.ReferenceEquals(accessLimitInSeconds, null))
				throw new ArgumentNullException("accessLimitInSeconds");

			if (object.ReferenceEquals(timeHelper, null))
				throw new ArgumentNullException("timeHelper");

			itsAccessLimitInSeconds = accessLimitInSeconds;
			itsTimeHelper = timeHelper;
		}
		#endregion

		#region Methods

		public virtual bool IsAccessPermitted(IUID username, DateTime accessTime)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsAccessPermitted] called");

			lock (itsAccessLock)
			{
			// if the user is not present in the list, this means they have never requested any services, so we permit the request
			if (AccessTable.ContainsKey(username) == false)
			{
				// The first access is stamped with the helper's clock, not accessTime, so the two
				// time sources must agree.
				AccessTable[username] = itsTimeHelper.Now;
				return true;
			}
			// we use the last time they accessed the service to determine if the incoming access time falls within the access
			// limit (in seconds) after that last access; if it does, the user is attempting to get data faster than the
			// permitted limit
			else
			{
				// Example with a 10 s limit: last access at 12:00:00 rejects 12:00:09 and permits
				// 12:00:10. Rejected calls do not move the stamp.
				if (AccessTable[username].AddSeconds(AccessLimit.Value) > accessTime)
				{
					return false;
				}
				else
				{
					// Only permitted accesses update the stamp, so a user calling too often is not
					// locked out for longer.
					AccessTable[username] = accessTime;
					return true;
				}
			}
			}
		}

		#endregion
		#endregion

		#region Protected
		protected virtual ZeroOrGreaterInteger AccessLimit
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[AccessLimit] called");
				return itsAccessLimitInSeconds;
			}
		}

		/// <summary>
		/// The table is created on first use and lives as long as this validator; entries are never
		/// removed.
		/// </summary>
		protected virtual IDictionary<IUID, DateTime> AccessTable
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[AccessTable] called");
			    if (object.ReferenceEquals(itsAccessTable, null))
					Interlocked.CompareExchange<IDictionary<IUID, DateTime>>(ref itsAccessTable, new ConcurrentDictionary<IUID, DateTime>(), null);
				return itsAccessTable;
			}
		}
		#endregion

		#region Data Members
		private IDictionary<IUID, DateTime> itsAccessTable;
		private readonly object itsAccessLock = new object();
		private ZeroOrGreaterInteger itsAccessLimitInSeconds;
		private ITimeHelper itsTimeHelper;
		#endregion
	}
	#endregion
}
