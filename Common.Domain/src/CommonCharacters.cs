/*
 * Holds one process-wide, settable separator for file name segments. It defaults to a period, and
 * any change through the setter is seen by every later reader.
 */
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public static class CommonCharacters
    {
        private static string itsFileNameSegmentSeparator = ".";

        public static string FileNameSegmentSeparator
        {
            get { return itsFileNameSegmentSeparator; }
            set { itsFileNameSegmentSeparator = value; }
        }
    }
}
