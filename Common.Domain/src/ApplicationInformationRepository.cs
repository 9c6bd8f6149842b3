using System;
using System.Security.Cryptography;
using Common.IO;
using Common.Logging;

namespace Common.Domain
{
	/// <summary>
	/// Opens the application information file and exposes it as a stream decrypted with the given
	/// secret.
	/// </summary>
	[Serializable]
	public class ApplicationInformationRepository : IApplicationInformationRepository
	{
		#region Private

		#region Logging
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationInformationRepository));
		#endregion

		#region Constructors
		public ApplicationInformationRepository(IString path, IString secret)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ApplicationInformationRepository] called");

			itsPath = path;
			itsSecret = secret;
		}
		#endregion

		#region Data Members
		IString itsPath;
		private IString itsSecret;
		#endregion
		#endregion

		#region IApplicationInformationRepository Members

		/// <summary>
		/// Opens the application information file from disk and returns it as a decrypted stream.
		/// </summary>
		/// <returns></returns>
		public virtual IStream GetStream()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStream] called");
			IStream source = this.GetInformationSource();

			return this.TransformInformationSource(source);
		}
		#endregion

		#region Protected
		/// <summary>
		/// Retrieves the raw source of information that was used in creating the Application Information Repository
		/// </summary>
		/// <returns></returns>
		protected virtual IStream GetInformationSource()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetInformationSource()] called");
			// we need the information source to transform it
			return new FileStreamImp(itsPath.Value, System.IO.FileMode.Open, System.IO.FileAccess.Read,
                System.IO.FileShare.ReadWrite);
		}

		/// <summary>
		/// We need to let the owner of the Information Repository transform the data source into a usable
		/// stream of information.
		/// </summary>
		/// <param name="stream">The raw source of information used in creating the repository</param>
		/// <returns></returns>
		protected virtual IStream TransformInformationSource(IStream stream)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TransformInformationSource] called");

		    // The decrypting stream wraps the raw file stream, so disposing it is how the file
		    // gets released.
		    return new SymmetricCryptographyStream(stream.Source, CryptoStreamMode.Read,
		        itsSecret.Value);
		}

		#endregion
	}
}
