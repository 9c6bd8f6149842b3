#region Using Directives
using System;
using Common.Logging;
#endregion


namespace Common.Domain
{
	/// <summary>
	/// Definition for a trimmed string.  What this does is trim a string blindly.
	/// </summary>
    [Serializable]
	public class TrimmedString : StringBase
	{
        private static ILog log = new LoggerManager().GetLogger(typeof(TrimmedString));


        /// <summary>
		/// Takes a string (could be null) and strips outi its leading and lagging
		/// spaces.
		/// </summary>
		/// <param name="value">Is a string value to be trimmed</param>
		/// <pre>
		///		none
		/// </pre>
		/// <post>
		///		none
		/// </post>
		public TrimmedString(string value)
		{
            if(log.IsTraceEnabled) 
                log.Trace("[TrimmedString] called");
			// Null, empty and whitespace-only input all end up as an empty string, never null. For
			// example, "  ab " becomes "ab".
			this.value = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
		}

		/// <summary>
		/// Returns a trimmed string
		/// </summary>
		public override string Value
		{
			get { return value; }
		}

		private string value;
	}
}
