using System;
using System.Collections.Generic;
using System.IO;
using Common.Framework;
using Common.Logging;
using Common.Serialization;

namespace Common.IO
{
    /// <summary>
    /// A file storage class.
    /// </summary>
    [Serializable]
    public class FileStorage : IFileStorage
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(FileStorage));

        /// <summary>
        /// The path to the director this handles files within.
        /// </summary>
        private string itsPath;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileStorage"/> class. 
        /// </summary>
        /// <param name="path">The path to the directory this handles files within.</param>
        public FileStorage(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[FileStorage] called");
            }

            // The path is kept exactly as passed, so later file paths are combined against it even
            // when it is relative.
            itsPath = path;

            // Creating the directory here lets every later persist call assume the folder exists;
            // CreateDirectory also makes any missing parent folders.
            if (!Directory.Exists(itsPath))
            {
                Directory.CreateDirectory(itsPath);
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Persists the specified filename.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="content">The content.</param>
        public virtual void PersistBinary(string filename, byte[] content)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[PersistBinary] called");
            }

            // The file name is combined under Path without checks, so a rooted name replaces the
            // base directory entirely.
            string filePath = GetFilePath(filename);

            // The writer opens with FileMode.Create, so an existing file is truncated and
            // overwritten rather than appended to.
            using (IStream stream = GetBinaryWriter(filePath))
            {
                // A null content array throws here, after the file has already been created or
                // truncated to zero length.
                stream.Write(content, 0, content.Length);
            }
        }

        /// <summary>
        /// Persists the specified filename.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="filename">The filename.</param>
        /// <param name="content">The content.</param>
        public virtual void PersistBinary<T>(string filename, T content)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[PersistBinary] {0}", filename);
            }

            string filePath = GetFilePath(filename);

            using (IStream stream = GetBinaryWriter(filePath))
            {
                // A new helper is made per call, so no serializer state is shared between writes.
                ISerializationHelper serializationHelper = new SerializationHelper();

                serializationHelper.Serialize(content, stream.Source);
            }
        }

        /// <summary>
        /// Persists the text.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="content">The content.</param>
        public virtual void PersistText(string filename, string content)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[PersistText] called");
            }

            string filePath = GetFilePath(filename);

            using (ITextWriter textWriter = GetTextWriter(filePath))
            {
                textWriter.Write(content);
            }
        }

        /// <summary>
        /// Removes the file specified by the filename.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public virtual void RemoveFile(string filename)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[RemoveFile] called");
            }

            string filePath = GetFilePath(filename);

            // File.Delete does nothing when the file is missing, so removing an absent name is not
            // an error.
            File.Delete(filePath);
        }

        /// <summary>
        /// Retrieves the binary contents of the file with the specified file  name.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>The binary content of the file whose name is the passed  filename.</returns>
        public virtual byte[] RetrieveBinary(string filename)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[RetrieveBinary] called");
            }

            string filePath = GetFilePath(filename);

            // The reader opens with FileMode.Open, so a missing file throws FileNotFoundException
            // rather than returning an empty array.
            using (IStream stream = GetBinaryReader(filePath))
            {
                // The whole file is buffered into a list before being copied to an array, so
                // memory use is roughly twice the file size.
                return stream.Read().ToArray();
            }
        }

        /// <summary>
        /// Retrieves the object in the file with the specified file name.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="filename">The filename.</param>
        /// <returns>The object whose file name is the passed file name.</returns>
        public virtual T RetrieveBinary<T>(string filename)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[RetrieveBinary] called");
            }

            string filePath = GetFilePath(filename);

            using (IStream stream = GetBinaryReader(filePath))
            {
                ISerializationHelper serializationHelper = new SerializationHelper();

                return serializationHelper.Deserialize<T>(stream.Source);
            }
        }

        /// <summary>
        /// Retrieves the files in the base directory.
        /// </summary>
        /// <returns>A list of file names.</returns>
        public virtual List<string> RetrieveFiles()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[RetrieveFiles] called");
            }

            // Only the top-level files are listed, with directories stripped off so callers get
            // bare names they can pass back to the other methods; order is whatever the file
            // system returns.
            return new List<string>(Directory.GetFiles(Path)).ConvertAll<string>(System.IO.Path.GetFileName);
        }

        /// <summary>
        /// Retrieves the text in the file with the specified file name.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>The text in the file whose name is the passed file  name.</returns>
        public virtual string RetrieveText(string filename)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[RetrieveText] called");
            }

            string filePath = GetFilePath(filename);

            using (ITextReader textReader = GetTextReader(filePath))
            {
                return textReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Gets the binary reader.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A stream reader.</returns>
        protected virtual IStream GetBinaryReader(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetBinaryWriter] called");
            }

            // Read access is shared, so several readers can have the file open together, while
            // writers are shut out until the stream is disposed.
            return new FileStreamImp(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Gets the binary writer.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A stream writer.</returns>
        protected virtual IStream GetBinaryWriter(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetBinaryWriter] called");
            }

            // FileShare.Read lets readers open the file while it is being written, so they may see
            // partial content.
            return new FileStreamImp(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>The path.</returns>
        protected virtual string GetFilePath(string filename)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetFilePath] called");
            }

            return System.IO.Path.Combine(Path, filename);
        }

        /// <summary>
        /// Gets the text reader.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A text reader.</returns>
        protected virtual ITextReader GetTextReader(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetTextWriter] called");
            }

            return new StreamReaderFactory().Create(path);
        }

        /// <summary>
        /// Gets the text writer.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A text writer.</returns>
        protected virtual ITextWriter GetTextWriter(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetTextWriter] called");
            }

            // The file is opened for overwrite rather than append, so each PersistText replaces
            // the whole file.
            return new StreamWriterFactory().Create(path, false, true);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the path to the parent directory of the files this handles.
        /// </summary>
        /// <value>The path.</value>
        public virtual string Path
        {
            get
            {
                return itsPath;
            }
        }

        #endregion Properties
    }
}
