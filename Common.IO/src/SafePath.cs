/*
 * Copies a path string with ten separator and wildcard characters replaced, so the text can serve
 * as a single file or folder name; ToString returns the result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Framework;
using Common.Logging;

namespace Common.IO
{
	[Serializable]
	public class SafePath 
	{
		private string itsValue;

		/// <summary>
		/// The replacement returns an empty string, so the listed characters are simply dropped:
		/// "a/b:c" becomes "abc".
		/// </summary>
		public SafePath ( string path )
			: this(path, ()=>string.Empty)
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[SafePath] called");
		}

		public SafePath ( string path, Function<string> replacementFunction )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[SafePath] called");
			//
			// remove the characters
			//
			string replacement, character;
			for ( int i = 0; i < theInvalidCharacters.Length; i++ )
			{
				character = theInvalidCharacters[i];
				// Called once per listed character, not per occurrence, so all matches of one
				// character get the same replacement.
				replacement = replacementFunction();
				path = path.Replace(character, replacement);
			}
			itsValue = path;
		}

		public override string ToString()
		{
			return itsValue;
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(SafePath));
		private static string[] theInvalidCharacters = new string[]
		{
			"\\",
			"/",
			":",
			"&",
			"?",
			"<",
			">",
			"|",
			"*",
			"\""
		};
	}
}
