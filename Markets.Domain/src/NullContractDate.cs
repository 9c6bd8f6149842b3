/*
 * Placeholder contract date set at the last second of 2099, with default code "Z99" and MMY
 * "9912", shared through a static Instance though a custom code can be supplied. Equality looks
 * only at the year, so any date in 2099 equals it whatever its code, and every instance hashes
 * from the same static code, which keeps hashing consistent with that equality.
 */
using System;
using System.Runtime.Serialization;
using Common.Domain;

namespace Markets.Domain
{
  [Serializable]
  public class NullContractDate : ContractDateBase
  {
    #region Private Fields
    private static NullContractDate theInstance;
    private static IString theContractCode;
    private static int theNullYear;
    #endregion

    #region Static Constructor
    /// <summary>
    /// Order matters: the year and code must be assigned before the instance is built, because the
    /// constructor reads theNullYear and the itsContractCode initializer reads theContractCode,
    /// which would still be null otherwise.
    /// </summary>
    static NullContractDate()
    {
      theNullYear = 2099;
      theContractCode = new TrimmedAndUppercasedString("Z99");
      theInstance = new NullContractDate();
    }
    #endregion

    #region Constructors
    private IString itsContractCode = theContractCode;
    public NullContractDate() : base(new Common.Domain.SimpleDateTime(theNullYear, 12, 31, 23, 59, 59))
    {
    }

    public NullContractDate(string contractCode)
      : this()
    {
      itsContractCode = new TrimmedAndUppercasedString(contractCode);
    }

    protected NullContractDate(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    #endregion

    #region Public Properties
    public override string Code
    {
      get { return itsContractCode.ToString(); }
    }

    public static NullContractDate Instance
    {
      get { return theInstance; }
    }
    public override string MMY
    {
      get { return "9912"; }
    }
    #endregion

    #region Public Methods
    public override bool Equals(IContractDate date)
    {
      if (ReferenceEquals(date, null)) return false;
      return (Equals(Date.Value.Year, date.Date.Value.Year)
        && Equals(Date.Value.Year, theNullYear));
    }

    public override int GetHashCode()
    {
      return theContractCode.GetHashCode();
    }

    public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
    {
      // Builds month code plus the last two digits of the year: a front month whose MonthCode is
      // "Z" with year 2099 gives "Z99", matching the default code; a custom code matches only if
      // it has that same form.
      return Code.Equals(string.Concat(frontMonth.MonthCode, fourDigitFrontYear.ToString().Substring(2)));
    }
    #endregion
  }
}
