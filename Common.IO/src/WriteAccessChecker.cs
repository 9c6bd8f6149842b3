/*
 * Tests whether a path can be written by writing a short text to it and then restoring the file's
 * prior state. Check rejects null or empty paths and expands environment variables first. The
 * probe saves an existing file's bytes, overwrites the file, and its finally block writes those
 * bytes back or deletes a file that was newly created. Any exception while reading or writing
 * yields false; restore failures are only logged.
 */
using System;
using System.IO;

using Common.IO;
using Common.Logging;

namespace Common.IO
{
   [Serializable]
   public class WriteAccessChecker
   {
      private static ILog theLog = new LoggerManager().GetLogger(typeof(WriteAccessChecker));

      private EnvironmentVariablesPathReplacer environmentVariablesPathReplacer = new EnvironmentVariablesPathReplacer();

      public virtual bool Check(String path)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[Check] called");

         if (String.IsNullOrEmpty(path)) throw new ArgumentException("path cannot be null or empty");

         String replaced = ReplaceEnvironmentVariables(path);

         return CheckToSeeIfPathsCanBeWrittenTo(replaced);
      }

      protected virtual Boolean CheckToSeeIfPathsCanBeWrittenTo(String path)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[CheckToSeeIfPathsCanBeWrittenTo] called");

         Byte[] existingBytes = null;

         Boolean existedBefore = false;

         try
         {
            existedBefore = System.IO.File.Exists(path);

            // An existing empty file gives a zero-length array, not null, so it is restored to
            // empty rather than deleted.
            if (existedBefore) existingBytes = this.ReadFileContents(path);

            this.TestWritingToFile(path);

            return true;
         }
         catch (Exception)
         {
            return false;
         }
         finally
         {
            // Runs on success and failure alike, so a half-written test file is still cleaned up.
            // Skipped when an existing file could not be read, as nothing was written to it.
            if (!existedBefore || !ReferenceEquals(existingBytes, null)) this.SetFileBackToOriginalState(path, existingBytes);
         }
      }

      /// <summary>
      /// Deletion errors are logged, not thrown, so a true result still stands.
      /// </summary>
      protected virtual void DeleteFileThatOriginallyHadNoContents(String path)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[DeleteFileThatOriginallyHadNoContents] called");

         try
         {
            System.IO.File.Delete(path);
         }
         catch (Exception e)
         {
            theLog.Error("Although a file could be created and written to, the following file could not be deleted: " + path, e);
         }
      }

      /// <summary>
      /// FileShare.Read makes the open fail while another handle holds write access, which turns
      /// the check into false.
      /// </summary>
      protected virtual Byte[] ReadFileContents(String filePath)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[ReadFileContents] called");

         using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
         {
            Int64 fileSizeInBytes = fs.Length;

            Byte[] contentsofFile = new Byte[fileSizeInBytes];

            // Reads until the buffer, sized from the length at open time, is full.
            Int32 bytesRead = 0;
            Int32 chunkRead;
            while (bytesRead < contentsofFile.Length && (chunkRead = fs.Read(contentsofFile, bytesRead, contentsofFile.Length - bytesRead)) > 0)
               bytesRead += chunkRead;

            return contentsofFile;
         }
      }

      /// <summary>
      /// FileMode.Truncate empties the existing file before the saved bytes go back, so the size
      /// matches the original: a 3-byte file overwritten by the 4-byte probe returns to 3 bytes.
      /// </summary>
      protected virtual void RecreateOriginalFile(String path, Byte[] existingBytes)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[RecreateOriginalFile] called");

         try
         {
            using (FileStream fs = new FileStream(path, FileMode.Truncate, FileAccess.Write))
            {
               fs.Write(existingBytes, 0, existingBytes.Length);
            }
         }
         catch (Exception e)
         {
            theLog.Error("The file that was checked for write access already existed but the contents of the file before writing could not be set back to their original state: " + path, e);
         }
      }

      protected virtual String ReplaceEnvironmentVariables(String path)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[ReplaceEnvironmentVariables] called");

         return this.environmentVariablesPathReplacer.ReplaceEnvironmentVariables(path);
      }

      /// <summary>
      /// Nothing happens if no file is present afterwards; a null array means none existed before,
      /// so it is deleted, otherwise the saved bytes are written back.
      /// </summary>
      protected virtual void SetFileBackToOriginalState( String path, Byte[] existingBytes)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[SetFileBackToOriginalState] called");

         if (System.IO.File.Exists(path))
         {
            if (Object.ReferenceEquals(existingBytes, null))
               this.DeleteFileThatOriginallyHadNoContents(path);
            else
               this.RecreateOriginalFile(path, existingBytes);
         }
      }

      /// <summary>
      /// StreamWriter(path) creates the file or truncates an existing one, then writes "Test" as
      /// UTF-8; exceptions reach the caller's catch.
      /// </summary>
      protected virtual void TestWritingToFile(String path)
      {
         using (StreamWriter sw = new StreamWriter(path)) 
         {
            sw.Write("Test");

            sw.Flush(); 
         } 
      }
   }
}
