/*
 * Schedule generator that passes every NextRunTime call to an inner IScheduleGenerator and rejects
 * a null one at construction. The parameterless constructor supplies a FixedTimeScheduleGenerator
 * built with the arguments 0, 0, 0.
 */
using System;

namespace Common.Framework
{
	public class DayScheduleGenerator : IScheduleGenerator
	{
		public DayScheduleGenerator() : this(new FixedTimeScheduleGenerator(0, 0, 0))
		{
		}
		
		public DayScheduleGenerator(IScheduleGenerator scheduleGenerator)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DayOfWeekScheduleGenerator] called");
			if (ReferenceEquals(scheduleGenerator, null)) throw new ArgumentNullException("scheduleGenerator");

			itsScheduleGenerator = scheduleGenerator;
		}
		
		public virtual DateTime NextRunTime(DateTime fromTime)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NextRunTime] called");
			
			return itsScheduleGenerator.NextRunTime(fromTime);
		}

		IScheduleGenerator itsScheduleGenerator;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(DayScheduleGenerator));
	}
}
