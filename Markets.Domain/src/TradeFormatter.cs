/*
 * Builds one-line text summaries of trade legs. FormatToShortString chooses the path from the leg
 * type: futures use the future price display factory, and every other leg type goes through the
 * option path, which also formats the strike. Each price is turned into a raw decimal and handed
 * with the product code to the display factory, and the result is wrapped in a NormalString.
 */
using System;
using Common.Domain;
using Common.Framework;
using Common.Logging;

namespace Markets.Domain
{
  /// <summary>
  /// Formats trades based on their type.
  /// </summary>
  [Serializable]
  public class TradeFormatter
  {
    #region Private Fields
    private static ILog theLog = new LoggerManager().GetLogger(typeof(TradeFormatter));
    private static TradeFormatter theInstance;
    #endregion

    #region Public Properties
    public static TradeFormatter Instance
    {
      get { return LazyFactory.Get(ref theInstance); }
    }
    #endregion

    #region Public Methods
    public virtual IString FormatToShortString(ITradeLeg trade, IPriceDisplayFactory futureDisplay, IPriceDisplayFactory optionDisplay, IPriceDisplayFactory strikeDisplay)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[FormatForShortMessage] called");
      // Only Future takes the futures path, so for it optionDisplay and strikeDisplay are never
      // used, and for every other type futureDisplay is never used.
      if (trade.LegType == SpreadLegType.Future) return FormatFutureToShortString(trade, futureDisplay);
      return FormatOptionToShortString(trade, optionDisplay, strikeDisplay);
    }
    #endregion

    #region Protected Methods
    protected virtual IString FormatFutureToShortString(ITradeLeg trade, IPriceDisplayFactory futureDisplay)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[FormatFutureToShortString] called");
      // With quantity 5, product text "ES", contract code "Z9" and display "4500.25", this yields
      // "5 ES Z9 @ 4500.25".
      var formatString = "{0} {1} {2} @ {3}";
      var display = futureDisplay.Create(RawDecimalFactory.Instance.Create(trade.Price), trade.Product.Code);
      var formattedPrice = string.Format(formatString, trade.Quantity, trade.Product, trade.ContractDate.Code, display);
      return new NormalString(formattedPrice);
    }

    protected virtual IString FormatOptionToShortString(ITradeLeg trade, IPriceDisplayFactory optionDisplay, IPriceDisplayFactory strikeDisplay)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[FormatOptionToShortString] called");
      // Strike and leg letter sit together with no space: a strike shown as "4500" and a short
      // description of "C" give, for example, "5 ES Z9 4500C @ 12.5".
      var formatString = "{0} {1} {2} {3}{4} @ {5}";
      var display = optionDisplay.Create(RawDecimalFactory.Instance.Create(trade.Price), trade.Product.Code);
      var strikeDisplayVal = strikeDisplay.Create(RawDecimalFactory.Instance.Create(trade.StrikePrice), trade.Product.Code);
      var shortLegDescription = SpreadLegTypeFactory.Instance.ToShortString(trade.LegType);
      var formattedPrice = string.Format(formatString, trade.Quantity, trade.Product, trade.ContractDate.Code, strikeDisplayVal, shortLegDescription, display);
      return new NormalString(formattedPrice);
    }
    #endregion
  }
}
