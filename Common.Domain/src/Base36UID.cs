/*
 * Identifier whose value is a Base36 built from a Guid rather than the Guid itself; the
 * parameterless constructor draws a new random Guid and chains to the Guid constructor.
 */
using System;

using Common.Logging;

namespace Common.Domain
{
	[Serializable]
	public class Base36UID : GuidUID
	{
		#region Construction

		public Base36UID() : this(Guid.NewGuid())
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Base36UID] called");
		}

		public Base36UID(Guid guid)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Base36UID](guid) called");
			// Only the first eight bytes of the Guid's byte array become the Int64 given to
			// Base36; the other eight are dropped.
			itsValue = new Base36(BitConverter.ToInt64(guid.ToByteArray(), 0));
		}

		#endregion

		#region Properties

		public override object Value
		{ 
			get
			{
				return itsValue;
			}
		}

		#endregion

		#region Member Data

		Base36 itsValue;
		static readonly ILog theLog = new LoggerManager().GetLogger(typeof(Base36UID));

		#endregion
	}
}
