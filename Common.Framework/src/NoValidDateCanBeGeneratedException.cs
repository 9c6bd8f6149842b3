using System;
using System.Security.Permissions;

namespace Common.Framework
{
	/// <summary>
	/// Represents errors that occur when trying to determine the next date that a scheduled
    /// event will be triggered.
	/// </summary>
    public class NoValidDateCanBeGeneratedException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NoValidDateCanBeGeneratedException"/> class.
		/// </summary>
        public NoValidDateCanBeGeneratedException()
        {
        }
	}
}
