/*
 * Wraps a non-empty string identifier in an object that can be used as a named lock target. The
 * identifier is stored once in the constructor, is read through ID and is returned by ToString.
 */
#region usings

using System;
using Common.Logging;

#endregion

namespace Common.Framework
{
	[Serializable]
	public class SynchronizationLockObject
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (SynchronizationLockObject));

		#endregion

		#region Private Data

		private string itsID;

		#endregion

		#region Constructors

		public SynchronizationLockObject(string idThatIsTypicallyTheNameOfVariableBeingLocked)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("SynchronizationLockObject(string id) called");
			// Null and empty ids are rejected, so the stored id is never null or empty.
			if (string.IsNullOrEmpty(idThatIsTypicallyTheNameOfVariableBeingLocked))
				throw new ArgumentException("id cannot be null or empty");

			if (theLog.IsDebugEnabled) theLog.DebugFormat("id: " + idThatIsTypicallyTheNameOfVariableBeingLocked);

			itsID = idThatIsTypicallyTheNameOfVariableBeingLocked;
		}

		#endregion

		#region Properties

		public virtual string ID
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("ID getter called");

				return itsID;
			}
		}

		#endregion

		#region Others

		public override string ToString()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("ToString() called");

			// Returns ID rather than the field, so a subclass that overrides ID also changes
			// ToString.
			return ID;
		}

		#endregion
	}
}
