/*
 * Maps spread leg types to CFI code objects, to one-letter codes and to six-character FIX strings,
 * and parses those FIX strings (plus "OXXXXX" and "M") back into CFI code objects. One eagerly
 * created shared instance is exposed through Instance, and all four mapping methods are virtual so
 * a subclass can widen them. Each mapping throws ArgumentException for a value it does not cover.
 */
using System;

namespace Markets.Domain
{
  public class CFICodeFactory
  {
    #region Private Fields
    private static CFICodeFactory theInstance = new CFICodeFactory();
    #endregion

    #region Public Properties
    public static CFICodeFactory Instance
    {
      get { return theInstance; }
    }
    #endregion

    #region Public Methods
    public virtual CFICode Create(SpreadLegType spreadLegType)
    {
      switch (spreadLegType)
      {
        case SpreadLegType.Call:
          return CFICode.OptionCall;
        case SpreadLegType.Put:
          return CFICode.OptionPut;
        case SpreadLegType.Future:
          return CFICode.Future;
        default:
          throw new ArgumentException(string.Format("spreadLegType of {0} not supported", spreadLegType));
      }
    }

    /// <summary>
    /// Also accepts "OXXXXX" (generic option) and "M" (multi-leg), which CreateFIXString never
    /// produces, so only Call, Put and Future round-trip through both methods.
    /// </summary>
    public virtual CFICode Create(string cfiCode)
    {
      // Trimming and upper-casing make the match ignore case and surrounding spaces, so " ocxxxx "
      // yields OptionCall; a null cfiCode throws NullReferenceException here instead of the
      // ArgumentException below.
      var trimmedAndUppercasedCFICode = cfiCode.Trim().ToUpper();
      if (trimmedAndUppercasedCFICode == "OXXXXX")
        return CFICode.Option;
      if (trimmedAndUppercasedCFICode == "FXXXXX")
        return CFICode.Future;
      if (trimmedAndUppercasedCFICode == "OPXXXX")
        return CFICode.OptionPut;
      if (trimmedAndUppercasedCFICode == "OCXXXX")
        return CFICode.OptionCall;
      if (trimmedAndUppercasedCFICode == "M")
        return CFICode.MultiLeg;
      throw new ArgumentException(string.Format("cfiCode of {0} not supported", cfiCode));
    }

    public virtual char CreateCharacterCode(SpreadLegType spreadLegType)
    {
      switch (spreadLegType)
      {
        case SpreadLegType.Call:
          return 'C';
        case SpreadLegType.Put:
          return 'P';
        case SpreadLegType.Future:
          return 'F';
        default:
          throw new ArgumentException(string.Format("spreadLegType of {0} not supported", spreadLegType));
      }
    }

    public virtual string CreateFIXString(SpreadLegType spreadLegType)
    {
      switch (spreadLegType)
      {
        case SpreadLegType.Call:
          return "OCXXXX";
        case SpreadLegType.Put:
          return "OPXXXX";
        case SpreadLegType.Future:
          return "FXXXXX";
        default:
          throw new ArgumentException(string.Format("spreadLegType of {0} not supported", spreadLegType));
      }
    }
    #endregion
  }
}
