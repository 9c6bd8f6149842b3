namespace Markets.Domain
{
  using System;
  using Common.Logging;

  /// <summary>
  ///   Represents a factory to create <see cref="ISecurityType"/>s.
  /// </summary>
  [Serializable]
  public class SecurityTypeFactory
  {
    #region Fields

    /// <summary>
    /// Diagnostic logging interface
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(SecurityTypeFactory));

    /// <summary>
    ///   Singleton instance.
    /// </summary>
    private static SecurityTypeFactory theInstance;

    #endregion Fields

    #region Constructor

    /// <summary>
    ///   Public Singleton constructor to allow serialization.
    /// </summary>
    public SecurityTypeFactory()
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[SecurityTypeFactory] called");
    }

    #endregion

    #region Properties

    /// <summary>
    ///   Singleton access.
    /// </summary>
    public static SecurityTypeFactory Instance
    {
    // The instance is created lazily on first use. The public constructor is still there for
    // serialization.
    get  { return Common.Framework.LazyFactory.Get(ref theInstance); }
    }

    #endregion

    #region Methods

    /// <summary>
    ///   Creates an <see cref="ISecurityType"/> based on the specified argument.
    /// </summary>
    /// <param name="legType">
    ///   The <see cref="SpreadLegType"/> to use to create the <see cref="ISecurityType"/>.
    /// </param>
    /// <returns>
    ///   A new <see cref="ISecurityType"/>.
    /// </returns>
    public virtual ISecurityType Create(SpreadLegType legType)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[Create] called");

      ISecurityType st = GetSecurityType(legType);

      if (theLog.IsDebugEnabled)
        theLog.DebugFormat("[Create] converted {0} to {1}", legType,
          st.Code);

      return st;
    }

    /// <summary>
    ///   Creates an <see cref="ISecurityType"/> given a string containing discriminant.  Currently, the string is
    ///   converted to upper case and compared against the known codes.
    /// </summary>
    /// <param name="code">
    ///   Appropriate string for conversion to an <see cref="ISecurityType"/>.
    /// </param>
    /// <returns>
    ///   A new <see cref="ISecurityType"/>.
    /// </returns>
    /// <exception cref="ArgumentException">
    ///   If an <see cref="ISecurityType"/> cannot be created with the argument string, then an ArgumentException will be thrown.
    /// </exception>
    public virtual ISecurityType CreateFromCode(String code)
    {
      // A null code throws NullReferenceException here, not ArgumentException.
      String codeAsUpper = code.ToUpperInvariant();

      // The matching is not sensitive to case, so "opt", "Option" and "OPTIONS" all give the
      // option type.
      if (codeAsUpper.Equals("OPT") || codeAsUpper.Equals("OPTION") || codeAsUpper.Equals("OPTIONS"))
        return OptionSecurityType.Instance;
      if (codeAsUpper.Equals("FUT") || codeAsUpper.Equals("FUTURE") || codeAsUpper.Equals("FUTURES"))
        return FutureSecurityType.Instance;
      // The message uses the original code, not the uppercased one, so the log shows exactly what
      // was sent in.
      throw new ArgumentException(String.Format("Cannot form an ISecurityType from code of {0}", code));
    }

    #endregion

    #region Protected

    /// <summary>
    ///   Converts the argument into an <see cref="ISecurityType"/>.
    /// </summary>
    /// <param name="legType">
    ///   A <see cref="SpreadLegType"/> that represents a security type.
    /// </param>
    /// <returns>
    ///   A new <see cref="ISecurityType"/>.
    /// </returns>
    protected virtual ISecurityType GetSecurityType(SpreadLegType legType)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[GetSecurityType] called");

      // Only Future maps to the future type. Every other leg type, Call and any others alike,
      // falls through to the option type.
      if (legType == SpreadLegType.Future)
        return FutureSecurityType.Instance;

      return OptionSecurityType.Instance;
    }

    #endregion Protected
  }
}
