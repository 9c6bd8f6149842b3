/*
 * Integer left, right, top and bottom print margins.
 */
using System.Drawing.Printing;

namespace Common.Framework
{
	public interface IPrintMargins
	{
		int Left { get; }
		int Right { get; }
		int Top { get; }
		int Bottom { get; }
	}
}
