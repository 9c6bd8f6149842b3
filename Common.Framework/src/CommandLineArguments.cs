using System;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Provides a simple class to expose the command line arguments use at runtime.
    /// </summary>
    [Serializable]
    public class CommandLineArguments
    {
        #region Constructors
        public CommandLineArguments()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CommandLineArguments] called");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Accessor for a command line argument by zero based position
        /// </summary>
        public virtual string this[int key]
        {
            // Position 0 is the program path as given by Environment.GetCommandLineArgs, so user
            // arguments start at 1.
            get { return Arguments[key]; }
        }

        /// <summary>
        /// Accessor for a command line argument based on the name string and separator
        /// </summary>
        public virtual string this[string key]
        {
            // An unknown name throws KeyNotFoundException; call Contains first, or use GetArgument
            // for a default.
            get { return NamedArguments[key]; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines if a command line argument by key exists in the named arguments (after split)
        /// </summary>
        public virtual bool Contains(string key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Contains] called");

            return NamedArguments.ContainsKey(key);
        }

        /// <summary>
        /// Given conversion provides generic support for obtaining a command line argument
        /// IF the argument exists it is converted otherwise the defaultValue is retured.
        /// </summary>
        /// <typeparam name="T">The data type being returned</typeparam>
        /// <param name="key">The named argument (based on this[string])</param>
        /// <param name="conversion">Functor that performs the conversion (string -> T).</param>
        /// <param name="defaultValue">Used in the event the argument does not exist or cannot be converted.</param>
        /// <returns>Resulting key converted to T or defaultValue if not present or unable to convert</returns>
        public virtual T GetArgument<T>(string key,
                                        Function<string, T> conversion,
                                        T defaultValue)
        {
            try
            {
                // A missing key throws here too, so absence and a failed conversion both return
                // defaultValue.
                return conversion(this[key]);
            }
            catch (Exception ex)
            {
                if (theLog.IsDebugEnabled) theLog.DebugFormat("[GetArgument] {0}", ex.Message);
                
                return defaultValue;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Provides the raw command line arguments, loaded once on first use.
        /// </summary>
        protected virtual string[] Arguments
        {
            // Cached in a static field, so every instance shares the arguments read on first use.
            get { return LazyFactory.Get<string[]>(ref theArguments, GetArguments); }
        }

        /// <summary>
        /// Provides a hook for subclasses to control how arguments are processed.
        /// </summary>
        protected virtual char NameValueSeparator { get { return '='; } }

        protected virtual IDictionary<string, string> NamedArguments
        {
            // Also static; a subclass overriding the separator changes parsing only if it is the
            // first to build this cache.
            get { return LazyFactory.Get<IDictionary<string, string>>(ref theNamedArguments, GetNamedArguments); }
        }

        /// <summary>
        /// Provides a hook for subclasses to control how arguments are processed.
        /// </summary>
        protected virtual void AddNamedArgument(Dictionary<string, string> arguments,
                                                string argument)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[AddNamedArgument] called");

            // Arguments without the separator, including the program path, are skipped.
            if (Equals(argument.IndexOf(this.NameValueSeparator), -1)) return;

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[AddNamedArgument] {0}", argument);

            // Only the first two parts are kept; "a=b=c" stores "b" for "a" and drops "=c".
            var split = argument.Split(this.NameValueSeparator);

            // A repeated name makes Add throw, which GetNamedArguments catches, leaving an empty
            // argument set.
            arguments.Add(split[0], split[1]);
        }

        /// <summary>
        /// Uses the Environment's GetCommandLineArgs call to get the arguments, returning array is empty on errors.
        /// </summary>
        protected virtual string[] GetArguments()
        {
            try
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[GetArguments] called");

                return Environment.GetCommandLineArgs();
            }
            catch(Exception ex)
            {
                theLog.Error(ex, ex);
                
                return new string[0];
            }
        }

        /// <summary>
        /// Separates arguments by separator (NameValueSeparator) while providing a hook via AddNamedArgument
        /// for subclasses to perform any additional processing.
        /// </summary>
        protected virtual Dictionary<string, string> GetNamedArguments()
        {
            try
            {
                var output = new Dictionary<string, string>();

                foreach (var arg in Arguments)
                    this.AddNamedArgument(output, arg);
                
                return output;
            }
            catch(Exception ex)
            {
                theLog.Error(ex, ex);

                // Any failure while parsing gives an empty set, so no named argument is seen
                // rather than a partial set.
                return new Dictionary<string, string>();
            }
        }
        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(CommandLineArguments));

        private static string[] theArguments;
        private static IDictionary<string, string> theNamedArguments;
        #endregion
    }
}
