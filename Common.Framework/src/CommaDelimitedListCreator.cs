/*
 * Joins the items of any sequence into one comma-separated string, using each item's ToString.
 */
using System;
using System.Collections;
using System.Text;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class CommaDelimitedListCreator
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(CommaDelimitedListCreator));

        public CommaDelimitedListCreator()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CommaDelimitedListCreator] called");
        }

        public virtual string Create(IEnumerable list)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Create] called");

            var stringBuilder = new StringBuilder();
            var counter = 0;
            foreach (var item in list)
            {
                // The counter counts every item, nulls included, so a comma goes before each item
                // but the first. For example, ["a", null, "c"] gives "a,,c", and an empty sequence
                // gives an empty string.
                if (counter++ > 0) stringBuilder.Append(',');
                if (!ReferenceEquals(item, null))
                    stringBuilder.Append(item.ToString());          
            }

            return stringBuilder.ToString();
        }
    }
}
