/*
 * Represents a named holiday on a set date, rejects null arguments and derives its day of the year
 * from the date.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class Holiday : IHoliday
	{	
		public Holiday(NonEmptyString name, NonDefaultDate date)
		{
			if(theLog.IsTraceEnabled)
				theLog.Trace("[Holiday] called");
			// Both checks run before any field is assigned, so a Holiday never holds a null name
			// or date.
			if(ReferenceEquals(name, null))
				throw new ArgumentNullException("name");
			if(ReferenceEquals(date, null))
				throw new ArgumentNullException("date");
				
			itsName = name;
			itsDate = date;
		}
		
		public virtual NonDefaultDate Date
		{ 
			get { return itsDate; } 
		}

		/// <summary>
		/// DateTime.DayOfYear runs from 1 to 366, so the cast to PositiveInteger always receives a
		/// value of at least 1.
		/// </summary>
		public virtual PositiveInteger DayOfYear
		{
			get { return (PositiveInteger)itsDate.Value.DayOfYear; }
		}
				
		public virtual NonEmptyString Name
		{
			get { return itsName; }
		}
		
		public override String ToString()
		{
			return string.Format("Name: {0}, Date: {1}", itsName, itsDate);
		}
		
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(Holiday));
		private readonly NonEmptyString itsName;
		private readonly NonDefaultDate itsDate;
	}
}
