/*
 * Creates a price display for a product code from either a decimal-shifted value or a raw decimal
 * value.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IPriceDisplayFactory
	{
		IPriceDisplay Create(IDecimalShiftedDecimal value, TrimmedAndUppercasedString productCode);
		IPriceDisplay Create(IRawDecimal value, TrimmedAndUppercasedString productCode);
	}
}
