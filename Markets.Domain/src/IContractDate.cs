/*
 * A contract date with a code, a date and an MMY string, plus flags that class it as daily,
 * weekly, monthly, a strip, a calendar spread or an index. Implementations must give ordering and
 * equality so that contract dates can be sorted and compared.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IContractDate : IComparable<IContractDate>, IEquatable<IContractDate>
	{
		string Code { get; }
		IDateTime Date { get; }
		bool IsContractDatePriorToCutoff();
		bool IsCalendarStrip { get; }
		bool IsDaily { get; }
		bool IsDailyCalendarSpread { get; }
		bool IsGenericStrip { get; }
		bool IsIndex { get; }
		bool IsMonthly { get; }
		bool IsMonthlyCalendarSpread { get; }
		bool IsQuarterlyStrip { get; }
		bool IsWeekly { get; }
		bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear);
		string MMY { get; }
	}
}
