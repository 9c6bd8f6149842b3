using System;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
	public class FileDescriptor : Descriptor<Uri>, IFileDescriptor
	{
		#region Constructor and Destructor
		/// <summary>
		/// Constructor for a filename descriptor structure (requires size). 
		/// </summary>
		/// <param name="value">is the unique filename for this descriptor</param>
		/// <param name="name">is the name of this descriptor</param>
		/// <param name="description">is the description of this descriptor</param>
		/// <param name="size">is the size of this file</param>
		public FileDescriptor(Uri value, IString name, IString description, PositiveInteger size)
			: base(value, name, description)
		{
            // Size is stored without validation; its range rules are those of PositiveInteger.
            if(theLog.IsTraceEnabled) theLog.Trace("[FileDescriptor] called");
			itsSize = size;
		}
		#endregion


		/// <summary>
		/// Returns the size of the file
		/// </summary>
		public virtual PositiveInteger Size
		{
			get
			{
				return itsSize;
			}
		}

		#region Instance Data...
		/// <summary>
		/// A logging instance to log any messages using Log4Net.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof(FileDescriptor));

		/// <summary>Encapsulates the size of this file</summary>
		private PositiveInteger itsSize;
		#endregion
	}
}
