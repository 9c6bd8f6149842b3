/*
 * Pairs two DaylightSavingsTimeChange objects, one stored as the daylight saving change and one as
 * the non-daylight saving change, and exposes them through IDaylightSavingsTimeAdjustment. Both
 * are required, fixed after construction, and returned typed as IDaylightSavingsTimeChange.
 */
#region usings

using System;
using Common.Logging;

#endregion

namespace Common.Framework
{
	[Serializable]
	public class DaylightSavingsTimeAdjustment : IDaylightSavingsTimeAdjustment
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (DaylightSavingsTimeAdjustment));

		#endregion

		#region Private Data

		private DaylightSavingsTimeChange itsDaylightSavingsTimeChange;
		private DaylightSavingsTimeChange itsNonDaylightSavingsTimeChange;

		#endregion

		#region Constructors

		public DaylightSavingsTimeAdjustment(DaylightSavingsTimeChange daylightSavingsTimeChange,
		                                     DaylightSavingsTimeChange nonDaylightSavingsTimeChange)
		{
			// Both arguments are checked before anything is stored, so neither property can ever
			// return null.
			if (ReferenceEquals(daylightSavingsTimeChange, null))
				throw new ArgumentNullException("daylightSavingsTimeChange");

			if (ReferenceEquals(nonDaylightSavingsTimeChange, null))
				throw new ArgumentNullException("nonDaylightSavingsTimeChange");

			if (theLog.IsDebugEnabled) theLog.DebugFormat("[DaylightSavingsTimeAdjustment] daylightSavingsTimeChange: {0}; nonDaylightSavingsTimeChange: {1}", daylightSavingsTimeChange, nonDaylightSavingsTimeChange);
				
			itsDaylightSavingsTimeChange = daylightSavingsTimeChange;
			itsNonDaylightSavingsTimeChange = nonDaylightSavingsTimeChange;
		}

		#endregion

		#region Properties

		public virtual IDaylightSavingsTimeChange DaylightSavingsTimeChange
		{
			get { return itsDaylightSavingsTimeChange; }
		}

		public virtual IDaylightSavingsTimeChange NonDaylightSavingsTimeChange
		{
			get { return itsNonDaylightSavingsTimeChange; }
		}

		#endregion
	}
}
