/*
 * Reports facts about the running process: the directory of the executing assembly, whether the
 * machine is 64-bit, the command-line arguments without the program path, and the Program Files
 * folder path. Instance returns one shared object through LazyFactory.Get on a static field.
 * Is64BitProcessor relies on Is32On64 to detect a 32-bit process running on 64-bit Windows.
 */
using System;
using Common.Logging;
using System.IO;
using System.Reflection;

namespace Common.Framework
{
    [Serializable]
    public class EnvironmentHelper
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (EnvironmentHelper));
        private static EnvironmentHelper theInstance;
        
        public string AssemblyDirectory
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[AssemblyDirectory] called");
                
                // CodeBase is a file URI. Its path part is percent-decoded, so "%20" becomes a
                // space, and then the file name is stripped off to leave the directory.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        public static EnvironmentHelper Instance
        {
            get { return LazyFactory.Get(ref theInstance); }
        }

        public virtual bool Is32On64
        {
            // Windows sets PROCESSOR_ARCHITEW6432 only for 32-bit processes running under WOW64 on
            // a 64-bit system.
            get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")); }
        }

        public virtual bool Is64BitProcessor
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[Is64BitProcessor] called");
                // An 8-byte pointer means a 64-bit process. Otherwise a WOW64 32-bit process still
                // shows that the machine is 64-bit.
                return Equals(IntPtr.Size, 8) || Is32On64;
            }
        }

        public virtual IListWithListBehaviors<string> GetCommandLineArguments()
        {
            try
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[GetCommandLineArguments] called");
                // The first element of GetCommandLineArgs is the program itself, so it is dropped
                // and only the real arguments are returned.
                NormalList<string> result = new NormalList<string>(Environment.GetCommandLineArgs());
                if (result.Count > 0)
                    result.RemoveAt(0);
                return result;
            }
            catch (Exception e)
            {
                // Any failure is logged and turned into an empty list, so callers never see an
                // exception here.
                theLog.Error(e, e);
                return new NormalList<string>();
            }
        }

        public virtual string GetProgramFiles()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetProgramFiles] called");
            // A 32-bit process on 64-bit Windows reads ProgramW6432; a 64-bit process reads
            // ProgramFiles; a 32-bit system reads ProgramFiles.
            string variableName = Is64BitProcessor ? Is32On64 ? "ProgramW6432" : "ProgramFiles" : "ProgramFiles";
            // Returns null when the chosen variable is not set.
            return Environment.GetEnvironmentVariable(variableName);
        }

    }
}
