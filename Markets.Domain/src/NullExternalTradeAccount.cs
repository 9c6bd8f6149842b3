/*
 * Null-object external trade account that reports int.MaxValue as its clearing firm code.
 */
using Common.Domain;

namespace Markets.Domain
{
	public class NullExternalTradeAccount : NullTradeAccount,
		IExternalTradeAccount
	{
		public PositiveInteger ClearingFirmCode
		{
			get { return new PositiveInteger(int.MaxValue); }
		}
	}
}
