/*
 * Exercises Common.Domain value types, one concern per test. The tests cover number factories that
 * return NaN markers instead of throwing, range-checked integers, fractional tick prices,
 * value-equal strings and identifiers, and credentials and tokens. They also cover date ranges,
 * the encrypted application-information file, the command executor, per-user access throttling and
 * settings conversion. The culture change and the temporary file are undone in finally blocks, and
 * the settings keys are named under a Tests.Domain prefix.
 */
namespace Tests.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using Common.Domain;
    using Common.Exception;
    using Common.Framework;
    using Common.IO;
    using Xunit;

    /// <summary>
    /// Common.Domain: one test per job.
    /// </summary>
    public class DomainTests
    {
        /// <summary>No number gives the NaN marker, whose value maps back to it; arithmetic, rounding, shifting, display.</summary>
        [Fact]
        public void DecimalsCarryNotANumberInsteadOfExceptions()
        {
            // Unparseable text gives the shared NaN instance rather than an exception, so callers
            // compare against NotANumberDecimal.Instance instead of catching.
            Assert.Equal(NotANumberDecimal.Instance, DecimalFactory.Instance.Create("abc", CultureInfo.InvariantCulture));
            // The NaN marker's own Value maps back to the marker, so a stored sentinel value reads
            // back as NaN rather than as an ordinary number.
            Assert.Equal(NotANumberDecimal.Instance, DecimalFactory.Instance.Create(NotANumberDecimal.Instance.Value));
            // The third argument is the fallback returned when the text does not parse.
            Assert.Equal(7.5m, DecimalFactory.Instance.Create("abc", CultureInfo.InvariantCulture, 7.5m).Value);
            // Dividing by zero through Operand yields NaN instead of a DivideByZeroException.
            Assert.Equal(NotANumberDecimal.Instance, new NormalDecimal(1m).Operand / new NormalDecimal(0m).Operand);
            // NaN orders below every number, here below -1.
            Assert.True(NotANumberDecimal.Instance.Operand < new NormalDecimal(-1m).Operand);
            // Rounding to a step of 0.25: 1.125 is 4.5 steps, which goes to 5 steps, 1.25, so a
            // midpoint is not rounded to the even step.
            Assert.Equal(1.25m, new DecimalRoundAdjuster(0.25m).Adjust(1.125m));
            // Shifting left by two places divides by 100: 1234 becomes 12.34.
            Assert.Equal(12.34m, new LeftDecimalShifter().Shift(new NormalDecimal(1234m), 2).Value);
            // decimal.MaxValue is treated as the sentinel and becomes the shifted NaN instance.
            Assert.Equal(DecimalShiftedNotANumberDecimal.Instance, DecimalShiftedDecimalFactory.Instance.Create(decimal.MaxValue));
            Assert.IsType<RawNormalDecimal>(RawDecimalFactory.Instance.Create(2m));
            // Trailing zeros are dropped: 1.50 prints as 1.5, and the expected text uses the
            // current culture, as ToString does.
            Assert.Equal(1.5m.ToString(), new StripZerosDecimal(new NormalDecimal(1.50m), 2).ToString());
        }

        /// <summary>Factories give NaN for sentinels and bad text; range rules reject values; NaN integers sort lowest.</summary>
        [Fact]
        public void NumbersKeepTheirRangeRules()
        {
            // As with decimals, bad text gives the NaN instance or the given fallback, and
            // float.MaxValue is taken as the float NaN sentinel.
            Assert.Equal(NotANumberDouble.Instance, DoubleFactory.Instance.Create("x", CultureInfo.InvariantCulture));
            Assert.Equal(2.5, DoubleFactory.Instance.Create("x", CultureInfo.InvariantCulture, 2.5).Value);
            Assert.IsType<NotANumberFloat>(new FloatFactory().Create(float.MaxValue));
            // 0 is outside PositiveInteger, -1 is outside ZeroOrGreaterInteger and 11 is outside
            // the bound 0 to 10, and each is rejected on construction or conversion.
            Assert.Throws<ArgumentOutOfRangeException>(() => new PositiveInteger(0));
            Assert.Throws<ArgumentOutOfRangeException>(() => (ZeroOrGreaterInteger)(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => new BoundedLong(11, 0, 10));
            // Integer division truncates: 5 / 2 gives 2.
            Assert.Equal(2, (NormalInteger)5 / (NormalInteger)2);
            // NaN sorts even below int.MinValue + 1 and compares equal to itself.
            Assert.True(NotANumberInteger.Instance.CompareTo((object)new NormalInteger(int.MinValue + 1)) < 0);
            Assert.Equal(0, NotANumberInteger.Instance.CompareTo((object)NotANumberInteger.Instance));
        }

        /// <summary>The last digits of a tick price are a fraction of the denominator, or of halves of it.</summary>
        [Fact]
        public void FractionalPricesBecomeDecimals()
        {
            // 11816 with denominator 32 splits into 118 and 16/32, giving 118.5.
            Assert.Equal(118.5m, new PriceWithFractionalAbility(new NormalDecimal(11816m), 32).Value.Value);
            // In the halves form, 118157 is expected to read as 118 and 15.75/32.
            Assert.Equal(118m + 15.75m / 32, new PriceWithFractionalHalvesAbility(new NormalDecimal(118157m), 32).Value.Value);
            // NaN passes through as NaN rather than throwing.
            Assert.Equal(NotANumberDecimal.Instance, new PriceWithFractionalAbility(NotANumberDecimal.Instance, 32).Value);
            // Read as 11816 is, the last two digits 57 would exceed 32/32, so the value is
            // rejected; negative prices are rejected in both forms.
            Assert.Throws<ArgumentException>(() => new PriceWithFractionalAbility(new NormalDecimal(118157m), 32));
            Assert.Throws<ArgumentException>(() => new PriceWithFractionalAbility(new NormalDecimal(-118157m), 32));
            Assert.Throws<ArgumentException>(() => new PriceWithFractionalHalvesAbility(new NormalDecimal(-118397m), 32));

            // A value that already has a fraction is expected back unchanged even under de-DE,
            // whose decimal separator is a comma. The thread culture is restored in finally so
            // later code on this thread sees the old one.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(118.5m, new PriceWithFractionalAbility(new NormalDecimal(118.5m), 32).Value.Value);
                Assert.Equal(118.5m, new PriceWithFractionalHalvesAbility(new NormalDecimal(118.5m), 32).Value.Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>Strings compare by value; identifiers with equal values meet as dictionary keys.</summary>
        [Fact]
        public void StringsAndIdentifiersCompareByValue()
        {
            // Trimming and uppercasing happen on construction.
            Assert.Equal("AB", new TrimmedAndUppercasedString("  ab ").Value);
            // Equality is by value across the IString types, so differently built strings with the
            // same text are equal.
            Assert.Equal<IString>(new NormalString("x"), new TrimmedString(" x "));
            Assert.Equal("xy", new NormalString("x").Plus("y").ToString());
            // The lookup succeeds only if StringUID and TrimmedAndUppercasedStringUID agree on
            // both Equals and GetHashCode for the same text, here BOB.
            var table = new Dictionary<IUID, int> { { new StringUID("BOB"), 1 } };
            Assert.True(table.ContainsKey(new TrimmedAndUppercasedStringUID(" bob ")));
            Guid guid = Guid.NewGuid();
            // A Guid and its string form give equal ids.
            Assert.Equal(new GuidUID(guid), new GuidUID(guid.ToString()));
            Assert.Equal("Z", new Base36UID(new Guid("00000023-0000-0000-0000-000000000001")).ToString());
            // Negative ints are rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => new IntUID(-1));
        }

        /// <summary>Credentials are trimmed and copied through the impersonating factory; a token verifies its data.</summary>
        [Fact]
        public void CredentialsAndTokens()
        {
            // The factory trims both values but uppercases only the user name, so the password
            // comes back as lowercase secret.
            IAuthenticationCredentials credentials = new AuthenticationCredentialsFactory().CreatePossiblyImpersonated(" bob ", " secret ");
            Assert.IsType<ImpersonatorAuthenticationCredentials>(credentials);
            Assert.Equal("BOB", credentials.UserName.ToString());
            Assert.Equal("secret", credentials.Password.Value);
            // Copying through a token factory yields an AuthenticationToken.
            Assert.IsType<AuthenticationToken>(credentials.Copy(new AuthenticationTokenFactory()));
            // A SecurityToken rebuilt from an existing token and data equals it when the bytes
            // match; a different byte, 8 instead of 7, throws ArgumentException.
            var token = new SecurityToken(new byte[] { 7 });
            Assert.Equal(token, new SecurityToken(token, new byte[] { 7 }));
            Assert.Throws<ArgumentException>(() => new SecurityToken(token, new byte[] { 8 }));
        }

        /// <summary>Date ranges list, contain and overlap days; the daily counter counts from 0.</summary>
        [Fact]
        public void DatesRangesAndDailyCounter()
        {
            // Both ends are inclusive: 1 to 3 January lists three days, and a range starting on
            // the 3rd overlaps this one.
            var range = new DateRange(new SimpleDate(2026, 1, 1), new SimpleDate(2026, 1, 3));
            Assert.Equal(3, range.Dates.Count());
            Assert.True(range.Overlaps(new DateRange(new SimpleDate(2026, 1, 3), new SimpleDate(2026, 2, 1))));
            // An end before the start throws DomainException.
            Assert.Throws<DomainException>(() => new DateRange(new SimpleDate(2026, 1, 3), new SimpleDate(2026, 1, 1)));
            // A null DateTime? maps to the MinDateTime instance.
            Assert.Equal(MinDateTime.Instance, DateTimeFactory.Instance.Create((DateTime?)null));
            // Next advances on each read, starting at 0.
            var counter = new DailyCounter();
            Assert.Equal(0, counter.Next);
            Assert.Equal(1, counter.Next);
        }

        /// <summary>A source's id is read back from the encrypted application-information file.</summary>
        [Fact]
        public void ApplicationInformationFileIsDecrypted()
        {
            // The file is written through SymmetricCryptographyStream under the
            // ApplicationInformationFileSecret, and the using block disposes that stream before
            // the repository reads the file with the same secret. The temporary file is deleted in
            // finally.
            Guid guid = Guid.NewGuid();
            string path = Path.GetTempFileName();
            try
            {
                IString secret = new ApplicationInformationFileSecret();
                using (var crypto = new SymmetricCryptographyStream(File.Create(path), CryptoStreamMode.Write, secret.Value))
                {
                    // Each line has the form name = guid. The name here is lowercase while the
                    // source below is created from mixed case, so the lookup is expected to ignore
                    // case.
                    byte[] text = Encoding.UTF8.GetBytes("obnovikmarkets = " + guid + "\n");
                    crypto.Write(text, 0, text.Length);
                    crypto.Flush();
                }

                var information = new ApplicationInformation(new ApplicationInformationRepository(new NormalString(path), secret));
                IApplicationSource source = new ApplicationSourceTypeFactory().Create(new NormalString("ObnoVikMarkets"));
                Assert.Equal(new GuidUID(guid), information.GetGuid(source));
                // Source type number 5 maps to TradeUploadService.
                Assert.Equal(ApplicationSourceType.TradeUploadService, new ApplicationSourceTypeFactory().Create(5).Value);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>The executor runs a command on its own thread, stamping its execution time.</summary>
        [Fact]
        public void CommandExecutorRunsCommands()
        {
            // PostExecute is attached before Execute so the signal cannot be missed. The test
            // waits up to five seconds on it before reading thread, which the command sets on the
            // executor's thread.
            using (var executor = new ApplicationCommandExecutor())
            using (var done = new ManualResetEvent(false))
            {
                int thread = -1;
                var command = new MethodInvokerApplicationCommandBase(new TrimmedAndUppercasedString("test"), () => thread = Thread.CurrentThread.ManagedThreadId);
                command.PostExecute += c => done.Set();
                // ExecutionTime is NullDateTime until the command runs and is set once it has.
                Assert.Equal(NullDateTime.Instance, command.ExecutionTime);

                executor.Execute(command);

                Assert.True(done.WaitOne(5000));
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, thread);
                Assert.NotEqual(NullDateTime.Instance, command.ExecutionTime);
            }
        }

        /// <summary>A user asking again within the configured seconds is refused, whichever id type names them.</summary>
        [Fact]
        public void ServiceAccessIsThrottledPerUser()
        {
            // The setting names a ten-second window per user.
            ConfigurationSettingsFactory.Instance.Set("Tests.Domain.AccessLimit", "10");
            var manager = new ServiceAccessManager(new ConfigurationSettingsServiceAccessValidatorRetriever(new StringUID("Tests.Domain.AccessLimit"), new TimeHelper()));
            DateTime now = DateTime.Now;

            Assert.True(manager.Validate(new StringUID("BOB"), now));
            // BOB is accepted at 0 s and refused at 5 s even when named as " bob ", so user ids
            // match across id types. He is accepted again at 11 s, so the refusal at 5 s did not
            // restart the window, since 11 s is only 6 s after it. ALICE at 1 s is counted apart
            // from BOB.
            Assert.False(manager.Validate(new TrimmedAndUppercasedStringUID(" bob "), now.AddSeconds(5)));
            Assert.True(manager.Validate(new StringUID("BOB"), now.AddSeconds(11)));
            Assert.True(manager.Validate(new StringUID("ALICE"), now.AddSeconds(1)));
        }

        /// <summary>SettingsHelper finds the Common.Domain converter for each type by name; money compares by amount.</summary>
        [Fact]
        public void SettingsConvertAndMoneyCompares()
        {
            // The one stored text 7 is converted to int, decimal, double and the Common.Domain
            // IDecimal and IInteger types; a missing key returns the given default, 3.
            ConfigurationSettingsFactory.Instance.Set("Tests.Domain.Count", "7");
            Assert.Equal(7, SettingsHelper.Instance.Get<int>("Tests.Domain.Count"));
            Assert.Equal(7m, SettingsHelper.Instance.Get<decimal>("Tests.Domain.Count"));
            Assert.Equal(7d, SettingsHelper.Instance.Get<double>("Tests.Domain.Count"));
            Assert.Equal<IDecimal>(new NormalDecimal(7m), SettingsHelper.Instance.Get<IDecimal>("Tests.Domain.Count"));
            Assert.Equal<IInteger>(new NormalInteger(7), SettingsHelper.Instance.Get<IInteger>("Tests.Domain.Count"));
            Assert.Equal(3, SettingsHelper.Instance.Get("Tests.Domain.Missing", 3));
            // Money of 0 ranks above NullMoney, and a Money made from an amount alone has currency
            // USD.
            Assert.True(new Money(0m).CompareTo(new NullMoney()) > 0);
            Assert.Equal("USD", new Money(1m).Currency.Code);
        }
    }
}
