/*
 * Thin wrappers over System.IO with trace and debug logging. An instance Copy delegates to
 * File.Copy, and static helpers read a whole file as text or write a string to a file.
 */
using System;
using System.IO;

namespace Common.Framework
{
	[Serializable]
	public class FileHelper : IFileHelper
	{
		public virtual void Copy(String source, String target, Boolean overwrite)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Copy] called");
			
			File.Copy(source, target, overwrite);
		}

		public static String ReadText(String path)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ReadText] called");
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[ReadText] {0}", path);
			
			// StreamReader detects the encoding from a byte order mark and otherwise reads the
			// file as UTF-8.
			using (var reader = new StreamReader(path))
			{
				return reader.ReadToEnd();
			}
		}
		
		public static void WriteText(String path, String content)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[WriteText] called");
			// With debug logging on, the whole content goes to the log.
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[WriteText] path={0}, content=[{1}]", path, content);
			
			// StreamWriter creates the file or overwrites an existing one, writing UTF-8 without a
			// byte order mark.
			using (var writer = new StreamWriter(path))
			{
				writer.Write(content);
			    writer.Flush();
				writer.Close();
			}
		}

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(FileHelper));
	}
}
