/*
 * Holds a height, a width and a percentage-to-screen-height value. All three are set once in the
 * constructor and exposed read-only.
 */
using Common.Logging;

namespace Common.Framework
{
	public class ReaderRatio : IReaderRatio
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ReaderRatio));

		private int    itsHeight;
		private double itsPercentageToScreenHeight;
		private int    itsWidth;

		/// <summary>
		/// No range check is made, so zero, negative or any scale of percentage is stored as given.
		/// </summary>
		public ReaderRatio(int height, int width, double percentageToScreenHeight)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[ReaderRatio] called");

			itsHeight                 = height;
			itsPercentageToScreenHeight = percentageToScreenHeight;
			itsWidth                  = width;
		}
		public int Height
		{
			get { return itsHeight; }
		}
		public double PercentageToScreenHeight
		{
			get { return itsPercentageToScreenHeight; }
		}
		public int Width
		{
			get { return itsWidth; }
		}
	}
}
