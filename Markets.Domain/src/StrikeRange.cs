namespace Markets.Domain
{
  using System;
  using System.Collections.Generic;
  using Common.Domain;
  using Common.Exception;
  using Common.Logging;

  /// <summary>
  /// <see cref="StrikeRange"/> defines a range of strikes offset a number
  /// of times from a middle strike that is a multiple of the specified increment.
  /// If the middle strike that is passed is not a multiple of the increment, the middle
  /// is rounded to the nearest multiple of the increment (midpoints to even).
  /// <example>
  /// Middle strike of 855, increment of 2.5 and count of 5: 855/2.5 = 342 * 2.5 = 855, which
  /// is the middle strike.  The count of 5 creates offsets -2 -1 0 1 2 from the middle strike,
  /// which equals strikes of 850 852.5 855 857.5 860.
  /// 
  /// Middle strike of 859, increment of 5 and count of 5: 859/5 = 171.8, rounded to 172 * 5 = 860,
  /// which becomes the new middle strike, yielding strikes of 850 855 860 865 870.
  /// 
  /// For an even count, such as 4, the offsets are -2 -1 0 1.  Strikes that would be zero are
  /// not added.
  /// </example>
  /// </summary>
  [Serializable]
  public class StrikeRange
  {
    static ILog theLog = new LoggerManager().GetLogger(typeof(StrikeRange));

    #region Fields

    private IList<IDecimal> itsStrikes = new List<IDecimal>();

    #endregion

    #region Constructor

      /// <summary>
      ///   Creates an instance of a StrikeRange based on the specified arguments.
      /// </summary>
      /// <param name="middle"> Middle strike of the range.
      /// </param>
      /// <param name="increment"> Increment by which the strikes are spaced.
      /// </param>
      /// <param name="count"> Number of strikes in the range.
      /// </param>
    public StrikeRange(IDecimal middle, PositiveDecimal increment, PositiveInteger count)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[StrikeRange] called");

      // The middle is snapped to a multiple of the increment before any strikes are built.
      IDecimal middleThatIsMultipleOfIncrement = RetrieveMiddleThatIsMultipleOfIncrement(middle, increment);

      // The two steps cover different counts, so exactly one of them adds strikes: this one for a
      // count of 1, the next for more than 1.
      ProcessIfCountIsOne(count, middleThatIsMultipleOfIncrement);

      ProcessIfCountIsMoreThanOne(increment, count, middleThatIsMultipleOfIncrement);
    }

    protected void ProcessIfCountIsMoreThanOne(PositiveDecimal increment, PositiveInteger count, IDecimal middleThatIsMultipleOfIncrement)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[ProcessIfCountIsMoreThanOne] called");

      if (((NormalInteger)count).Value > 1)
      {
        // Example with a count of 4: the lower bound is 2 and the loop runs over the offsets -2 to
        // 1. With a count of 5 it adds offset 2 after the loop.
        int lowerBound = (NormalInteger)count / (NormalInteger)2;
        int upperBound = lowerBound * - 1;

        for (; upperBound < lowerBound; ++upperBound)
          AddStrike(middleThatIsMultipleOfIncrement.Value + (((NormalDecimal)increment).Value * upperBound));

        // The extra offset is needed only for odd counts. After the loop, upperBound equals
        // lowerBound, which gives the top strike.
        if (((int)count % 2) > 0)
          AddStrike(middleThatIsMultipleOfIncrement.Value + (((NormalDecimal)increment).Value * upperBound));
      }
    }

    protected void ProcessIfCountIsOne(PositiveInteger count, IDecimal middleThatIsMultipleOfIncrement)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[ProcessIfCountIsOne] called");

      if (object.Equals(((NormalInteger)count).Value, 1))
        AddStrike(middleThatIsMultipleOfIncrement.Value);
    }

    #endregion Constructor

    protected virtual IDecimal RetrieveMiddleThatIsMultipleOfIncrement(IDecimal middle, PositiveDecimal increment)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[RetrieveMiddleThatIsMultipleOfIncrement] called");

      // Rounding to even turns a ratio that falls exactly on .5 into the nearer even multiple. For
      // example, a middle of 7.5 with an increment of 5 gives 1.5, which rounds to 2, so the
      // middle becomes 10.
      return new NormalDecimal(Math.Round((middle.Operand / ((NormalDecimal)increment).Operand).Value, 0, MidpointRounding.ToEven)).Operand * ((NormalDecimal)increment).Operand;
    }

    /// <summary>
    /// Adds a strike to the range.
    /// </summary>
    /// <param name="value">
    /// The value for the yet-to-be-created <see cref="IDecimal"/> to add.
    /// </param>
    protected virtual void AddStrike(decimal value)
    {
      try
      {
        // Strikes are added in rising order. A zero strike is skipped, so the list can end up
        // shorter than the count.
        itsStrikes.Add(new CannotBeZeroDecimal(value));
      }
      catch (DomainException)
      {
        theLog.InfoFormat("A strike creation was attempted but could not be because it was zero.  Zero strikes are not allowed.");
      }
    }

    #region Properties

    /// <summary>
    ///   Gets the Strikes.
    /// </summary>
    public virtual IList<IDecimal> Strikes
    {
      get { return itsStrikes; }
    }

    #endregion
  }

}
