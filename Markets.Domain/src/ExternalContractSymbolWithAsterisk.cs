using System;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Used to track the contract symbol where the option expiration and futures expiration are different
    /// which means we have contract symbols with asteriskes as the 5th and 6th characters
    /// </summary>
    [Serializable]
    public class ExternalContractSymbolWithAsterisk
    {
        private static ILog theLog =
            new LoggerManager().GetLogger(typeof (ExternalContractSymbolWithAsterisk));

        private readonly string itsExternalContractSymbol;

        /// <summary>
        /// Constructor accepting an external contract symbol.
        /// </summary>
        /// <param name="externalContractSymbol">Possibly asterisked NinjaTrader contract symbol.</param>
        /// <exception cref="ArgumentException">
        /// Thrown if externalContractSymbol is null or empty.
        /// </exception>
        public ExternalContractSymbolWithAsterisk(string externalContractSymbol)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ExternalContractSymbolWithAsterisk] called");
            }

            // Validation runs after the trace call, so a rejected argument still shows up in the
            // trace log.
            if (string.IsNullOrEmpty(externalContractSymbol))
            {
                throw new ArgumentException
                    ("externalContractSymbol cannot be null or empty");
            }

            itsExternalContractSymbol = externalContractSymbol;
        }

        /// <summary>
        /// The external contract symbol with its 5th and 6th characters replaced by asterisks.
        /// </summary>
        public virtual string AsteriskExternalContractSymbol
        {
            get
            {
                // Both this getter and ResolveAsterisks assume the symbol is at least six
                // characters long; a shorter symbol makes Remove(4, 2) throw
                // ArgumentOutOfRangeException. The constructor only rejects null or empty input,
                // so a length like 5 gets through to here.
                return itsExternalContractSymbol.Remove(4, 2).Insert(4, "**");
            }
        }

        /// <summary>
        /// The value of the NinjaTrader external contract symbol, e.g. "EC12**" or "EC12Q5".
        /// </summary>
        public virtual string ExternalContractSymbol
        {
            get
            {
                return itsExternalContractSymbol;
            }
        }

        /// <summary>
        /// Replaces the 5th and 6th characters of passed <paramref name="internalSymbol"/> with the 5th and 6th
        /// characters of the external contract symbol.  For example, if passed <paramref name="internalSymbol"/>
        /// is "EC12Z5**" and ExternalContractSymbol is "EC12Q5" then the returned symbol is "EC12Q5**".
        /// </summary>
        public virtual string ResolveAsterisks(string internalSymbol)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat
                    ("[ResolveAsterisks] passed internalSymbol: {0}", internalSymbol);
            }

            // Only characters at indexes 4 and 5 are swapped in, for example "EC12Z5**" with
            // "EC12Q5" becomes "EC12Q5**". The ToString call makes the char pair concatenate as a
            // string; adding two chars together would produce their numeric sum.
            return internalSymbol.Remove(4, 2).Insert(4,
                ExternalContractSymbol[4] + ExternalContractSymbol[5].ToString());
        }

        public override string ToString()
        {
            return string.Format("ExternalContractSymbol: {0}", ExternalContractSymbol);
        }
    }
}
