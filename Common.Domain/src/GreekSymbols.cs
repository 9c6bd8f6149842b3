/*
 * Each property builds a one-character string from a Unicode code point on every read, except
 * Vega, which returns the plain letter "V".
 */
using System;

namespace Common.Domain
{
	public static class GreekSymbols
	{
		public static string Delta
		{
			get
			{
				return Char.ConvertFromUtf32(916);
			}
		}
		
		public static string Gamma
		{
			get
			{
				return Char.ConvertFromUtf32(915);
			}
		}
		
		public static string Vega
		{
			get
			{
				return "V";
			}
		}
		
		public static string Theta
		{
			get
			{
				return Char.ConvertFromUtf32(920);
			}
		}
		
		public static string Epsilon
		{
			get
			{
				return Char.ConvertFromUtf32(949);
			}
		}
	}
}
