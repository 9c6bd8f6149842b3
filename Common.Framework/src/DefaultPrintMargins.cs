/*
 * Print margins fixed at 50 on each of the four sides, exposed as read-only properties; nothing in
 * the class changes them after construction.
 */
using System;

namespace Common.Framework
{
	[Serializable]
	public class DefaultPrintMargins : IPrintMargins
	{
		public DefaultPrintMargins()
		{
			itsLeft = 50;
			itsRight = 50;
			itsTop = 50;
			itsBottom = 50;
		}

		public Int32 Left
		{
			get { return itsLeft; }
		}

		public Int32 Right
		{
			get { return itsRight; }
		}

		public Int32 Top
		{
			get { return itsTop; }
		}

		public Int32 Bottom
		{
			get { return itsBottom; }
		}

		Int32 itsLeft;
		Int32 itsRight;
		Int32 itsTop;
		Int32 itsBottom;
	}
}
