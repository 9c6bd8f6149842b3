namespace Markets.Domain
{
  using System;
  using System.Collections.Generic;
  using Common.Domain;
  using Common.Logging;

  /// <summary>
  ///   Token representing a publication of a list of <see cref="IFutureParameter"/>s.
  /// </summary>
  [Serializable]
  public class FutureParameterListPublication
  {
    #region Fields

    /// <summary>
    ///   Diagnostic logging interface
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(FutureParameterListPublication));

    /// <summary>
    ///   Unique identifier for the publication.
    /// </summary>
    private IUID itsID;

    /// <summary>
    ///   The trader that published the parameters should these parameters have not arrived via an automated process.
    /// </summary>
    private string itsTrader;

    /// <summary>
    ///   The instrument list.
    /// </summary>
    private IEnumerable<IFutureParameter> itsFutureParameterList;
    #endregion Fields

    /// <summary>
    ///   Constructor for <see cref="FutureParameterListPublication"/>s.
    /// </summary>
    /// <param name="id">
    ///   Unique identifier for the publication.
    /// </param>
    /// <param name="futureParameterList">
    ///   The list of <see cref="IFutureParameter"/>s published.
    /// </param>
    /// <param name="trader">
    ///   The trader that published the parameters should these parameters have not arrived via an automated process.
    /// </param>
    public FutureParameterListPublication(IUID id, IEnumerable<IFutureParameter> futureParameterList,
      string trader)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[FutureParameterListPublication] constructor called");

      // The sequence is kept as given, not copied, so later changes to the caller's collection
      // show through FutureParameterList.
      itsFutureParameterList = futureParameterList;
      // The trader may be null or empty, since nothing here checks it.
      itsTrader = trader;
      itsID = id;
    }

    #region Properties

    /// <summary>
    ///   The future parameter list.
    /// </summary>
    public virtual IEnumerable<IFutureParameter> FutureParameterList
    {
      // This returns the stored reference itself, and may be null if the constructor was given
      // null.
      get { return itsFutureParameterList; }
    }

    /// <summary>
    ///   The unique id of the publication.
    /// </summary>
    public virtual IUID ID
    {
      get { return itsID; }
    }

    /// <summary>
    ///   The trader that published the parameters should these parameters have not arrived via an automated process.
    /// </summary>
    public virtual string Trader
    {
      get { return itsTrader; }
    }
    #endregion Properties
  }
}
