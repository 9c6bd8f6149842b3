/*
 * Normalises text once at construction: null becomes the empty string; otherwise " abc " is stored
 * as "ABC".
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class TrimmedAndUppercasedString : StringBase
	{
		public TrimmedAndUppercasedString(string text)
		{
			itsValue = object.ReferenceEquals(text, null)
				? string.Empty
				: text.Trim().ToUpper();
		}

		#region StringBase Members

		public override string Value
		{
			get
			{
				return itsValue;
			}
		}

		#endregion
		
		private string itsValue;
	}
}
