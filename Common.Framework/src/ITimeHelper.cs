/*
 * Time utilities behind an interface: elapsed milliseconds, days in a month, conversions to local
 * time and the current time.
 */
using System;
using Common.Framework;

namespace Common.Framework
{
  public interface ITimeHelper
  {
    long CalculateMillisecondsPassed(DateTime originalTime, DateTime moreRecentTime);
    int DetermineNumberOfDaysInMonth(DateTime date);
		DateTime ConvertToLocal(DateTime sourceTime, string sourceID);
		DateTime ConvertUtcToLocal(DateTime sourceTime);
    DateTime Now { get; }
  }
}
