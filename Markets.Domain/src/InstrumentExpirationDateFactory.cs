namespace Markets.Domain
{
  using System;
  using System.Collections.Generic;
  using Common.Domain;
  using Common.Logging;

  ///<summary>
  ///  This factory represents an instance to create product instrument expiration dates.  
  ///  It enforces creation rules on constructing the objects.
  ///</summary> 
  [Serializable]
  public class InstrumentExpirationDateFactory : IInstrumentExpirationDateFactory
  {
    #region Fields

    /// <summary>
    /// Diagnostic logging interface
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentExpirationDateFactory));

    /// <summary>
    ///   Our private data store is keyed by the name of the Product and whether
    ///   the ISecurityTye is an option or a future, since these objects can 
    ///   have the same ID.  The object used as a data structure is called
    ///   ProductSecurityTypeAndConverter and it contains the specific mechanism that 
    ///   can convert the IContractDate arguments into a storable key.  This information
    ///   is used by the object to retrieve these IContractDate keys during the
    ///   process of converting between the requested and stored instrument
    ///   representations.
    /// </summary>
    private IDictionary<String, ProductSecurityTypeAndConverter> itsInternalStorage =
      new Dictionary<String, ProductSecurityTypeAndConverter>();

    #endregion

    ///<summary>
    /// Constructor.
    ///</summary>
    ///<param name="instruments">
    /// The instrumentCollection used to find all the InstrumentExpirationDates.
    ///</param>
    public InstrumentExpirationDateFactory(InstrumentCollection instruments)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[InstrumentExpirationDateFactory] called");
      if (ReferenceEquals(instruments, null))
        throw new ArgumentNullException("instruments");

      Initialize(instruments);
    }

    #region Implementation of IInstrumentExpirationDateFactory

    /// <summary>
    ///   Factory class to convert to the proper 
    ///   IInstrumentExpirationDate using a product's security
    ///   type and an IProductTime.
    ///   
    ///   This method is used by the parser taking in data from the 
    ///   remote system (i.e. Current Limit, Opening Cross).  For example:
    ///   
    ///   The remote system may request a monthlies expiring product
    ///   such as MGC.  The remote system sends the optional code as a string 
    ///   (i.e. "OPT-2002-02") while the stored date could actually
    ///   be of a weekly expiration variety (i.e.
    ///   "OPT-2002-02 W3 26 Feb 2002".  This created contract date
    ///   with the source string aka "OPT-2002-02" will compare as 
    ///   loosely true versus an exact match comparison where as
    ///   the stored contract date with it's wierd weekly 
    ///   expiration date will not unless the date matches
    ///   exactly!!!!!  What more the, monthlies product's 
    ///   weekly product time has a three week expiration offset
    ///   from this will require a lookup/conversion.
    /// </summary>
    /// <param name="product">
    ///   The product to lookup.
    /// </param>
    /// <param name="securityType">
    ///   The securityTye of the product; ex: FUTURE or OPTION.
    /// </param>
    /// <param name="date">
    ///   The product time to use to convert to the proper value.
    /// </param>
    /// <returns>
    ///   The proper IInstrumentExpirationDate as determined by the algorithm above.
    /// </returns>
    public virtual IInstrumentExpirationDate CreateFromContractDate(IProduct product,
      IContractDate date, ISecurityType securityType)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[CreateFromContractDate] called");
      if (theLog.IsDebugEnabled)
        theLog.DebugFormat("[CreateFromContractDate] product: {0}; date: {1}; securityType: {2}",
          product, date, securityType);

      ProductSecurityTypeAndConverter storeAndConverter;

      // The key joins the product's string with the security type, so an option and a future with
      // the same product name are stored apart. It must be built exactly as it is in Initialize.
      itsInternalStorage.TryGetValue(String.Concat(product.ToString(), securityType), out storeAndConverter);

      // When the key is missing, TryGetValue leaves storeAndConverter null, and that case is
      // turned into the domain exception.
      if (ReferenceEquals(storeAndConverter, null))
        throw new InstrumentExpirationDateDoesNotExistException(
          "Could not find an IInstrumentExpirationDate matching the argument product of " + product
            + " and security type of " + securityType);

      return storeAndConverter.RetrieveDate(date);
    }

    /// <summary>
    /// Initializes the object with the InstrumentExpirationDates from the collection.
    /// </summary>
    /// <param name="instruments">
    /// The instruments to retrieve the InstrumentExpirationDates from.
    /// </param>
    protected virtual void Initialize(InstrumentCollection instruments)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[Initialize] called");
      ProductSecurityTypeAndConverter storeAndConverter;
      foreach (IInstrument instrument in instruments)
      {
        try 
        {
        // The first instrument seen for a product and security type decides which converter every
        // later date for that key will use.
        itsInternalStorage.TryGetValue(String.Concat(instrument.Product.ToString(), instrument.SecurityType),
            out storeAndConverter);

          if (ReferenceEquals(storeAndConverter, null))
          {
            storeAndConverter =
              new ProductSecurityTypeAndConverter(instrument.Product, instrument.SecurityType,
                GetConverter(instrument.InstrumentExpirationDate.ContractDate));
            itsInternalStorage.Add(String.Concat(instrument.Product.ToString(), instrument.SecurityType), storeAndConverter);
          }

          // Dates whose storage keys are the same overwrite each other, so the last instrument
          // added for a key wins.
          storeAndConverter.AddDate(instrument.InstrumentExpirationDate);
        }
    catch (Exception e)
    {
          // One bad instrument is logged and skipped so that the rest of the collection still
          // loads. Only lookups for that contract will fail later.
          theLog.Error(String.Format("[Initialize] caught an exception that likely indicates there is an instrument in our system that has a contract format that does not match the other contracts for the same product. The offending instrument was {0}. This will cause actions in regards to this particular contract to fail, but we have protected valid contracts from the effects of this error. Details of the error follow: ", instrument), e);
    }
      }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Retrieves the correct converter for a <see cref="IContractDate"/>.
    /// </summary>
    /// <param name="date">The date for which to retrieve the <see cref="IContractDateConverter"/>.</param>
    /// <returns>The <see cref="IContractDateConverter"/> for the argument date.</returns>
    /// <exception cref="ArgumentException">
    /// If there is not a valid <see cref="IContractDateConverter"/> for the argument, then an exception is thrown.
    /// </exception>
    private IContractDateConverter GetConverter(IContractDate date)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[GetConverter] called");

      // The order of these checks matters. The first flag that is true picks the converter, so a
      // date with more than one flag set takes the earliest match.
      if (date.IsDaily)
        return new ToDailyContractDateConverter();

      if (date.IsDailyCalendarSpread)
        return new ToDailyCalendarSpreadContractDateConverter();

      if (date.IsMonthlyCalendarSpread)
        return new ToMonthlyCalendarSpreadContractDateConverter();

      if (date.IsWeekly)
        return new ToWeeklyContractDateConverter();

      if (date.IsMonthly)
        return new ToMonthlyContractDateConverter();

      if (date.IsIndex)
        return new ToIndexContractDateConverter();

      if (date.IsQuarterlyStrip)
        return new ToQuarterlyStripContractDateConverter();

      if (date.IsCalendarStrip)
        return new ToCalendarStripContractDateConverter();

      if (date.IsGenericStrip)
        return new ToGenericStripContractDateConverter();

      // This throws inside Initialize's try block, so a contract date of an unknown kind only
      // skips that one instrument.
      throw new ArgumentException("Converting IContractDate of type " + date.GetType() +
                                  " is not supported at this time.");
    }

    #region Private nested classes

    /// <summary>
    /// A converter fixes how a contract date turns into a storage key, and how a requested date is
    /// mapped onto that key space.
    /// </summary>
    private interface IContractDateConverter
    {
      IDateTime GetStorageKey(IContractDate date);

      IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage);
    }

      [Serializable]
    private class ProductSecurityTypeAndConverter
    {

      private static ILog theLog = new LoggerManager().GetLogger(typeof(ProductSecurityTypeAndConverter));
      private IProduct itsProduct;
      private ISecurityType itsSecurityType;
      private IContractDateConverter itsConverter;
      private IDictionary<IDateTime, IInstrumentExpirationDate> itsStorage = new
        Dictionary<IDateTime, IInstrumentExpirationDate>();

      public ProductSecurityTypeAndConverter(IProduct product,
        ISecurityType securityType,
        IContractDateConverter converter)
      {
        if (theLog.IsTraceEnabled)
          theLog.Trace("[ProductSecurityTypeAndConverter] called");
        itsProduct = product;
        itsSecurityType = securityType;
        itsConverter = converter;
      }

      public virtual void AddDate(IInstrumentExpirationDate date)
      {
        if (theLog.IsTraceEnabled)
          theLog.Trace("[AddDate] called");

        // The key comes from this group's converter, so any date that converts to the same key
        // will find this stored expiration.
        itsStorage[itsConverter.GetStorageKey(date.ContractDate)] = date;
      }

      public virtual IInstrumentExpirationDate RetrieveDate(IContractDate date)
      {
        if (theLog.IsTraceEnabled)
          theLog.Trace("[RetrieveDate] called");

        // Every failure, including the converter rejecting the kind of date, comes out as
        // InstrumentExpirationDateDoesNotExistException.
        try
        {
          IInstrumentExpirationDate conversion = itsConverter.Convert(date, itsStorage);

          if (ReferenceEquals(conversion, null))
            throw new InstrumentExpirationDateDoesNotExistException(
              "Could not find an IInstrumentExpirationDate matching the argument product of " + itsProduct
                + ", security type of "
                + itsSecurityType + " and date of " + date);

          if (theLog.IsDebugEnabled)
            theLog.DebugFormat("[RetrieveDate] returning IInstrumentExpirationDate of {0}", conversion);

          return conversion;
        }
        catch (Exception e)
        {
          theLog.Error(e, e);

          throw new InstrumentExpirationDateDoesNotExistException(
            "Could not find an IInstrumentExpirationDate matching the argument product of " + itsProduct
              + ", security type of "
              + itsSecurityType + " and date of " + date);
        }
      }

      #region ObjectOverride
      public bool Equals(ProductSecurityTypeAndConverter other)
      {
        if (theLog.IsTraceEnabled)
          theLog.Trace("[Equals] called");

        if (ReferenceEquals(null, other))
          return false;

        // Equality and the hash code use only the product and the security type. The converter and
        // the stored dates are left out.
        return Equals(other.itsProduct, itsProduct) &&
               Equals(other.itsSecurityType, itsSecurityType);
      }

      public override bool Equals(Object obj)
      {
        if (theLog.IsTraceEnabled)
          theLog.Trace("[Equals] called");

        return Equals(obj as ProductSecurityTypeAndConverter);
      }

      public override int GetHashCode()
      {
        if (theLog.IsTraceEnabled)
          theLog.Trace("[GetHashCode] called");

        int result = itsProduct.GetHashCode();

        // Example of the hash: a product hash of 2 and a security type hash of 5 give (2*397)^5,
        // which is 799.
        result = (result*397) ^ itsSecurityType.GetHashCode();

        return result;
      }
      #endregion
    }

      [Serializable]
    private class ToDailyCalendarSpreadContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        return date.Date;
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (!dateToConvert.IsDaily &&
            !dateToConvert.IsDailyCalendarSpread)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a daily calendar spread contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

      [Serializable]
    private class ToDailyContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;
        return date.Date;
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (!dateToConvert.IsDaily &&
            !dateToConvert.IsDailyCalendarSpread)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a daily contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

      [Serializable]
    private class ToIndexContractDateConverter : IContractDateConverter
    {
      #region Fields
      static InstrumentExpirationDate theIndexContractDate;
      #endregion
      static ToIndexContractDateConverter()
      {
        IndexContractDate indexContractDate = new IndexContractDate();

        theIndexContractDate = new InstrumentExpirationDate(indexContractDate.Date,
                                                            indexContractDate);
      }

      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;
        // Every index date maps to one fixed key, whatever date is passed in, so each product
        // holds at most one index expiration.
        return theIndexContractDate.ContractDate.Date;
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        // This ignores the storage and always returns the one fixed index expiration, even when
        // nothing was stored.
        return theIndexContractDate;
      }
    }

      [Serializable]
    private class ToMonthlyCalendarSpreadContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;

        // The key is cut back to the first of the month, so any day inside a month finds that
        // month's stored expiration.
        return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 1);
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (dateToConvert.IsIndex)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a monthly calendar spread contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

      [Serializable]
    private class ToMonthlyContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;

        IDateTime d = date.Date;
        
        return new SimpleDate(d.Value.Year, d.Value.Month, 1);
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (dateToConvert.IsIndex)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a monthly contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

      [Serializable]
    private class ToWeeklyContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;
        else
        {
          if (date.IsDaily || date.IsDailyCalendarSpread)
          {
            // Daily dates are rewrapped as weekly so that their code carries a week marker that
            // the checks below can read.
            date = new WeeklyContractDate(date.Date);
          }
          
          String weekCode = date.Code;

          // The week marker picks the starting day of that week: W1 is the 1st, W2 the 8th, W3 the
          // 15th and W4 the 22nd. A code with none of these goes to the 29th.
          if (weekCode.Contains("W1"))
            return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 1);
          else if (weekCode.Contains("W2"))
            return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 8);
          else if (weekCode.Contains("W3"))
            return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 15);
          else if (weekCode.Contains("W4"))
            return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 22);

          return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 29);
        }
      }


      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (!dateToConvert.IsDaily &&
            !dateToConvert.IsDailyCalendarSpread &&
            !dateToConvert.IsWeekly)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a weekly contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

    [Serializable]
    private class ToQuarterlyStripContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;
        return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 1);
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (dateToConvert.IsIndex)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a quarterly strip contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

    [Serializable]
    private class ToCalendarStripContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;
        // Calendar strips are keyed by year alone, so every month of one year maps to 1 January.
        return new SimpleDate(date.Date.Value.Year, 1, 1);
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (dateToConvert.IsIndex)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a calendar strip contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }

    [Serializable]
    private class ToGenericStripContractDateConverter : IContractDateConverter
    {
      public IDateTime GetStorageKey(IContractDate date)
      {
        if (ReferenceEquals(date, null))
          return null;
        return new SimpleDate(date.Date.Value.Year, date.Date.Value.Month, 1);
      }

      public IInstrumentExpirationDate Convert(IContractDate dateToConvert,
        IDictionary<IDateTime, IInstrumentExpirationDate> storage)
      {
        if (dateToConvert.IsIndex)
          throw new ContractDateCannotBeConvertedException("IContractDate of type "
            + dateToConvert.GetType() +
            " cannot be converted to a generic strip contract date.");

        IInstrumentExpirationDate result;

        storage.TryGetValue(GetStorageKey(dateToConvert), out result);

        return result;
      }
    }
    #endregion
    #endregion
  }
}
