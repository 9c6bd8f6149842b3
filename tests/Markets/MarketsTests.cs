/*
 * Tests Markets.Domain through its public types: contract codes and month codes, instrument and
 * quote factories and collections, futures parameters and strike ranges, option parameters,
 * spreads and their strings, trades and orders, prices and displays, and code mappers. The nested
 * classes play what an application hands in: price displays, pricing and trade leg versions. The
 * helpers at the end build options, option parameters, spread legs and trade legs from fixed
 * values, so each test varies only what it checks. PriceDisplayFactoryInstance is static and
 * shared, so tests that format prices set it through SetDisplays first.
 */
namespace Tests.Markets
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using Common.Domain;
    using Common.Exception;
    using Common.Framework;
    using global::Markets.Domain;
    using Xunit;

    /// <summary>
    /// Markets.Domain: one test per job.
    /// </summary>
    public class MarketsTests
    {
        /// <summary>
        /// Shared by the tests and the helpers below, which only call its Create methods.
        /// </summary>
        private static readonly ContractDateFactory theContracts = new ContractDateFactory();

        /// <summary>Every code shape parses to its kind; month codes; front-month matching; ordering.</summary>
        [Fact]
        public void ContractCodesParseIntoTheirKinds()
        {
            // Input is trimmed and upper-cased. MMY is year and month, so H (March) of 15 gives
            // 201503.
            IContractDate monthly = theContracts.Create(" h15 ");
            Assert.True(monthly.IsMonthly);
            Assert.Equal("H15", monthly.Code);
            Assert.Equal("201503", monthly.MMY);
            Assert.True(theContracts.Create("F15.07").IsDaily);
            // A weekly code resolves to a single date, here 2 January 2015 for week 1 of F15.
            IContractDate weekly = theContracts.Create("F15.W1");
            Assert.True(weekly.IsWeekly);
            Assert.Equal(new DateTime(2015, 1, 2), weekly.Date.Value);
            // A calendar spread takes its date and MMY from its first leg, F15. So it dates to 1
            // January 2015 and matches front month F in 2015.
            IContractDate spread = theContracts.Create("F15/H15");
            Assert.True(spread.IsMonthlyCalendarSpread);
            Assert.Equal(new DateTime(2015, 1, 1), spread.Date.Value);
            Assert.Equal("201501", spread.MMY);
            Assert.True(spread.MatchesFrontMonth(new Month('F'), 2015));
            // The other code shapes: daily calendar spread, calendar strip, a quarter kept as
            // written, generic strip, index and monthly average period.
            Assert.True(theContracts.Create("F15.01/H15.01").IsDailyCalendarSpread);
            Assert.True(theContracts.Create("CAL.15").IsCalendarStrip);
            Assert.Equal("Q1.15", theContracts.Create("Q1.15").Code);
            Assert.True(theContracts.Create("F15-V15").IsGenericStrip);
            Assert.True(theContracts.Create("IX00").IsIndex);
            Assert.IsType<MonthlyAveragePeriodContractDate>(theContracts.Create("AVGPD"));
            // A code that fits no shape gives NullContractDate.Instance instead of throwing;
            // CreateAndThrowIfInvalid is the throwing form.
            Assert.Equal(NullContractDate.Instance, theContracts.Create("ABCD"));
            Assert.Throws<ArgumentException>(() => theContracts.CreateAndThrowIfInvalid("ABCD"));
            using (var stream = new MemoryStream())
            {
                // The spread must survive a BinaryFormatter round trip, both under Equals and in
                // its Date.
                new BinaryFormatter().Serialize(stream, spread);
                stream.Position = 0;
                IContractDate copy = (IContractDate)new BinaryFormatter().Deserialize(stream);
                Assert.Equal(spread, copy);
                Assert.Equal(spread.Date, copy.Date);
            }

            // Month codes run F through Z, so 'h' is month 3 and Z is December. Full names and
            // abbreviations of at least three letters also give codes, as 'Sept' gives U.
            Assert.Equal(3, MonthDateToMonthCode.GetMonth("h"));
            Assert.Equal("December", MonthDateToMonthCode.GetFullMonthFromCode("Z"));
            Assert.Equal("U", MonthDateToMonthCode.GetMonthCodeFromFullOrAtLeastThreeLetterAbbreviatedMonth("Sept"));
            Assert.Equal('H', new Month("March").MonthCode);
            // A contract matches a front month only when the year matches as well.
            Assert.True(monthly.MatchesFrontMonth(new Month('H'), 2015));
            Assert.False(monthly.MatchesFrontMonth(new Month('H'), 2016));
            Assert.Equal(theContracts.Create("H15"), monthly);
            // F15 sorts before H15, and NullContractDate sorts after a real date.
            Assert.True(new ContractDateComparer().Compare(theContracts.Create("F15"), monthly) < 0);
            Assert.True(new ContractDateComparer().Compare(NullContractDate.Instance, monthly) > 0);
        }

        /// <summary>Factories, expirations, quotes, collection queries and the base underlying future.</summary>
        [Fact]
        public void InstrumentsAreBuiltQueriedAndTracedToTheirBaseFuture()
        {
            // Product codes are upper-cased, so 'zc' gives ZCH15. A last trading date in 2015
            // makes this future expired now.
            IInstrument future = FutureInstrumentFactory.Instance.Create("zc", "H15", new DateTime(2015, 3, 13));
            IInstrument option = new OptionInstrumentFactory().Create("OZC", "H15", new DateTime(2015, 2, 20));
            Assert.IsType<FutureInstrument>(future);
            Assert.Equal("ZCH15", future.ProductCodeAndContractCode.Value);
            Assert.Equal(new DateTime(2015, 3, 13), future.InstrumentExpirationDate.LastTradingDate.Value);
            Assert.True(future.IsExpiredAsOfCurrentDateTime);
            // InstrumentFactory given Put and OZC builds an instrument equal to the one from
            // OptionInstrumentFactory. Given Call and ZC, it gives one that differs from the
            // future.
            Assert.Equal(option, InstrumentFactory.Instance.Create(SpreadLegType.Put, new Product("OZC"), option.InstrumentExpirationDate));
            Assert.NotEqual(future, InstrumentFactory.Instance.Create(SpreadLegType.Call, new Product("ZC"), future.InstrumentExpirationDate));

            // For an option instrument the factory makes an OptionInstrumentQuote carrying the
            // strike. A not-a-number strike is refused with ArgumentException.
            IInstrumentQuote quote = InstrumentQuoteFactory.Instance.Create(option, SpreadLegType.Call, new NormalDecimal(12m), new NormalDecimal(400m), new SimpleDate());
            Assert.IsType<OptionInstrumentQuote>(quote);
            Assert.Equal(400m, quote.Strike.Value);
            Assert.Throws<ArgumentException>(() => InstrumentQuoteFactory.Instance.Create(option, SpreadLegType.Put, new NormalDecimal(12m), NotANumberDecimal.Instance, new SimpleDate()));

            // later, expiring in 2040, is the only unexpired instrument. It is also the one found
            // by product ZC, the future type, month K and year 2040.
            IInstrument later = FutureInstrumentFactory.Instance.Create("ZC", "K40", new DateTime(2040, 5, 14));
            var instruments = new InstrumentCollection { future, option, later };
            Assert.Same(later, instruments.FindWithMatchingFrontMonthAndYear(new Product("ZC"), FutureSecurityType.Instance, new Month('K'), 2040));
            Assert.Same(later, Assert.Single(instruments.UnexpiredInstruments));
            // ZC appears once although two ZC futures are in the collection.
            Assert.Equal(new IProduct[] { new Product("ZC") }, instruments.RetrieveUniqueFutureProducts());
            // The option, which has the earliest expiration, sorts first.
            Assert.Same(option, new SortedInstrumentCollection(instruments)[0]);
            // Assert.Same requires the expiration date object of the option already in the
            // collection, not a newly built one.
            Assert.Same(option.InstrumentExpirationDate,
                new InstrumentExpirationDateFactory(instruments).CreateFromContractDate(new Product("OZC"), theContracts.Create("H15.12"), OptionSecurityType.Instance));

            var futures = new ProductAndSecurityType(new Product("ZC"), FutureSecurityType.Instance);
            var options = new ProductAndSecurityType(new Product("OZC"), OptionSecurityType.Instance);
            // The repository lists ZC futures as the underlyer of OZC options. With the option's
            // own underlyer list, the finder returns the future as the base.
            var repository = new RelatedProductAndSecurityTypesRepository(new List<ProductAndUnderlyer> { new ProductAndUnderlyer(options, futures) });
            var finder = new InstrumentAndUnderlyersFinder(new[] { new InstrumentAndUnderlyers(option, new InstrumentCollection { future }) }, repository);
            Assert.Same(future, finder.FindBaseUnderlyingInstrument(option));
        }

        /// <summary>A futures price moves by a change or is set; a strike ladder centres on the increment and drops zero.</summary>
        [Fact]
        public void FuturesParametersChangeAndStrikeLaddersAreBuilt()
        {
            FutureInstrumentQuote quote = InstrumentQuoteFactory.Instance.Create(new TrimmedAndUppercasedString("ZC"), theContracts.Create("H15"), RawDecimalFactory.Instance.Create(400m));
            var parameter = new FutureParameter(quote, new NormalDecimal(2m));
            // ApplyPriceChange adds the change to the quote price: 400 + 2.5 = 402.5.
            Assert.Equal(402.5m, parameter.ApplyPriceChange(new NormalDecimal(2.5m)).Quote.Price.Value);
            Assert.Equal(390m, parameter.SetPrice(390m).Quote.Price.Value);
            Assert.Equal("H15", parameter.Quote.Instrument.InstrumentExpirationDate.ContractDate.Code);
            Assert.Equal(new DateTime(2015, 3, 13), parameter.SetExpirationDate(new DateTime(2015, 3, 13)).Quote.Instrument.InstrumentExpirationDate.ExpirationDate.Value);
            // The copy shows 390, so SetPrice changed parameter itself, not only the value it
            // returned. The adjustment of 1 set just before is kept in the copy.
            IFutureParameter copy = parameter.SetPriceAdjustment(new NormalDecimal(1m)).Copy();
            Assert.Equal(390m, copy.Quote.Price.Value);
            Assert.Equal(1m, copy.PriceAdjustment.Value);

            // The centre is the multiple of the increment nearest the price: 103 with step 5 gives
            // 105, and three strikes around it are 100, 105 and 110.
            Assert.Equal(new[] { 100m, 105m, 110m }, new StrikeRange(new NormalDecimal(103m), new PositiveDecimal(5m), new PositiveInteger(3)).Strikes.Select(s => s.Value));
            // From 1 the centre is 0, giving -5, 0 and 5; the zero strike is dropped, leaving two.
            Assert.Equal(new[] { -5m, 5m }, new StrikeRange(new NormalDecimal(1m), new PositiveDecimal(5m), new PositiveInteger(3)).Strikes.Select(s => s.Value));
        }

        /// <summary>Diff is target minus this; volatility copies with the offset; months to fit to settlements.</summary>
        [Fact]
        public void OptionParametersAreComparedCopiedAndChosenForFitting()
        {
            IInstrument option = Option("H15", new DateTime(2015, 2, 20));
            IOptionContractParameters parameters = Parameters(option, 0.25, 0, 0.01);
            IOptionContractParameters target = Parameters(option, 0.30, 0.03, 0.02);
            // Diff is target minus this for each field: volatility 0.30 - 0.25 = 0.05, and
            // interest rate 0.02 - 0.01 = 0.01.
            Assert.Equal(0.05, parameters.Diff(target).Volatility.Value, 10);
            Assert.Equal(0.01, parameters.Diff(target).InterestRate.Value, 10);
            // Parameters for another contract month, M15, cannot be diffed and throw.
            Assert.Throws<ArgumentException>(() => parameters.Diff(Parameters(Option("M15", new DateTime(2015, 5, 22)), 0.3, 0, 0)));
            // The copy carries this volatility plus the target's offset: 0.25 + 0.03 = 0.28.
            Assert.Equal(0.28, parameters.CopyVolatilityTo(target).Volatility.Value, 10);
            // AdjustInterestRate sets the rate to the value given; it does not add it to the old
            // 0.01.
            Assert.Equal(0.04, parameters.AdjustInterestRate(new NormalDouble(0.04)).InterestRate.Value);

            var preferences = new DefaultFitToSettlementsPreferences();
            // With default preferences, a Z40 option is fitted and an H40 one is not. An H option
            // that expires in 30 days is fitted, so nearness to expiration counts as well as the
            // month.
            Assert.True(OptionParameterFitMonthMethod.FitContract(Option("Z40", new DateTime(2040, 11, 23)), preferences));
            Assert.False(OptionParameterFitMonthMethod.FitContract(Option("H40", new DateTime(2040, 2, 24)), preferences));
            Assert.True(OptionParameterFitMonthMethod.FitContract(Option("H40", DateTime.Now.AddDays(30)), preferences));
        }

        /// <summary>Strip quantity, straddle test, implied volatility, greeks and legs strings, copy with new IDs.</summary>
        [Fact]
        public void SpreadsAreMeasuredAndShown()
        {
            // All three static displays must be set before leg strings are built.
            SetDisplays();
            // A call and a put on H15 at ratio 1 in group 1, then a call and a put on M15 at ratio
            // -1 in group 2; StripQuantity is 2 for these two contract months.
            var legs = new SpreadLegCollection
            {
                Leg(true, "H15", 1, 1), Leg(false, "H15", 1, 1), Leg(true, "M15", -1, 2), Leg(false, "M15", -1, 2)
            };
            var straddle = new Spread(Guid.NewGuid(), "Straddle", legs, new Pricing(), new NullDeltaStrategy());
            Assert.True(Spread.IsStraddleSpread(straddle));
            Assert.Equal(2, straddle.StripQuantity);
            // Pricing gives volatility 0.2, vega 2.5 and theoretical price 5. For a price of 5.5
            // the result is 0.4, matching 0.2 + (5.5 - 5) / 2.5.
            Assert.Equal(0.4, Spread.ImpliedVolatility(straddle, RawDecimalFactory.Instance.Create(0m), RawDecimalFactory.Instance.Create(5.5m)), 10);
            // Each leg shows direction, size, product, contract and C or P in bold; the M15 legs
            // show S 1, so a negative ratio shows as a sale of size 1.
            Assert.Contains("<b>B 1 OZC H15 C: </b>", Spread.SpreadLegsString(straddle, true));
            Assert.Contains("<b>S 1 OZC M15 P: </b>", Spread.SpreadLegsString(straddle, true));
            // The settlement price is set before the greeks string is built from the leg.
            legs[0].SettlementPrice = new Money(1m);
            // With true, ε shows 4.00 even though the installed displays print nothing.
            Assert.Contains(char.ConvertFromUtf32(0x03B5) + ":4.00", Spread.LegGreeksString(legs[0], true));
            PriceDisplayFactoryInstance.OptionsInstance = new ValueDisplays();
            try
            {
                // With false and ValueDisplays as the options display, ε shows 0.25.
                Assert.Contains(char.ConvertFromUtf32(0x03B5) + ":0.25", Spread.LegGreeksString(legs[0], false));
            }
            finally
            {
                // The displays are restored in finally so later tests never see ValueDisplays,
                // even when the assertion fails.
                SetDisplays();
            }
            Assert.StartsWith(GreekSymbols.Delta + ":0", Spread.SpreadGreeksStringHorizontal(straddle, true));

            // Copying with a new spread ID also gives every leg a new ID, while each leg keeps its
            // instrument.
            var copy = new Spread(straddle, Guid.NewGuid());
            Assert.Equal(4, copy.Legs.Count);
            Assert.NotEqual(legs[0].ID, copy.Legs[0].ID);
            Assert.Equal(legs[0].Instrument, copy.Legs[0].Instrument);
            // With one future leg and one option leg, preferences are based on the option leg.
            Assert.Same(legs[1], new UserPreferenceSpreadLegFinder().FindLegToBasePreferencesOn(
                new Spread(Guid.NewGuid(), "Hedged", new SpreadLegCollection { FutureLeg(), legs[1] }, new Pricing(), new NullDeltaStrategy())));
        }

        /// <summary>Legs must carry the trade's ID and valid numbers; signed quantities; trade and order strings.</summary>
        [Fact]
        public void TradesAreValidatedAndFormatted()
        {
            var tradeID = new GuidUID();
            TradeLeg leg = TradeLeg(tradeID, new NormalDecimal(5m), new NormalDecimal(401.25m));
            Assert.Single(new Trade(tradeID, new TradeLegCollection { leg }).TradeLegs);
            // A leg's trade ID must match the trade's, else DomainException. An empty leg list, a
            // NaN quantity or a NaN price throws ArgumentException.
            Assert.Throws<DomainException>(() => new Trade(new GuidUID(), new TradeLegCollection { leg }));
            Assert.Throws<ArgumentException>(() => new Trade(tradeID, new TradeLegCollection()));
            Assert.Throws<ArgumentException>(() => TradeLeg(tradeID, NotANumberDecimal.Instance, new NormalDecimal(1m)));
            Assert.Throws<ArgumentException>(() => TradeLeg(tradeID, new NormalDecimal(5m), NotANumberDecimal.Instance));

            // The quantity's sign comes from the direction, whatever sign is passed: sell 5 gives
            // -5 and buy -5 gives 5.
            Assert.Equal(-5m, Direction.GetQuantity(new SellTransactionDirection(), 5).Value);
            Assert.Equal(5m, Direction.GetQuantity(new BuyTransactionDirection(), -5m).Value);
            // For spread legs, the ratio's sign sets the direction: 2 is a buy and -2 a sell.
            Assert.True(Direction.IsBuy(Leg(true, "H15", 2, 1).TransactionDirection));
            Assert.True(Direction.IsSell(Leg(true, "H15", -2, 1).TransactionDirection));

            var displays = new Displays();
            // Displays prints prices as empty, so the short string ends at '@ '.
            Assert.Equal("5 ZC H15 @ ", TradeFormatter.Instance.FormatToShortString(leg, displays, displays, displays).Value);
            FutureInstrumentQuote quote = InstrumentQuoteFactory.Instance.Create(new TrimmedAndUppercasedString("ZC"), theContracts.Create("H15"), RawDecimalFactory.Instance.Create(400m));
            var order = new MarketOrder(new GuidUID(), new BuyTransactionDirection(), new PositiveInteger(5), quote, new IntUID(1));
            // The direction, quantity, product with contract and F for a future make the first
            // line. The second line has an empty price.
            Assert.Equal("Buy: 5 ZCH15 F" + Environment.NewLine + "Price: ", new MarketOrderFormatter().ToString(order, displays, displays, displays));
        }

        /// <summary>Ticks, the bid/ask midpoint with its no-quote marker, the display factory choice, per-product display settings.</summary>
        [Fact]
        public void PricesConvertAndChooseTheirDisplay()
        {
            // Price over tick size gives ticks, 1.25 / 0.25 = 5; ticks times the dollar value of a
            // tick gives dollars, 5 × 50 = 250.
            Assert.Equal(5m, new PriceConverter().ConvertToTicks(1.25m, 0.25));
            Assert.Equal(250m, new PriceConverter().ConvertToDollarsFromTicks(5m, 50));
            // Bid and ask are averaged, (4 + 5) / 2 = 4.5. A zero bid is left out, so the ask of 5
            // stands alone, and a negative side gives 0.
            Assert.Equal(4.5m, new MidpointDecimal(4m, 5m).Value);
            Assert.Equal(5m, new MidpointDecimal(0.0, 5.0).Value);
            Assert.Equal(0m, new MidpointDecimal(-1.0, 5.0).Value);
            Assert.Equal(0m, new MidpointDecimal(5m, -1m).Value);

            IPriceDisplayFactory futures = new Displays(), options = new Displays();
            // The options factory is chosen for an option instrument, the futures factory for the
            // Future leg type, as the same objects passed in.
            Assert.Same(options, FutureOrOptionPriceDisplayFactorySelector.Select(Option("H15", new DateTime(2015, 2, 20)), futures, options));
            Assert.Same(futures, FutureOrOptionPriceDisplayFactorySelector.Select(SpreadLegType.Future, futures, options));
            Assert.Equal("", new EmptyPriceDisplay().ToString(2));

            var preferences = new DefaultUserPreferences("zw");
            // Preferences registered under ZW are found by a separate UserPreferencesData, so the
            // registry is shared between instances. An unregistered code still yields preferences
            // named for it.
            new UserPreferencesData().Notify(preferences);
            Assert.Same(preferences, new UserPreferencesData().GetPreferenceBasedOnProductCode(new TrimmedAndUppercasedString("ZW")));
            Assert.Equal("ZS", new UserPreferencesData().GetPreferenceBasedOnProductCode(new TrimmedAndUppercasedString("zs")).ProductCode.Value);
        }

        /// <summary>Security, product, leg type, CFI code, session type and CME time-bracket mappers; clearing rule.</summary>
        [Fact]
        public void CodesMapBothWays()
        {
            // Codes are read regardless of case and surrounding spaces, as 'options', ' p ' and
            // 'tas' show.
            Assert.Same(OptionSecurityType.Instance, SecurityTypeFactory.Instance.CreateFromCode("options"));
            Assert.Equal(FutureSecurityType.Instance, SecurityTypeFactory.Instance.Create(SpreadLegType.Future));
            Assert.Equal(OptionSecurityType.Instance, ProductTypeFactory.Instance.Create(" p "));
            Assert.Equal(SpreadLegType.Put, SpreadLegTypeFactory.Instance.Create("PUT"));
            // The CFI code's second letter marks call or put: 'ocxxxx' gives Call, and Put gives
            // OPXXXX.
            Assert.Equal(SpreadLegType.Call, SpreadLegTypeFactory.Instance.Create(CFICodeFactory.Instance.Create("ocxxxx")));
            Assert.Equal("F", SpreadLegTypeFactory.Instance.ToShortString(SpreadLegType.Future));
            Assert.Equal("OPXXXX", CFICodeFactory.Instance.CreateFIXString(SpreadLegType.Put));
            Assert.Equal('C', CFICodeFactory.Instance.CreateCharacterCode(SpreadLegType.Call));
            Assert.IsType<TASSessionType>(TradeSessionTypeFactory.Instance.Create("tas"));
            // At CME, 7:20 falls in bracket B; a venue without brackets, here ICE, gives null.
            Assert.Equal("B", TimeBracketFactory.Instance.Create(new TimeOfDay(7, 20, 0), new Venue("CME")).ID.Value);
            Assert.Null(TimeBracketFactory.Instance.Create(new TimeOfDay(7, 20, 0), new Venue("ICE")));
            // Two futures commission merchant categories may not trade with each other, but one
            // may trade with an eligible contract participant.
            Assert.False(new FuturesCommissionMerchantClearingCategory().CanTradeWith(new FuturesCommissionMerchantClearingCategory()));
            Assert.True(new FuturesCommissionMerchantClearingCategory().CanTradeWith(new EligibleContractParticipantClearingCategory()));
        }

        private static IInstrument Option(string contract, DateTime expiration)
        {
            return new OptionInstrumentFactory().Create("OZC", contract, expiration);
        }

        private static IOptionContractParameters Parameters(IInstrument instrument, double volatility, double offset, double rate)
        {
            var zero = new NormalDouble(0);
            // Only volatility, interest rate, offset and the 400 vary. All other fields are zero,
            // so Diff and the copies depend only on these values.
            return new OptionContractParameters(instrument, new NormalDouble(volatility), zero, new NormalDouble(rate), zero, zero, zero, zero, zero,
                zero, zero, zero, zero, zero, zero, zero, zero, new NormalDouble(offset), new NormalDouble(400), zero, zero);
        }

        private static SpreadLeg Leg(bool call, string contract, double ratio, int group)
        {
            IContractDate date = theContracts.Create(contract);
            // Legs differ only in call or put, contract, ratio and group. The ratio's sign gives
            // buy or sell.
            if (call)
                return new CallSpreadLeg(Guid.NewGuid(), new Product("OZC"), new Money(400m), new Money(10m), 0.5, 0.02, 0.3, -0.5, 0, 0.25, date, ratio, new NormalCustomerTradeType(), group);
            return new PutSpreadLeg(Guid.NewGuid(), new Product("OZC"), new Money(400m), new Money(10m), -0.5, 0.02, 0.3, -0.5, 0, 0.25, date, ratio, new NormalCustomerTradeType(), group);
        }

        private static SpreadLeg FutureLeg()
        {
            return new FutureSpreadLeg(Guid.NewGuid(), new Product("ZC"), new Money(0m), new Money(400m), 1, theContracts.Create("H15"), -1, 50, new NormalCustomerTradeType(), 3, new Money(401m));
        }

        private static TradeLeg TradeLeg(GuidUID tradeID, IDecimal quantity, IDecimal price)
        {
            var me = new StringUID("me");
            var none = new NormalString("none");
            // Only the trade ID, quantity and price vary. Everything else is fixed or new, so each
            // trade check trips a single rule.
            return new TradeLeg(new GuidUID(), tradeID, new NullTradeAccount(), me, new IntUID(1), new IntUID(2), new GuidUID(), none, none,
                new Product("ZC"), none, quantity, new NormalDecimal(0m), null, new NormalDecimal(0m), price, theContracts.Create("H15"),
                SpreadLegType.Future, new SimpleDate(), new RegularSessionType(), new Version(), new IntUID(3), new UnknownApplicationSource(),
                new SimpleDateTime(), new IntUID(4), new SimpleDateTime(), me, true, new UnknownReconciliationAccount(), new NullTradeVenue(), none, none);
        }

        private static void SetDisplays()
        {
            // The chained assignment gives all three static factories the same Displays object.
            PriceDisplayFactoryInstance.OptionsInstance = PriceDisplayFactoryInstance.FuturesInstance = PriceDisplayFactoryInstance.StrikesInstance = new Displays();
        }

        /// <summary>The application hands in its price displays; these show nothing.</summary>
        private class Displays : IPriceDisplayFactory
        {
            /// <summary>
            /// Both overloads return an EmptyPriceDisplay, so formatted strings show no price.
            /// </summary>
            public IPriceDisplay Create(IDecimalShiftedDecimal value, TrimmedAndUppercasedString productCode) { return new EmptyPriceDisplay(); }

            public IPriceDisplay Create(IRawDecimal value, TrimmedAndUppercasedString productCode) { return new EmptyPriceDisplay(); }
        }

        /// <summary>The application hands in its price displays; these show the raw value with two decimals.</summary>
        private class ValueDisplays : IPriceDisplayFactory
        {
            public IPriceDisplay Create(IDecimalShiftedDecimal value, TrimmedAndUppercasedString productCode) { return new EmptyPriceDisplay(); }

            /// <summary>
            /// Only raw values are shown; shifted values still print nothing.
            /// </summary>
            public IPriceDisplay Create(IRawDecimal value, TrimmedAndUppercasedString productCode) { return new ValueDisplay(value); }
        }

        private class ValueDisplay : EmptyPriceDisplay, IPriceDisplay
        {
            private readonly IRawDecimal itsValue;

            public ValueDisplay(IRawDecimal value) { itsValue = value; }

            /// <summary>
            /// This explicit implementation runs only through IPriceDisplay. Invariant culture
            /// keeps the decimal point whatever the machine's culture.
            /// </summary>
            string IPriceDisplay.ToString(int extraDecimalPlaces) { return itsValue.Value.ToString("0.00", CultureInfo.InvariantCulture); }
        }

        /// <summary>The application hands in its pricing: volatility 0.2, vega 2.5, theoretical price 5.</summary>
        private class Pricing : NullPricingStrategy, IPricingStrategy
        {
            /// <summary>
            /// These hide the base methods with new. Because the class lists IPricingStrategy
            /// again, calls through that interface reach them, not NullPricingStrategy's.
            /// </summary>
            public new double GetVolatility(ISpread spread) { return 0.2; }

            public new double GetVega(ISpread spread) { return 2.5; }

            public override IMoney GetTheoreticalPrice(ISpread spread) { return new Money(5m); }
        }

        private class Version : ITradeLegVersion
        {
            /// <summary>
            /// Each read makes a new GuidUID.
            /// </summary>
            public GuidUID NewVersion { get { return new GuidUID(); } }

            public GuidUID OriginalVersion { get { return new GuidUID(); } }
        }
    }
}
