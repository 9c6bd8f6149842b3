using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text.RegularExpressions;

using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Implements useful idioms for <a href="http://www.vanturbo.com/doctest/doctools/baseClasses/
    /// commandLine/commandLine.html#argument"> command line arguments</a>.
    /// </summary>
    [Serializable]
    public class CommandLineHelper
    {
        /// <summary>
        /// Escapes input <paramref name="argument"/> for command line argument that Win32 command
        /// lines can understand.
        /// </summary>
        /// <param name="argument">The argument to escape.</param>
        /// <returns>The escaped argument.</returns>
        public static string Escape(string argument)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Escape] called");
            // Double quotes are escaped, each becoming a backslash followed by a quote; for
            // example a"b becomes a\"b. Backslashes right before a quote are doubled, so a\"b
            // becomes a\\\"b; other backslashes are left as they are. A null argument throws
            // before anything is logged.
            string result = Regex.Replace(argument, @"(\\*)""", @"$1$1\""");
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[Escape] Original: {0}; Escaped: {1}",
                argument, result);
            return result;
        }
        /// <summary>
        /// Gets a list of named arguments that correspond to the provided dictionary.
        /// </summary>
        /// <param name="namedArguments">The named arguments to list.</param>
        /// <returns>A list of named arguments.</returns>
        public static IListWithListBehaviors<string> GetNamedArguments(
            IDictionary<string, string> namedArguments)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetNamedArguments] called");
            IListWithListBehaviors<string> result = new NormalList<string>();
            // Output order follows the dictionary's enumeration order; an empty dictionary gives
            // an empty list.
            foreach (KeyValuePair<string, string> entry in namedArguments)
                result.Add(GetNamedArguments(entry));
            return result;
        }
        /// <summary>
        /// Gets a string that represents the input named argument.
        /// </summary>
        /// <param name="namedArgument">The key value pair that represents a named argument.</param>
        /// <returns>A string representation of the named argument.</returns>
        protected static string GetNamedArguments(
            KeyValuePair<string, string> namedArgument)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetNamedArguments] called");
            // Key and value are joined as written, with no escaping; for example key "mode" and
            // value "fast" give mode=fast. A value containing quotes must be passed through Escape
            // before the call.
            string result = string.Format("{0}={1}",
                namedArgument.Key, namedArgument.Value);
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[GetNamedArguments] {0}",
                result);
            return result;
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(CommandLineHelper));
    }
}
