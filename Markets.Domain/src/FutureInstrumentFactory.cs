namespace Markets.Domain
{
  using System;
  using Common.Domain;
  using Common.Logging;

  /// <summary>
  /// This factory represents a factory for FutureInstruments.  It enforces creation rules on constructing the objects.
  /// </summary>
  public class FutureInstrumentFactory
  {
    #region Fields

    /// <summary>
    /// Logger
    /// </summary>
    static private ILog theLog = new LoggerManager().GetLogger(typeof(FutureInstrumentFactory));

    /// <summary>
    ///   Singleton instance of the object
    /// </summary>
    private static FutureInstrumentFactory theInstance;

    /// <summary>
    /// Null future instrument, used to represent the lack of a future instrument.
    /// </summary>
    static private IInstrument theNullFutureInstrument = new FutureInstrument(new Product(new NormalString("Null Future"), new TrimmedAndUppercasedString("NULLFUTURE")),
  new NullInstrumentExpirationDate());
    #endregion

    #region Properties

    /// <summary>
    ///   Retrieves an instance of the factory. Since the factory has no state, a single
    ///   instance of the object should suffice.
    /// </summary>
    public static FutureInstrumentFactory Instance
    {
      // The instance is created lazily on first use, and every later call returns that same
      // instance.
      get { return Common.Framework.LazyFactory.Get(ref theInstance); }
    }

    #endregion
    #region Methods

    /// <summary>
    /// Creates an instance of a <see cref="IInstrument"/> for a future.
    /// </summary>
    /// <param name="futureCode">Code of the future</param>
    /// <param name="contractCode">Code of the contract</param>
    /// <param name="terminationDate">Termination date of the contract</param>
    /// <returns>The constructed instrument.</returns>
    public virtual IInstrument Create(string futureCode, string contractCode, DateTime terminationDate)
    {
      // The future code is used for both the name and the code of the product, so both come out
      // trimmed and uppercased the same way.
      IProduct product = new Product(new TrimmedAndUppercasedString(futureCode),
                                                               new TrimmedAndUppercasedString(futureCode));

      // The product is built outside the try block so that the fallback path can reuse it.
      try
      {
      ContractDateFactory factory = new ContractDateFactory();
      // A contract code that cannot be parsed throws here, which sends control to the fallback
      // below.
      IContractDate contractDate = factory.Create(contractCode);

      IInstrumentExpirationDate instrumentExpirationDate = new InstrumentExpirationDate(new SimpleDateTime(terminationDate), contractDate);
      return new FutureInstrument(product, instrumentExpirationDate);
    }
      catch (Exception)
      {
        // The failure is logged and not rethrown, so callers always get an instrument back.
        theLog.ErrorFormat("Error creating FutureInstrument in FutureInstrumentFactory for {0}:{1}:{2}", futureCode, contractCode, terminationDate);
        // In the fallback the termination date is dropped and the expiration comes only from the
        // raw contract code.
        return new FutureInstrument(product, new ContractCodeInstrumentExpirationDate(new TrimmedAndUppercasedString(contractCode)));
      }
    }

    /// <summary>
    /// Returns a null future.  This is useful when you want a more robust way of representing a lack of a future instrument.
    /// </summary>
    /// <returns>A currently null future </returns>
    public IInstrument CreateNullFutureInstrument()
    {
      // The same shared instance is returned every time, so callers must not change it.
      return theNullFutureInstrument;
    }

    #endregion

  }
}
