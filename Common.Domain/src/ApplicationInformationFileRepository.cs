/*
 * Builds a repository with no constructor arguments. The base class opens the file at the path
 * supplied by ApplicationInformationFilePath. It reads that file through a symmetric decrypting
 * stream keyed by ApplicationInformationFileSecret.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ApplicationInformationFileRepository :
        ApplicationInformationRepository
    {
        #region Logging
        private static ILog theLog = new LoggerManager().GetLogger(typeof (ApplicationInformationFileRepository));
        #endregion

        #region Constructors
        public ApplicationInformationFileRepository()
            : base(new ApplicationInformationFilePath(), new ApplicationInformationFileSecret())
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ApplicationInformationFileRepository] called");
        }
        #endregion
    }
}
