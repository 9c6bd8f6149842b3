/*
 * Collects string utilities: ASCII conversion between strings and bytes, joining, splitting,
 * trimming, repeating, and taking text from the left, from the right or between delimiters. The
 * instance methods are virtual and reachable through a shared Instance; the rest are static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class StringHelper
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(StringHelper));
        private static StringHelper theInstance;

        public static StringHelper Instance
        {
            get { return LazyFactory.Get(ref theInstance); }
        }

        public static byte[] GetBytes(string data)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetBytes] called");
            return Encoding.ASCII.GetBytes(data);
        }

        public static string GetString(byte[] bytes)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetString] called");
            return Encoding.ASCII.GetString(bytes);
        }

        public virtual string Join<T>(IListWithListBehaviors<T> list, char delimiter)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Join] called");
            var buffer = new StringBuilder();
            list.ForEach(item =>
                             {
                                 var itemAsString = item.ToString();
                                 // Items whose text is null or empty are skipped, so they add no
                                 // empty field or extra delimiter.
                                 if (!string.IsNullOrEmpty(itemAsString))
                                     buffer.AppendFormat("{0}{1}", itemAsString, delimiter);
                             });

            // Each appended item ends with the delimiter, so the last character is cut off. For
            // example, items 1 and 2 build "1,2," and return "1,2".
            return (buffer.Length > 1) ? buffer.ToString(0, buffer.Length - 1) : buffer.ToString();
        }

        public virtual string Join<T>(IListWithListBehaviors<T> list)
        {
            return Join(list, ',');
        }

        public virtual string Left(string value, int count)
        {
            // Math.Min lets a count past the end return the whole string, so Left("abc", 5) gives
            // "abc".
            return value.Substring(0, Math.Min(count, value.Length));
        }

        public virtual string Repeat(string value, int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Repeat] called");
            var builder = new StringBuilder();
            for (var i = 0; i < count; i++)
                builder.Append(value);

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[RepeatString] returning {0}", builder.ToString());
            return builder.ToString();
        }

        public virtual string Right(string value, int count)
        {
            // Starts count characters from the end, clamped at zero. Right("hello", 3) starts at
            // index 2 and gives "llo", while Right("hi", 5) gives "hi".
            return value.Substring(Math.Max(value.Length - count, 0));
        }

        public static string SortJoin(IEnumerable<string> source, Func<string, string> conversion, string delimiter = "")
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SortJoin called");

            var converted = (from item in source
                             select conversion(item)).ToList();
            converted.Sort();
            return String.Join(delimiter, converted);
        }

        public static string GetTextBetweenLastIndices(string source, string startDelimiter, string endDelimiter)
        {
            // The +1 steps past the first character of the last start delimiter. With "a[b]c", "["
            // and "]", the start is 2, the end is 3 and the result is "b".
            var startIndexOfStartDelimiter = source.LastIndexOf(startDelimiter, StringComparison.Ordinal) + 1;
            var startIndexOfEndDelimiter = source.LastIndexOf(endDelimiter, StringComparison.Ordinal);
            var length = startIndexOfEndDelimiter - startIndexOfStartDelimiter;

            // A start of 0 means the start delimiter is missing, and a negative length means the
            // end delimiter comes before it. Both cases give an empty string.
            if (startIndexOfStartDelimiter < 1 || startIndexOfEndDelimiter < 0 || length < 0) return string.Empty;

            return source.Substring(startIndexOfStartDelimiter, length);
        }

        public virtual string[] Split(string delimitedString, char delimiter = ',')
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Split] called");
            // Pieces are trimmed but never dropped, so "a, b,,c" gives "a", "b", "" and "c".
            return delimitedString.Split(delimiter).Select(item => item.Trim()).ToArray();
        }

        public virtual string[] Split(string delimitedString, string delimiter)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Split] called");
            return delimitedString.Split(new[] { delimiter }, StringSplitOptions.None).Select(item => item.Trim()).ToArray();
        }

        public virtual string[] Trim(string[] strings)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Trim] called");
            // Trims the given array in place and returns that same array, not a copy.
            for (var i = 0; i < strings.Length; i++)
                strings[i] = strings[i].Trim();

            return strings;
        }
    }
}
