using System;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// This class performs replacements on strings via strategies loaded at runtime.
    /// </summary>
    public class ReplacementManager : IReplacementManager
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="replacementStrategies">Must not be null</param>
        /// <exception cref="ArgumentNullException">Thrown if replacementStrategies is null</exception>
        public ReplacementManager(IEnumerable<IReplacementStrategy> replacementStrategies)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ReplacementManager] called");

            if (ReferenceEquals(replacementStrategies, null)) throw new ArgumentNullException("replacementStrategies");

            // Strategies are keyed by Code; two strategies with the same Code make Dictionary.Add
            // throw ArgumentException, so the constructor fails rather than silently keeping one.
            foreach (var strategy in replacementStrategies)
                itsReplacementStrategies.Add(strategy.Code, strategy);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Indexer Property.  Sets or gets the IReplacementStrategy that can find replacements for the strategies code.
        /// </summary>
        public IReplacementStrategy this[string code]
        {
            // An unknown code throws KeyNotFoundException here, unlike Replace, which throws
            // UnrecognizedCodeException.
            get { return itsReplacementStrategies[code]; }
            set { itsReplacementStrategies[code] = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds the IReplacementStrategy to the collection of strategies.
        /// </summary>
        /// <param name="strategy">Must not be null.</param>
        /// <exception cref="ArgumentNullException">Thrown is strategy is null</exception>
        public void AddOrReplace(IReplacementStrategy strategy)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[AddOrReplace] called");

            if (ReferenceEquals(strategy, null)) throw new ArgumentNullException("strategy");

            // The indexer assignment overwrites an existing entry with the same Code instead of
            // throwing, which is what makes this an add-or-replace.
            itsReplacementStrategies[strategy.Code] = strategy;
        }

        /// <summary>
        /// Replaces tokens contained in toReplace with values provided by strategies.
        /// </summary>
        /// <param name="toReplace">The string that may contain tokens to be replaced. Must not be null or empty.</param>
        ///<exception cref="ArgumentException">Thrown if toReplace is null or empty</exception> 
        ///<exception cref="UnrecognizedCodeException">Thrown if code in toReplace does not match any replacement code corresponding with strategies in collection</exception>
        public string Replace(string toReplace)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Replace] called");

            if (string.IsNullOrEmpty(toReplace)) throw new ArgumentException("toReplace cannot be null or empty");

            // Only input with exactly one colon is handled; "code:key" splits into two parts,
            // while "a:b:c" or text with no colon falls through to an empty result.
            var split = toReplace.Split(':');

            //expects code:key paramater
            if (split.Length == 2)
            {
                IReplacementStrategy strategy;

                if(itsReplacementStrategies.TryGetValue(split[0], out strategy))
                {
                    try
                    {
                        string output;

                        // When the strategy reports no replacement, control falls through and the
                        // method returns an empty string rather than throwing.
                        if (strategy.TryToReplace(split[1], out output))
                            return output;
                    }
                    catch (Exception ex)
                    {
                        //failed to replace with no fallback value
                        theLog.Error("[Replace] failed to find value in AppSettings.config for key: " + toReplace, ex);
                        // A throwing strategy is logged and swallowed, so the caller sees the same
                        // empty string as for a missing value.
                        return string.Empty;
                    }
                }
                else
                {
                    //throw because user should be aware of misspelling or misconfiguration
                    throw new UnrecognizedCodeException(split[0]);
                }
            }
            // Input that is not in code:key form is not an error; it yields an empty string, never
            // the original text.
            return string.Empty;
        }
        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(ReplacementManager));

        private IDictionary<string, IReplacementStrategy> itsReplacementStrategies = new Dictionary<string, IReplacementStrategy>();
        #endregion
    }

    /// <summary>
    /// Exception used for a missed value in a strategy
    /// </summary>
    public class UnrecognizedCodeException : Exception
    {
        /// <summary>
        /// The code is kept so Message can name the unrecognized part before the colon.
        /// </summary>
        public UnrecognizedCodeException(string code)
        {
            this.itsCode = code;
        }

        public override string Message
        {
            get
            {
                return "Unrecognized Replacement Code: " + this.itsCode;
            }
        }
        private string itsCode;
    }
}
