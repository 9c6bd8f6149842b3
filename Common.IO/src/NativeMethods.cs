/*
 * Exposes the Win32 CreateHardLink call, which gives an existing file a second name; on failure
 * the Win32 error code stays readable.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Common.IO
{
	public class NativeMethods
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool CreateHardLink(
			string lpFileName,
			string lpExistingFileName,
			IntPtr lpSecurityAttributes
		);
	}
}
