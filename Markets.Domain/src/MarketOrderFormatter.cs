/*
 * Builds a two-line text summary of a market order. The security type of the quoted instrument
 * selects either an option layout that includes the strike or a futures layout, and
 * caller-supplied display factories format the price and strike per product code.
 */
using System;

using Common.Domain;

using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class MarketOrderFormatter
	{
    	public MarketOrderFormatter()
    	{
   			if(theLog.IsTraceEnabled)
   				theLog.Trace("[MarketOrderFormatter] called");
    	}

    	public virtual string ToString(MarketOrder order, IPriceDisplayFactory futuresFactory, IPriceDisplayFactory optionsFactory, IPriceDisplayFactory strikeFactory)
    	{
			if(theLog.IsTraceEnabled)
				theLog.Trace("[ToString] called");
			
			// Any security type other than OptionSecurityType.Instance takes the futures layout,
			// and that path never uses optionsFactory or strikeFactory.
			return OptionSecurityType.Instance.Equals(order.Quote.Instrument.SecurityType) ? ToOptionStringDisplay(order, optionsFactory, strikeFactory) : ToFutureStringDisplay(order, futuresFactory);
    	}
    	
    	protected virtual string ToFutureStringDisplay(MarketOrder order, IPriceDisplayFactory futuresFactory)
    	{
    		if(theLog.IsTraceEnabled)
				theLog.Trace("[ToFutureStringDisplay] called");

    		// RawDecimalFactory wraps the raw quote price, and the factory receives it together
    		// with the product code to decide how the number is shown.
    		IPriceDisplay price = futuresFactory.Create(RawDecimalFactory.Instance.Create(order.Quote.Price), order.Quote.Instrument.Product.Code);
    		// Index 0 is the newline. The first line therefore reads direction, size, product and
    		// contract code, and the short leg type; the second line holds the formatted price.
    		return string.Format("{1}: {2} {3} {4}{0}Price: {5}", Environment.NewLine, order.Direction, order.Size, order.Quote.Instrument.ProductCodeAndContractCode, new SpreadLegTypeFactory().ToShortString(order.Quote.LegType), price);
    	}
    	
    	protected virtual string ToOptionStringDisplay(MarketOrder order, IPriceDisplayFactory optionsFactory, IPriceDisplayFactory strikeFactory)
    	{
    		if(theLog.IsTraceEnabled)
				theLog.Trace("[ToOptionStringDisplay] called");

    		IPriceDisplay price = optionsFactory.Create(RawDecimalFactory.Instance.Create(order.Quote.Price), order.Quote.Instrument.Product.Code);
    		IPriceDisplay strike = strikeFactory.Create(RawDecimalFactory.Instance.Create(order.Quote.Strike), order.Quote.Instrument.Product.Code);
    		// Same layout as the futures text, with the formatted strike inserted between the
    		// product and contract code and the leg type.
    		return string.Format("{1}: {2} {3} {4} {5}{0}Price: {6}", Environment.NewLine, order.Direction, order.Size, order.Quote.Instrument.ProductCodeAndContractCode, strike, new SpreadLegTypeFactory().ToShortString(order.Quote.LegType), price);
    	}
		
    	private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(MarketOrderFormatter));
	}
}
