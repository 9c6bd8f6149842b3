/*
 * Option security type with code "Opt" and description "Option", offered through one eagerly
 * created shared instance; with no declared constructor, the implicit public one still allows
 * other instances.
 */
using System;

namespace Markets.Domain
{
  [Serializable]
  public class OptionSecurityType : SecurityTypeBase
  {
    #region Private Fields
    private static OptionSecurityType theInstance = new OptionSecurityType();
    #endregion

    #region Public Properties
    public override string Code
    {
      get { return "Opt"; }
    }

    public override string Description
    {
      get { return "Option"; }
    }
    #endregion

    #region Public Static Properties
    public static OptionSecurityType Instance
    {
      get { return theInstance; }
    }
    #endregion
  }
}
