/*
 * Loads text files and keeps each one only as a serialized byte array holding its path and
 * contents, then turns the arrays back into path and text pairs when the repository is enumerated.
 * Every constructor builds a list of file paths, either from one folder, from several folders with
 * repeated paths removed, or from paths given directly, and passes it to Initialize. Initialize
 * calls Add once per path. Add reads the file, wraps it with its path, serializes it through the
 * CompressingSerializer field and appends the bytes to the list. Enumeration hands that list to
 * CompressedSerializationEnumerator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Serialization;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// A Repository for Files that operates through files as strings that are compressed
    /// in byte array format.  Can be used for cutting down memory utilization for large
    /// static repositories as well as easy access to the files themselves, internally
    /// read in as strings for you.
    /// </summary>
    [Serializable]
    public class CompressedFileRepository : IEnumerable<NamedObject<string>>
    {
        /// <summary>
        /// Directory.GetFiles searches only the top level of the folder and throws if the folder
        /// does not exist, so files in subfolders are not loaded.
        /// </summary>
        public CompressedFileRepository(string path, string filter)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CompressedFileRepository(string path, string filter)] called");

            string[] fileNames = Directory.GetFiles(path, filter);
            Initialize(fileNames);
        }

        /// <summary>
        /// A path found under more than one folder is loaded once, because
        /// CollectFileNamesFromFolders removes repeated entries before any file is read.
        /// </summary>
        public CompressedFileRepository(IEnumerable<string> folders, string filter)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CompressedFileRepository(IEnumerable<string> folders, string filter)] called");

            Initialize(CollectFileNamesFromFolders(folders, filter));
        }

        /// <summary>
        /// Paths given here are loaded exactly as passed, with no duplicate removal, so a path
        /// listed twice is stored twice.
        /// </summary>
        public CompressedFileRepository(params string[] paths)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CompressedFileRepository(string[] paths)] called");

            Initialize(paths);
        }

        public virtual void Add(string path)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");

            // The whole file is read into memory before it is serialized, and a read failure stops
            // the constructor that called Add.
            string text = FileHelper.ReadText(path);
            NamedObject<string> fileContents = new NamedObject<string>(path, text);
            // The NamedObject keeps the path as its name, so enumeration returns the same path
            // string the file was added under.
            byte[] fileContentsData = ((SerializationHelper)itsCompression).Serialize(fileContents);
            itsFiles.Add(fileContentsData);
        }

        public virtual IEnumerator<NamedObject<string>> GetEnumerator()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetEnumerator] called");

            // A new enumerator is built over the shared list on every call, so each enumeration
            // starts from the first stored file and sees any files added since.
            return new CompressedSerializationEnumerator<NamedObject<string>>(itsFiles);
        }

        protected virtual string[] CollectFileNamesFromFolders(IEnumerable<string> folders, string filter)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CollectFileNamesFromFolders] called");

            Dictionary<string, string> namesHashtable = CreateFileNameHashtable(folders, filter);

            string[] fileNames = new string[namesHashtable.Count];
            // The dictionary is used only as a set of keys, and the order of its Keys is not a
            // documented order, so files may not load in folder or discovery order.
            namesHashtable.Keys.CopyTo(fileNames, 0);
            return fileNames;
        }

        protected virtual Dictionary<string, string> CreateFileNameHashtable(IEnumerable<string> folders, string filter)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateFileNameHashtable] called");

            Dictionary<string, string> namesHashtable = new Dictionary<string, string>();
            foreach (string folder in folders)
            {
                // Null or empty folder entries are skipped instead of being passed to
                // Directory.GetFiles, which would throw on them.
                if (string.IsNullOrEmpty(folder))
                {
                    continue;
                }

                foreach (string fileName in Directory.GetFiles(folder, filter))
                {
                    // Keys are compared with the default ordinal comparer, so two paths that
                    // differ only in case or separator style both stay.
                    if (!namesHashtable.ContainsKey(fileName)) namesHashtable.Add(fileName, fileName);
                }
             }
             return namesHashtable;
        }


        protected virtual void Initialize(string[] paths)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");

            // Field initializers run before any constructor body, so itsCompression and itsFiles
            // already exist when this virtual Add is called during construction.
            foreach (string path in paths) Add(path);
        }

        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IEnumerable.GetEnumerator] called");

            return this.GetEnumerator();
        }
        #endregion

      
        private CompressingSerializer itsCompression = new CompressingSerializer();
        /// <summary>
        /// Holds one serialized byte array per added file, in the order Add was called.
        /// </summary>
        private List<byte[]> itsFiles = new List<byte[]>();

        private static ILog theLog = new LoggerManager().GetLogger(typeof(CompressedFileRepository));
    }

}
