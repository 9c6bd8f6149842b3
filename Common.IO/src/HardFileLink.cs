using System;
using System.IO;
using System.Security.Permissions;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A hard file link implmementation that links  the path to a currently existent file with the path currently not existing one.
    /// </summary>
    public class HardFileLink : ILink
    {
        private static ILog log = new LoggerManager().GetLogger(typeof (HardFileLink));
        
        #region Fields

        /// <summary>
        /// The path to the existing file.
        /// </summary>
        private readonly string currentlyExistingLinkedToFilePath;

        /// <summary>
        /// The path to the currently not existing file.
        /// </summary>
        private readonly string currentlyNonExistentLinkedFromFilePath;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HardFileLink"/> class.
        /// </summary>
        /// <param name="currentlyNonExistentLinkedFromFilePath">The path to the from file.</param>
        /// <param name="currentlyExistingLinkedToFilePath">The path to the to file.</param>
        /// <exception cref="ArgumentException"> if either path is <c>null</c> or empty, or if the passed file path to the 
        /// existing file does not exist, or if the passed file path to the non existing file 
        /// does exist.</exception>
        [FileIOPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public HardFileLink(string currentlyNonExistentLinkedFromFilePath, string currentlyExistingLinkedToFilePath)
        {
            if (log.IsTraceEnabled)
            {
                log.Trace("[HardFileLink] called");
            }

            if (String.IsNullOrEmpty(currentlyNonExistentLinkedFromFilePath))
            {
                throw new ArgumentException("currentlyNonExistentLinkedFromFilePath cannot be null or empty");
            }

            if (String.IsNullOrEmpty(currentlyExistingLinkedToFilePath))
            {
                throw new ArgumentException("currentlyExistingLinkedToFilePath cannot be null or empty");
            }

            // The checks run at construction only, so files created or deleted before Create is
            // called are not caught here.
            if (!File.Exists(currentlyExistingLinkedToFilePath))
            {
                throw new ArgumentException(
                    "The path to the linked to file does not exist but must before creating a hard link to it");
            }

            if (File.Exists(currentlyNonExistentLinkedFromFilePath))
            {
                throw new ArgumentException(
                    "The path to the linked from file exists but cannot before creating a hard link from it");
            }

            this.currentlyExistingLinkedToFilePath = currentlyExistingLinkedToFilePath;
            this.currentlyNonExistentLinkedFromFilePath = currentlyNonExistentLinkedFromFilePath;
        }

        #endregion Constructors

        #region ILink Members

        /// <summary>
        /// Creates the link.
        /// </summary>
        /// <returns>A boolean indicating success or failure.</returns>
        public virtual bool Create()
        {
            if (log.IsTraceEnabled)
            {
                log.Trace("[Create] called");
            }

            // The native call returns false on failure rather than throwing, for example when the
            // target is on another volume or the new path now exists.
            return NativeMethods.CreateHardLink(currentlyNonExistentLinkedFromFilePath,
                                                currentlyExistingLinkedToFilePath,
                                                IntPtr.Zero);
        }

        #endregion ILink Members
    }
}
