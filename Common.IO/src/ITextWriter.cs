/*
 * Declares a disposable text writer for strings, single lines or sequences of lines, with
 * flushing.
 */
using System;
using System.Collections.Generic;

namespace Common.IO
{
   public interface ITextWriter : IDisposable
   {
      void Flush();
      void Write(String text);
      void WriteLine(String text);
      void Write(IEnumerable<string> lines);
   }
}
