using System.Windows.Forms;
using Common.Logging;

namespace Common.Framework
{
    public class ReaderRatioSizer
    {
        /// <summary>
        /// Makes the form a set fraction of the given screen's height, with width taken from the
        /// reader ratio. For example a 1000 pixel screen at 0.8 with a 4 by 3 ratio gives 800 high
        /// and 1066 wide.
        /// </summary>
        public static void SizeToScreen(IReaderRatio readerRatio, Form form, Screen screen)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SizeToScreen] called");

            int height = (int)(screen.Bounds.Height * readerRatio.PercentageToScreenHeight);
            // Multiplying before dividing keeps integer division from losing the ratio; a zero
            // ratio height throws.
            int width = height*readerRatio.Width/readerRatio.Height;
            form.Size = new System.Drawing.Size(width,height);
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ReaderRatioSizer));
    }
}
