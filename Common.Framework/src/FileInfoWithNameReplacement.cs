/*
 * Wraps a FileInfo whose path can contain ${name} tokens, replacing each token with the value a
 * caller-supplied function returns for the name inside the braces. The string constructors store
 * the evaluator first, rewrite the filename with Regex.Replace and InternalMatchEvaluator, and
 * then build the FileInfo from the rewritten path. The FileInfo constructor uses the FileInfo
 * exactly as given. All public members after that forward directly to the wrapped FileInfo held in
 * Delegated.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Remoting;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// A FileInfo proxy, that according to the ${something} notation in the filename, will try and replace
    /// the ${something} with the value it gets from the given replacement manager, or config store.
    /// 
    /// This class is useful when trying to automate file naming a bit more, so you can just map in some more
    /// dynamic values for certain date or path pieces in your filename.
    /// </summary>
    public class FileInfoWithNameReplacement
    {
        /// <summary>
        /// The non-greedy group stops at the first closing brace, so "${a}_${b}" yields two tokens,
        /// a and b, instead of one token spanning both.
        /// </summary>
        public const string
            theReplacementIsNeededPattern = @"\${(.*?)}";

        public FileInfoWithNameReplacement(FileInfo fileInfo)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FileInfoWithNameReplacement] called");

            if (ReferenceEquals(fileInfo, null)) throw new ArgumentNullException("fileInfo");

            // No name replacement is done on this path, and no evaluator is stored, so
            // InternalMatchEvaluator must not be used for objects built this way.
            Delegated = fileInfo;
        }

        public FileInfoWithNameReplacement(string filename, Function<string, string> matchEvaluator)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FileInfoWithNameReplacement] called");

            if (string.IsNullOrEmpty(filename)) throw new ArgumentException("filename cannot be null or empty");
            if (ReferenceEquals(matchEvaluator, null)) throw new ArgumentNullException("matchEvaluator");

            // The evaluator must be stored before MakeReplacementsInFilename runs, because
            // InternalMatchEvaluator reads this field for each match.
            itsReplacementEvaluator = matchEvaluator;

            // With an evaluator that maps "env" to "prod", "log_${env}.txt" becomes "log_prod.txt"
            // before the FileInfo is created.
            filename = MakeReplacementsInFilename(filename);

            try
            {
                Delegated = new FileInfo(filename);
            }
            catch (NotSupportedException e)
            {
                // The exception is rethrown with the rewritten path in its message, so a bad value
                // produced by a replacement shows up in the error, and the original exception is
                // kept as the inner exception.
                throw new NotSupportedException("The following path is not valid: " + filename, e);
            }
        }

        /// <summary>
        /// The chained constructor runs first with a delegate bound to replacementManager.Replace,
        /// so all the replacement and FileInfo creation happens before this body runs.
        /// </summary>
        public FileInfoWithNameReplacement(string filename, IReplacementManager replacementManager)
            : this(filename, new Function<string, string>(replacementManager.Replace))
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FileInfoWithNameReplacement] called");

            if (ReferenceEquals(replacementManager, null)) throw new ArgumentNullException("replacementManager");
        }

        #region Wrapped Delegated Methods
        public FileAttributes Attributes { get { return Delegated.Attributes; } set { Delegated.Attributes = value; } }

        public DateTime CreationTime { get { return Delegated.CreationTime; } set { Delegated.CreationTime = value; } }

        public DateTime CreationTimeUtc { get { return Delegated.CreationTimeUtc; } set { Delegated.CreationTimeUtc = value; } }

        public DirectoryInfo Directory { get { return Delegated.Directory; } }

        public string DirectoryName { get { return Delegated.DirectoryName; } }

        /// <summary>
        /// FileInfo caches file state on first access, so Exists, Length and the time properties
        /// can be stale until Refresh is called.
        /// </summary>
        public bool Exists { get { return Delegated.Exists; } }

        public string Extension { get { return Delegated.Extension; } }

        public string FullName { get { return Delegated.FullName; } }

        public bool IsReadOnly { get { return Delegated.IsReadOnly; } set { Delegated.IsReadOnly = value; } }

        public DateTime LastAccessTime { get { return Delegated.LastAccessTime; } set { Delegated.LastAccessTime = value; } }

        public DateTime LastAccessTimeUtc { get { return Delegated.LastAccessTimeUtc; } set { Delegated.LastAccessTimeUtc = value; } }

        public DateTime LastWriteTime { get { return Delegated.LastWriteTime; } set { Delegated.LastWriteTime = value; } }

        public DateTime LastWriteTimeUtc { get { return Delegated.LastWriteTimeUtc; } set { Delegated.LastWriteTimeUtc = value; } }

        /// <summary>
        /// Length throws FileNotFoundException when the file does not exist, as FileInfo does.
        /// </summary>
        public long Length { get { return Delegated.Length; } }

        public string Name { get { return Delegated.Name; } }

        public StreamWriter AppendText()
        {
            return Delegated.AppendText();
        }

        public FileInfo CopyTo(string destFileName)
        {
            return Delegated.CopyTo(destFileName);
        }

        public FileInfo CopyTo(string destFileName, bool overwrite) 
        {
            return Delegated.CopyTo(destFileName, overwrite);
        }

        public FileStream Create()
        {
            return Delegated.Create();
        }

        /// <summary>
        /// CreateObjRef, GetLifetimeService and InitializeLifetimeService forward the remoting
        /// members that FileInfo inherits from MarshalByRefObject.
        /// </summary>
        public ObjRef CreateObjRef(Type requestedType)
        {
            return Delegated.CreateObjRef(requestedType);
        }

        public StreamWriter CreateText()
        {
            return Delegated.CreateText();
        }

        public void Decrypt()
        {
            Delegated.Decrypt();
        }

        public void Delete()
        {
            Delegated.Delete();
        }

        public void Encrypt()
        {
            Delegated.Encrypt();
        }

        public FileSecurity GetAccessControl()
        {
            return Delegated.GetAccessControl();
        }

        public FileSecurity GetAccessControl(AccessControlSections includeSections)
        {
            return Delegated.GetAccessControl(includeSections);
        }

        public object GetLifetimeService()
        {
            return Delegated.GetLifetimeService();
        }

        /// <summary>
        /// Forwards the serialization data of the wrapped FileInfo; the wrapper itself adds nothing
        /// to it.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Delegated.GetObjectData(info, context);
        }

        public object InitializeLifetimeService()
        {
            return Delegated.InitializeLifetimeService();
        }

        /// <summary>
        /// Paths passed to MoveTo, CopyTo and Replace are passed through unchanged, with no ${name}
        /// replacement.
        /// </summary>
        public void MoveTo(string destFileName)
        {
            Delegated.MoveTo(destFileName);
        }

        public FileStream Open(FileMode mode)
        {
            return Delegated.Open(mode);
        }

        public FileStream Open(FileMode mode, FileAccess access)
        {
            return Delegated.Open(mode, access);
        }

        public FileStream Open(FileMode mode, FileAccess access, FileShare share)
        {
            return Delegated.Open(mode, access, share);
        }

        public FileStream OpenRead()
        {
            return Delegated.OpenRead();
        }

        public StreamReader OpenText()
        {
            return Delegated.OpenText();
        }

        public FileStream OpenWrite()
        {
            return Delegated.OpenWrite();
        }

        public void Refresh()
        {
            Delegated.Refresh();
        }

        public FileInfo Replace(string destinationFileName, string destinationBackupFileName)
        {
            return Delegated.Replace(destinationFileName, destinationBackupFileName);
        }

        public FileInfo Replace(string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors)
        {
            return Delegated.Replace(destinationFileName, destinationBackupFileName, ignoreMetadataErrors);
        }

        public void SetAccessControl(FileSecurity fileSecurity)
        {
            Delegated.SetAccessControl(fileSecurity);
        }

        public override string ToString()
        {
            return Delegated.ToString();
        }

        #endregion

        /// <summary>
        /// Protected so subclasses can read or swap the wrapped FileInfo; every forwarding member
        /// uses whatever value it holds at call time.
        /// </summary>
        protected FileInfo Delegated
        {
            get { return itsFileInfo; }
            set { itsFileInfo = value; }
        }

        /// <summary>
        /// Passes only the token name (group 1, without "${" and "}") to the evaluator, and returns
        /// the whole match when the result is null or empty, so unknown tokens stay in the filename
        /// as written.
        /// </summary>
        protected virtual string InternalMatchEvaluator(Match match)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[InternalMatchEvaluator] called");

            string evaluation = itsReplacementEvaluator(match.Groups[1].Value);

            if (string.IsNullOrEmpty(evaluation))
                return match.Value;
            else
                return evaluation;
        }

        protected string MakeReplacementsInFilename(string filename)
        {
            // Each match is replaced on its own, left to right, and text the evaluator returns is
            // not searched again for more tokens.
            return Regex.Replace(filename, theReplacementIsNeededPattern, new MatchEvaluator(InternalMatchEvaluator));
        }

        private static ILog theLog = new LoggerManager().GetLogger(typeof(FileInfoWithNameReplacement));
        private FileInfo itsFileInfo;
        private Function<string, string> itsReplacementEvaluator;
    }
}
